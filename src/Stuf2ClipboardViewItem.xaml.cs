using System;
using System.Collections.Generic;
using System.Xml;
using System.IO;
using System.Drawing;
using System.Windows;
using System.Windows.Media.Animation;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Threading;
using System.Windows.Shapes;
using System.Windows.Media.Imaging;
using System.Xml.Linq;
using System.Linq;

namespace Stuf
{
	public partial class Stuf2ClipboardViewItem : UserControl
	{
		#region Variables - internal

		string _location;
		string _prettyName;
		string _id;

		Stuf2ClippingsCollection _clippingsCollection;

		public Stuf2FileSystemMonitor _fileSystemMonitor;
		DispatcherTimer _locationCheckerTimer;

		Stuf2IdentitiesManager _identitiesManager;

		#endregion


		public Stuf2ClipboardViewItem()
		{
			this.InitializeComponent();
			_clippingsCollection = new Stuf2ClippingsCollection();
			_clippingsCollection.setParentClipboard(this);
		}

		public Icon getIconForLocationFolder()
		{
			if(!File.Exists(location()))
			{
				Console.WriteLine(location() + " does not exist, cannot get icon");
				return null;
			}
			return Icon.ExtractAssociatedIcon(location());
		}

		public Stuf2IdentitiesManager identitiesManager()
		{
			return _identitiesManager;
		}

		public bool isSystemClipboard()
		{
			if(this.id()==SystemClipboardID)
				return true;

			return false;
		}


		#region Properties binding in XAML should be created in C#, and refered to in XAML.

		/**
		 * To avoid a) problems with XAML Properties being registered using 'DependencyProperty.Register' within C#. 
		 * b) Generally not having a cryscross between XAML, and the associated C#.
		 * Binding properties are defined in C#, and accessed in XAML. The alternative is doing it all in XAML.
		 * For externalling accessing setting properties, define traditional C# accessors.
		 */

		public string PrettyName { 
			get { 
				return this._prettyName;
			} 
			set
			{
				setPrettyName(value);
			}	
		}
		public string InfoLine
		{
			get
			{
				return infoLine();
			}

		}
		#endregion

		public void generalUpdates()
		{
			// if we are the system clipboard, let's mark ourselves in bold to indicate
			if(isSystemClipboard())
			{
				_clipboardPrettyName.FontWeight = FontWeights.Bold;
				_note.FontWeight = FontWeights.Bold;
			}
		}
		public void updateBindings()
		{
			
			var clipboardBindingExpression = BindingOperations.GetBindingExpressionBase(_clipboardPrettyName, TextBlock.TextProperty);
			clipboardBindingExpression.UpdateTarget();

			var clippingsBindingExpression = BindingOperations.GetBindingExpressionBase(_note, TextBlock.TextProperty);
			clippingsBindingExpression.UpdateTarget();

			generalUpdates();
		}

		public String infoLine()
		{
			// The count is read before checking availability, so an unavailable location still
			// shows its own message whatever the count.
			int no_of_clippings = clippingsCollection().Count();

			if(this.locationAvailable())
			{
				if(no_of_clippings == 0)
					return "No items yet";
				if(no_of_clippings == 1)
					return "1 item";

				return no_of_clippings.ToString() + " items";
			}
			else
			{
				return "Not available (Location gone)";
			}
		}
		public void setIcon(string path)
		{
			// Overwrites any earlier icon for this ID; the icon file is keyed by ID, so two
			// clipboards with the same ID share one icon.
			File.Copy(path, pathOnDiskToIcon(), true);
		}
		public String pathOnDiskToIcon()
		{
			return StufCommon.clipboardsFolder() +"\\" + this.id() + ".png";
		}
		public String pathOnDisk()
		{
			return StufCommon.clipboardsFolder() +"\\" + this.id() + ".xml";
		}	
		public string getClippingTypeFromXElement(XElement xele)
		{
			return xele.Attribute("clippingtype").Value;
		}

 

		/// <summary>
		/// Returns null when the file cannot be read as XML or when its clippingtype is neither
		/// IMAGE nor TEXT; a missing clippingtype or _id attribute throws instead.
		/// </summary>
		public Stuf2ClippingViewItem loadClippingFromPath(String path, bool sort)
		{
			XElement clipping_xml=null;
			
			try
			{
				XmlReaderSettings settings = new XmlReaderSettings();
				// With no resolver, external entities and DTD references in a clipping file are
				// never fetched.
				settings.XmlResolver = null;
				using(XmlReader reader = XmlReader.Create(path, settings))
				{
					clipping_xml = XElement.Load(reader);
				}
			}
			catch(Exception)
			{
				return null;
			}


			string clipping_type = getClippingTypeFromXElement(clipping_xml);

			Stuf2ClippingViewItem cvi = null;
			if(clipping_type=="IMAGE")
				cvi = new Stuf2ClippingViewItem_Image();
			else if(clipping_type=="TEXT")
				cvi = new Stuf2ClippingViewItem_Textual();

			if(cvi == null)
				return null;

			// The parent clipboard and ID are set before init(), because init() runs with them
			// already in place.
			cvi.setParentClipboard(this);
			cvi.setID(clipping_xml.Attribute("_id").Value);
			
			if(clipping_xml.Attribute("title")!=null)
				cvi.setTitleText(clipping_xml.Attribute("title").Value);

			cvi.init();


			if(clipping_xml.Attribute("_creationDateTime")!=null)
			{
				string date = clipping_xml.Attribute("_creationDateTime").Value;
				// DateTime.Parse follows the current culture, so a date written under another
				// culture's format may throw here.
				DateTime the_date = DateTime.Parse(date);
				cvi.setCreationDate(the_date);
			}
			else
			{
				// A clipping with no stored date is treated as new, and so sorts as the newest.
				cvi.setCreationDate(DateTime.Now);
			}
			
			if(clipping_xml.Attribute("_ownerIdentityKey")!=null)
				cvi.services().setOwnerIdentityKey(clipping_xml.Attribute("_ownerIdentityKey").Value);


			cvi.update();
			clippingsCollection().Add(cvi);

			// tell the binding we have just made something
			updateBindings();

			if(sort==true)
				clippingsCollection().sortClippingsByCreationDate();

			// Obtain teh last write time for the file of disk, so we can track
			// changes if the files associated with the clipping are changed.
			cvi.services().setDateTimeModified(File.GetLastWriteTime(path));

			return cvi;
		}
		public String pathForClipping(string clipping_id)
		{
			return this.location() + "\\" + clipping_id + "_preview.xml";
		}
		public bool locationAvailable()
		{
			// does our location for this clipboard exist?
			return Directory.Exists(this.location());
		}

		public bool locationAvailableWithUserNotification()
		{
			if(locationAvailable())
				return true;

			// before returning false, pop-up a notificaiton to
			// the user
			((App)Application.Current).systemTray().notifyBubbleWarning("Location has become unavailable", "Location of clipboard '" + prettyName() + "' (" + location() + ") has become unavailable.");

			// We wait for location to return when user 
			setupLocationChecker();
			updateBindings();
			
			// The in-memory clippings are dropped once the location is gone, so the info line and
			// the view do not show items that cannot be opened; the timer reloads them when the
			// location returns.
			clippingsCollection().Clear();


			return false;
		}

		#region Timer for netork drive to become available

		void locationChecker_Tick(object sender, EventArgs e)
		{

			if(locationAvailable())
			{
				// Location has become available again
				// The alternative is that it has never be unavailable,
				// in which case we were never deactivated.
				_locationCheckerTimer.Stop();

		
				((App)Application.Current).systemTray().notifyBubble("Location has become available", "Location of clipboard '" + prettyName() + "' (" + location() + ") has become available, and is now ready to use in Stuf.");

				// It is now available, so let's load up clippings.
				Console.WriteLine("Location has become available");
				// Clippings are loaded again from disk here, because they were cleared from memory
				// when the location went missing.
				this.loadClippings();
				updateBindings();
			}

		}

		public void setupLocationChecker()
		{
			// Wait for this disk to be reconnected....
			// A checker already waiting is stopped, so only one reloads the clippings.
			if(_locationCheckerTimer != null)
				_locationCheckerTimer.Stop();
			_locationCheckerTimer = new DispatcherTimer();
			_locationCheckerTimer.Tick += new EventHandler(locationChecker_Tick);
			_locationCheckerTimer.Interval = new TimeSpan(0,0,1);
			_locationCheckerTimer.Start();
		}
		#endregion

		/// <summary>
		/// Loads every *_preview.xml file in the location into the collection; if the location is
		/// missing it only notifies the user and starts the checker, leaving the collection as it
		/// was.
		/// </summary>
		public void loadClippings()
		{
			Console.Write("Open Clippings from Location: '" + location() + "'");
			if(!this.locationAvailable())
			{
				((App)Application.Current).systemTray().notifyBubble("Clipboard no longer available", "The location of clipboard '" + prettyName() + "' (" + location() + ") is no longer available. Perhaps it is on a network drive, which is no longer available? If it is permanently gone, you should remove it from Stuf.");
				this.setupLocationChecker();

				return;
			}

			// Load all clipping xml from the location
			string[] xml = Directory.GetFiles(location(), "*_preview.xml");
			foreach(string clipping in xml)
			{
				try
				{
					// A file that fails to load, or has an unknown clipping type, is skipped so
					// that one bad clipping never stops the rest from loading.
					loadClippingFromPath(clipping, false); // false as not checking files in locaiton now.
				}
				catch(Exception )
				{
					Console.WriteLine("Could not open this clipping '" + clipping + "'");
				}
			}

			// Sort this clippings collection and reocrd that we are the newest
			clippingsCollection().sortClippingsByCreationDate();

			// If for some reason we have more items than reserved for the System Clipboard, move some off to reserved
			clippingsCollection().keepNumberOfItemsInLineWithSystemClipboardCap();
		}
		public void setupIdentities()
		{
			_identitiesManager = new Stuf2IdentitiesManager();
			identitiesManager().setParentClipboard(this);
			identitiesManager().init();
		}

		#region Init

		//
		// String path_to_xml is the path to the clipboard that we will read.
		// 
		public void initFromXMLFile(String path_to_xml)
		{
			// Prepare the reader
			XmlTextReader xml =	new XmlTextReader(path_to_xml);
			xml.XmlResolver = null;
			
			
			// All required data
			string current_element="";

			// Only text directly inside _prettyName, _location or _id is used; any other element
			// is ignored, and a missing element leaves its field null.
			while(xml.Read())
			{
				switch(xml.NodeType)
				{
					case System.Xml.XmlNodeType.Element:
						current_element=xml.Name;
						break;

					case System.Xml.XmlNodeType.Text:
						// Name, location and ID.
						if(current_element=="_prettyName")
							setPrettyName(xml.Value);
						if(current_element=="_location")
							setLocation(xml.Value);
						if(current_element=="_id")
							setID(xml.Value);

						break;
				}
			}
		
			xml.Close();

			// Identities are set up before clippings load, and the monitor is started only after
			// loading, so the initial load is not reported as changes.
			setupIdentities();
			loadClippings();

			updateIcon();
			addContextMenuItems();

			// NOW enable file system monitoring on this directory
			fileSystemMonitor();
			updateBindings();
		}
		#endregion

		#region Delegates
		/// <summary>
		/// Created lazily on first use and bound to the location as it was at that moment; changing
		/// the location later does not rebind it.
		/// </summary>
		public Stuf2FileSystemMonitor fileSystemMonitor()
		{
			if(_fileSystemMonitor==null)
			{
				_fileSystemMonitor = new Stuf2FileSystemMonitor();
				_fileSystemMonitor.setClipboardViewItem(this);
				_fileSystemMonitor.init(location());
			}
			return _fileSystemMonitor;
		}
		#endregion

		#region Events
		public void deleteClipboard(System.Object sender, RoutedEventArgs e)
		{
			if(isSystemClipboard())
			{
				StufCommon.simpleInformationMessageBox(mainWindow(), "You cannot delete the System Clipboard", "Sorry, but you can't delete the System Clipboard, Stuf needs it to work properly.");
				return;
			}
		
			MessageBoxResult result = StufCommon.simpleConfirmMessageBox(Application.Current.MainWindow,
				"Are you sure you want to delete the clipboard?", 
				"Are you sure you want to delete the clipboard '" + prettyName() + "'? Deleting the clipboard will remove all traces from the clipboard from disk for you and for other people sharing this clipboard.");
			if(result.Equals(MessageBoxResult.Yes))
			{
				// The monitor is paused before any deletion so that removing files is not reported
				// as clippings removed by another user; it is never resumed, because the clipboard
				// is being removed.
				fileSystemMonitor().pause();
				
				// Delete Clipboard XML
				try
				{
					System.IO.File.Delete(pathOnDisk());
				}
				catch (System.UnauthorizedAccessException unAuthEx)
				{
					Console.WriteLine(unAuthEx.StackTrace);
				}


				try
				{
					// Remember, the directory could have a lock on it.
					// RECURSIVE direcotyr deletion, so we do not get "DirectoryNotEmpty"
					Console.WriteLine("About to delete " + location());
					// Recursive, so the clipboard folder and every file in it go together; a folder
					// already gone is passed over, and other IO errors reach the caller.
					System.IO.Directory.Delete(location(), true);
				}
				catch (System.UnauthorizedAccessException unAuthEx)
				{
					Console.WriteLine(unAuthEx.StackTrace);
					// This can happen when we are not admin on a network share automatically.
				}
				catch (System.IO.DirectoryNotFoundException)
				{
					Console.WriteLine(location() + " is already gone");
				}
		
				
				// Change to System Clipboard
				mainWindow().setCurrentClipboard(clipboardsCollection().systemClipboard());

				// Remove from ClipboardsCollection
				Console.WriteLine("Delete clipboard");
				clipboardsCollection().removeClipboard(this);
				Console.WriteLine("After Delete clipboard");

			}
		}
		public MainWindow mainWindow()
		{
			return (MainWindow)Application.Current.MainWindow;
		}
		public Stuf2ClipboardsCollection clipboardsCollection()
		{
			return mainWindow().clipboardsCollection();
		}
		public void emptyClipboardCompletely()
		{
			// Delete every file in the location on disk.
			string[] files = Directory.GetFiles(location(), "*");
		
			foreach(string file in files)
			{
				Console.WriteLine("PATH: " + file);
				try
				{
					File.Delete(file);
				}
				catch(Exception)
				{
					Console.WriteLine("Problem erasing (on emptying " + this.location() + ") :" + file);
				}
			}

			// Empty in memory presentation
			this.clippingsCollection().emptyFromMemory();
			mainWindow().clippingsView().UpdateLayout();
		}
		public void openInExplorer(System.Object sender, RoutedEventArgs e)
		{
			string dir = location();

			System.Diagnostics.Process process = new System.Diagnostics.Process();
     
			// open a windows explorer in the given path
			process.StartInfo.FileName = dir;
			process.Start();
		}

		public void animateForEmptyReverse()
		{
			Console.WriteLine("Reverse anim");
			System.Windows.Media.Animation.DoubleAnimation animationOn = new System.Windows.Media.Animation.DoubleAnimation();
			animationOn.From = .5;
			animationOn.To = 1.0;
			animationOn.Duration = new Duration(TimeSpan.FromSeconds(.5));
			animationOn.AutoReverse = false;
			animationOn.RepeatBehavior = new RepeatBehavior(1);
			// The 2.5-second delay lets the fade-out from animateForEmpty play and hold before the
			// opacity comes back.
			animationOn.BeginTime = new TimeSpan(0,0,0,2, 500);


			_icon.BeginAnimation(UIElement.OpacityProperty, animationOn);
			_clipboardPrettyName.BeginAnimation(UIElement.OpacityProperty, animationOn);
			_note.BeginAnimation(UIElement.OpacityProperty, animationOn);
		}

		public void animateForEmpty()
		{
			Console.WriteLine("do anim");
			System.Windows.Media.Animation.DoubleAnimation animationOn = new System.Windows.Media.Animation.DoubleAnimation();
			animationOn.From = 1.0;
			animationOn.To = .5;
			animationOn.Duration = new Duration(TimeSpan.FromSeconds(.5));
			animationOn.AutoReverse = false;
			animationOn.RepeatBehavior = new RepeatBehavior(1);


		
			_icon.BeginAnimation(UIElement.OpacityProperty, animationOn);
			_clipboardPrettyName.BeginAnimation(UIElement.OpacityProperty, animationOn);
			_note.BeginAnimation(UIElement.OpacityProperty, animationOn);
		}

		public void emptyClipboard(System.Object sender, RoutedEventArgs e)
		{

					
			// Confirm that the scene should be changed for this clipboard

			MessageBoxResult result = StufCommon.simpleConfirmMessageBox(Application.Current.MainWindow,
				"Are you sure you want to emtpy this clipboard?", 
				"Are you sure you want to empty this clipboard? Emptying a clipboard will remove all clipping items inside the clipboard for you, and for other users who share this clipboard.");
			if(result.Equals(MessageBoxResult.Yes))
			{
				// A clipboard whose folder is gone has nothing on disk to empty.
				if(!locationAvailableWithUserNotification())
					return;

				// Before doing anything dangerous that could result in exeptions or failures.
				// Disconnect us from file system notification changes
				fileSystemMonitor().pause();
				this.emptyClipboardCompletely();
				
				updateBindings();
				fileSystemMonitor().unPause();


			}

		}

		public void forgetClipboard(System.Object sender, RoutedEventArgs e)
		{
			if(isSystemClipboard())
			{
				StufCommon.simpleInformationMessageBox(mainWindow(), "You cannot forget the System Clipboard", "Sorry, but you can't forget the System Clipboard, Stuf needs it to work properly.");
				return;
			}

			MessageBoxResult result = StufCommon.simpleConfirmMessageBox(Application.Current.MainWindow,
				"Are you sure you want to forget the clipboard?", 
				"Are you sure you want to forget the clipboard '" + prettyName() + "'? Forgetting a clipboard will remove the reference to the clipboard in Stuf, but other users sharing this clipboard will still be able to access it.");
			if(result.Equals(MessageBoxResult.Yes))
			{
				// Before doing anything dangerous that could result in exeptions or failures.
				// Disconnect us from file system notification changes
				fileSystemMonitor().pause();
				
				// Remove the clipboard xml from disk
				File.Delete(pathOnDisk());

				// A forgotten clipboard no longer waits for its location to return.
				if(_locationCheckerTimer != null)
					_locationCheckerTimer.Stop();


				// Remove us from our collection
				clipboardsCollection().Remove(this);
			}

		}

		public void editClipboard(System.Object sender, RoutedEventArgs e)
		{
			if(this.isSystemClipboard())
			{
				StufCommon.simpleInformationMessageBox(mainWindow(), "You are editing the System Clipboard", "You may edit the System Clipboard, but it is suggested you do not alter the location on disk. The System Clipboard is located where it is for reasons of security.");
			}
			Stuf2EditClipboardWindow editor = new Stuf2EditClipboardWindow();
			editor.setClipboard(this);
			editor.setMainWindow(mainWindow());
			editor.setEditingExisting(true);
			editor.Show();
		}
		#endregion

		public ContextMenu contextMenu()
		{
			return _contextMenu;
		}
		public void reConfigure()
		{
			addContextMenuItems();

			// Start timer to check if our directory is available
			if(!locationAvailable())
			{
				this.setupLocationChecker();
				Console.WriteLine("Location is not available: " + location());
			}
			else
			{
				Console.WriteLine("Location is available: " + location());
			}

			Console.WriteLine("ITEMS: " + clippingsCollection().Count());
		}
		public void addContextMenuItems()
		{
			if(contextMenu() != null)
			{
				// Clear the current context menu
				contextMenu().Items.Clear();


				MenuItem editClipboardItem = new MenuItem();
				editClipboardItem.Header = "Edit...";
				editClipboardItem.Click+= new RoutedEventHandler(editClipboard);
				contextMenu().Items.Add( editClipboardItem );

				MenuItem deleteItem = new MenuItem();
				deleteItem.Header = "Delete...";
				deleteItem.Click+= new RoutedEventHandler(deleteClipboard);
				contextMenu().Items.Add( deleteItem );

				MenuItem forgetItem = new MenuItem();
				forgetItem.Header = "Forget...";
				forgetItem.Click+= new RoutedEventHandler(forgetClipboard);
				contextMenu().Items.Add( forgetItem );



	
				MenuItem emptyItem = new MenuItem();
				emptyItem.Header = "Empty...";
				emptyItem.Click+= new RoutedEventHandler(emptyClipboard);
				contextMenu().Items.Add( emptyItem );

				MenuItem createClipboardItem = new MenuItem();
				createClipboardItem.Header = "Create new clipboard...";
				createClipboardItem.Click+= new RoutedEventHandler(mainWindow().openCreateNewClipboardWindow);
				contextMenu().Items.Add( createClipboardItem );

				// In debugging mode, add "Open in Explorer"
				if(((App)Application.Current).inDebuggingMode())
				{
					MenuItem debugOpenExplorer = new MenuItem();
					debugOpenExplorer.Header = "DEBUG Open in Explorer...";
					debugOpenExplorer.Click+= new RoutedEventHandler(openInExplorer);
					contextMenu().Items.Add( debugOpenExplorer );
				}

			}
		}
		// Image
		public void updateIcon()
		{

			try
			{
				// OnLoad reads the file fully and releases it, and IgnoreImageCache forces a fresh
				// read, so setIcon can later overwrite the same PNG and the new image still shows.
				BitmapImage bi = new BitmapImage();

				bi.BeginInit();
				bi.CacheOption = BitmapCacheOption.OnLoad;
				bi.CreateOptions = BitmapCreateOptions.IgnoreImageCache;
				bi.UriSource = new Uri(pathOnDiskToIcon());
				bi.EndInit();

				// Clearing the source first makes the Image redraw even when the new bitmap comes
				// from the same path.
				_icon.Source = null;
				_icon.Source = bi;
				_icon.UpdateLayout();

				Console.WriteLine("Using icon at " + pathOnDiskToIcon());
			}
			catch(Exception)
			{
				// Get icon of the directory, if cannot find any specif icons
				if(getIconForLocationFolder() == null)
				{
					Console.WriteLine("getIconForLocationFolder() is returning NULL");
								return;
				}

				_icon.Source = IconUtilities.ToImageSource(this.getIconForLocationFolder());
				Console.WriteLine("Cannot get icon at " + pathOnDiskToIcon());
			} 
		}

		
		/// <summary>
		/// Write out an XML file for this clipboard
		/// </summary>
		public void commitToDisk()
		{
			// Writes the clipboard's name, location and ID, the same three elements
			// initFromXMLFile reads; an existing file is overwritten.
			XmlTextWriter xml = new XmlTextWriter(pathOnDisk(), null);
			xml.WriteStartDocument();
			xml.WriteStartElement("Stuf2ClipboardViewItem");
			xml.WriteElementString("_prettyName", this._prettyName);
			xml.WriteElementString("_location", this._location);
			xml.WriteElementString("_id", this._id);
			xml.WriteEndElement();

			xml.WriteEndDocument();
			xml.Close();
		}

		#region Getters and setters

		public String prettyName()
		{
			return _prettyName;
		}
 
		public String id()
		{   
			return _id;
		}

		public void inventID()
		{
			// invals a new random ID, which we store internally.
			// This is used to clone a clipboard.
			this._id = StufCommon.randomString();
		}

		public void setID(String id)
		{   
			_id = id;
		}

		public String location()
		{
			return _location;
		}
		public void setLocation(String loc)
		{
			_location = loc;
		}
		public void setPrettyName(String name)
		{
			_prettyName = name;
		}
		public Stuf2ClippingsCollection clippingsCollection()
		{
			return _clippingsCollection;
		}
		
		#endregion

		#region Drag and Drop

		public static String SystemClipboardID = "SystemClipboardID";

		// Drag in
		private void dragEnter(System.Object sender, System.Windows.DragEventArgs e) 
		{ 
			// Handle data
			if (e.Data.GetDataPresent("Stuf2ClippingDrag")) 
			{ 
				// Investigate the approved drag format 
				Stuf2ClippingViewItem cvi = e.Data.GetData("Stuf2ClippingDrag") as Stuf2ClippingViewItem; 
				Console.WriteLine("Got a drag enter on " + PrettyName + "with " + cvi.id());
				
				this.visuallySelect();
			} 
		}

		// Drag in, clipping FROM another clipboard into this clipboard
		public void removeClippingWithID(String id)
		{
			this.clippingsCollection().removeClippingWithID(id);

			this.updateBindings();
		}
		public void notifyClippingModified()
		{
			((App) Application.Current).systemTray().notifyBubble("Clipping changed", "A clipping was changed in clipboard '" + prettyName() + "'");
		}
		public void notifyClippingAdded()
		{
			((App) Application.Current).systemTray().notifyBubble("Clipping added", "A clipping was added to clipboard '" + prettyName() + "'");
		}
		public void notifyClippingRemoved()
		{
			((App) Application.Current).systemTray().notifyBubble("Clipping removed", "A clipping was removed from clipboard '" + prettyName() + "'");
		}

		public void removeClippingWithIDFromBackground(String id)
		{
			this.removeClippingWithID(id);

			if(Stuf.Properties.Settings.Default.NotifyMeIfOtherUserRemovesClipping==true)
				notifyClippingRemoved();
		}
		public void updateClippingWithIDFromBackground(String id)
		{
			// PAUSE THE FSM!!!!	
			fileSystemMonitor().pause();
			clippingsCollection().clippingWithID(id).update();	
			fileSystemMonitor().unPause();

			if(Stuf.Properties.Settings.Default.NotifyMeIfClippingModified==true)
				notifyClippingModified();
		}
		public void loadClippingFromIDFromBackground(String id)
		{
			this.loadClippingFromID(id);
			
			if(Stuf.Properties.Settings.Default.NotifyMeIfOtherUserAddsClipping==true)
				notifyClippingAdded();
		}
		public void loadClippingFromID(String id)
		{

			// Use cvi path to get the filename of the new file on disk
			Console.WriteLine("Load clipping from id: ");	
			Console.WriteLine(id);
		
		
			string path = pathForClipping(id);
			// Sorting is on here because a single clipping arriving later must take its place by
			// creation date; a bulk load sorts once at the end instead.
			loadClippingFromPath(path, true);
		}
		
		// We have a cvi, not a clipping!!!
		// Move the objects
		private void moveClippingIntoThisClipboard(Stuf2ClippingViewItem cvi)
		{
			// get the associated clipping and move the entire file
			// we know the src and dest

			// get associated paths
			List<String> paths = cvi.services().associatedFilePaths();


			Stuf2ClipboardViewItem src_clipboard = cvi.parentClipboard();
			bool moved = true;


			foreach(string path in paths)
			{
				// Only the file name is kept, so each associated file lands flat in this location;
				// an existing file of the same name makes File.Move throw, and that file is then
				// left where it was.
				string newfile = this.location() + "\\" + System.IO.Path.GetFileName(path);

				// get the path of the desxtination
				Console.WriteLine ("Move '" + path + "' to '" + newfile + "'");
				try
				{
					File.Move(path, newfile);
				}
				catch(Exception ee)
				{
					Console.WriteLine("Cannot Move '" + path + "' to '" + newfile + "'");
					Console.Write(ee.Message);
					moved = false;
				}
				
				
			}

			// After a failed move each clipboard's monitor lists the clipping where its preview
			// file is.
			if(!moved)
			{
				mainWindow().reportStatus("Could not move all of the clipping, perhaps a file is in use in another application.");
				return;
			}

			// Kill reference to clipping in origional clipboard
			src_clipboard.clippingsCollection().Remove(cvi);

			// Populate in memory with the new clipping XML
			loadClippingFromID(cvi.id());

			updateBindings();
			src_clipboard.updateBindings();
		}

		// Drag in, clipping DROPPED from another clipboard into this clipboard
		private void dropped(System.Object sender, System.Windows.DragEventArgs e) 
		{ 
			// Handle data
			if (e.Data.GetDataPresent("Stuf2ClippingDrag")) 
			{ 
				// Investigate the approved drag format 
				Stuf2ClippingViewItem cvi = e.Data.GetData("Stuf2ClippingDrag") as Stuf2ClippingViewItem; 
				Console.WriteLine("Got a drop on " + PrettyName + "with " + cvi.id());
		
				// Don't allow drop on ourselves....
				if(cvi.parentClipboard() != this)
				{
					// A clipboard whose folder is gone can't take the clipping; the user is told.
					if(locationAvailableWithUserNotification())
					{
						// The monitor is paused for the whole move so that files arriving in this
						// location, and leaving the source, are not reported back as outside changes
						// while the move itself is still in progress.
						fileSystemMonitor().pause();

						this.moveClippingIntoThisClipboard(cvi);
						
						fileSystemMonitor().unPause();
					}

					this.visuallyUnSelect();
				}
			} 
		}
		private void dragLeave(System.Object sender, System.Windows.DragEventArgs e)
		{ 
			// Handle data
			System.Console.WriteLine("Drag Leave.");
			this.visuallyUnSelect();
		}
		#endregion

		public void visuallyMakeCurrent(Boolean vis)
		{
			if(vis==true)
			{
				// Make visible!
				_roundedRect.Visibility = Visibility.Visible; 
			}
			else
			{
				// Make Hidden
				_roundedRect.Visibility = Visibility.Hidden; 
			}
		}

		// Select for drag and drop
		private void visuallySelect()
		{
			// Make the border bold
			this._selectionRect.StrokeThickness = 5.0;
		}
		

		// Unselect for drag and drop
		private void visuallyUnSelect()
		{
			// Remove the border
			this._selectionRect.StrokeThickness = 0.0;
		}
	}
	// trivial but important settings that other windows can use.
	class Stuf2SettingsHandler
	{
		public void generateUniqueStringForThisComputerIfRequired()
		{
			// Do we need to generate a unique string for this computer?
			if(Properties.Settings.Default.UniqueStringForThisStuf == "")
			{
				Console.WriteLine("Don't have a  unique string...");

				// Generate a unique string
				Properties.Settings.Default.UniqueStringForThisStuf = generateUniqueStringForThisComputer();
				Properties.Settings.Default.Save();
			}
			else
			{
				Console.WriteLine("Got a unique string!");
			}
		}

		public string generateUniqueStringForThisComputer()
		{
			// We need to make a unique string
			String result = System.Security.Principal.WindowsIdentity.GetCurrent().Name;
			result = result + System.Security.Principal.WindowsIdentity.GetCurrent().Token.ToString();
			result = result + DateTime.Now.Ticks.ToString();

			// replace funny characters with _ , so that the value does not break xml storage.
			result = result.Replace("\\", "_");
			result = result.Replace("-", "_");
			

			Console.WriteLine("UNIQUE STRING FOR THIS COMPUTER: " + result);

			return result;
			

		}
	}
}
