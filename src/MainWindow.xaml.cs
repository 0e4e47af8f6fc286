/*
 * Main window of a clipboard manager: it joins the Windows clipboard viewer chain, and for each
 * clipboard change that passes a 500 ms debounce it serializes the clipboard contents as a
 * clipping into a clipboard folder, then loads it back into the view. The constructor runs
 * onStartup, which runs the registration check, restores placement and opacity, loads the
 * clipboards from disk, registers the Windows+Return show/hide hotkey and selects the system
 * clipboard. It then forces a window handle so that OnSourceInitialized hooks WndProc into the
 * chain. The capture path and the views share _currentClipboard, _clipboardsCollection and the
 * incognito and ignore flags. Closing saves the window's dimensions and leaves the chain.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Runtime.InteropServices;
using System.Windows.Interop;

namespace Stuf
{
    public partial class MainWindow : System.Windows.Window
    {
        
        
        /// <summary>
        /// Win32 messages of the clipboard viewer chain: the first arrives on each clipboard
        /// content change, the second when some viewer leaves the chain; WndProc handles both.
        /// </summary>
        private const int WM_DRAWCLIPBOARD = 776;   // 0x0308
        private const int WM_CHANGECBCHAIN = 781;   // 0x030D

        #region Class Variables
        private Point                       _dragStartPoint;
        /// <summary>
        /// While true, putClipboardContentsIntoStuf drops clipboard changes with no status message,
        /// even when incognito is also on.
        /// </summary>
        private bool 						_ignoreClipboardEvents  	            = false;
        /// <summary>
        /// While true, clipboard changes are not recorded; onStartup sets it from the
        /// DefaultToIncognito setting.
        /// </summary>
        private bool 						_incognito                              = false;
        private ManagedWinapi.Hotkey 		_hotKey;
        private Stuf2SettingsHandler  		_settingHandler; 
        private Stuf2RegistrationManager  	_registrationManager;
        /// <summary>
        /// Time of the last clipboard change that was acted on; WndProc measures the gap from it to
        /// drop repeats within 500 ms.
        /// </summary>
        private DateTime 					_lastClipboardEventTime;
        /// <summary>
        /// Next window in the clipboard viewer chain, as returned by SetClipboardViewer; change
        /// messages are forwarded to it, and it is replaced when that viewer leaves.
        /// </summary>
        private IntPtr 						_nextClipboardViewer;
        #endregion
        
        #region Instance Variables
        public  Stuf2ClipboardsCollection   _clipboardsCollection;
        /// <summary>
        /// Clipboard whose clippings are listed; while null, currentClipboard() falls back to the
        /// system clipboard.
        /// </summary>
        public  Stuf2ClipboardViewItem      _currentClipboard;
        #endregion

        /// <summary>
        /// Win32 viewer-chain calls: SetClipboardViewer adds this window and returns the previous
        /// first viewer, ChangeClipboardChain removes it, and SendMessage passes messages down the
        /// chain.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32.dll", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        public static extern IntPtr SetClipboardViewer(IntPtr hWndNewViewer);

        [DllImport("User32.dll")]
        private static extern int ChangeClipboardChain(IntPtr hWnd, IntPtr hWndNext);

        [DllImport("User32.dll", CharSet=CharSet.Auto)]
        private static extern int SendMessage(IntPtr hwnd, int wMsg, IntPtr wParam, IntPtr lParam);
        
        
        
        #region Misc functions

        public void setWindowOpacity(double val)
        {
            // Color is a struct, so the unboxed value is a copy: setting its alpha leaves the
            // resource unchanged, and the copy is then applied to _chrome, with val used directly
            // as the scRGB alpha (for example 0.8).
            System.Windows.Media.Color col = (System.Windows.Media.Color)this.FindResource("ShadowColor");
            col.ScA = (float) val;            
            System.Console.WriteLine("Set " + col.GetType() + " opacity to " + val);
            _chrome.Color = col;
            this.UpdateLayout();
        }

        public void toggleIncognito()
        {
            if (_incognito)
                _incognito	= false;
            else
                _incognito	= true;
        }

        public bool isIncognito()
        {
            return _incognito;
        }

        public void setIncognito(bool val)
        {
            _incognito = val;
        }

        public void setIgnoreClipboardEvents(bool arg)
        {
            _ignoreClipboardEvents = arg;
        }

        public Stuf2ClipboardViewItem currentClipboard()
        {
            // Lazy default to the system clipboard; this needs _clipboardsCollection, which is
            // loaded in onStartup, because otherwise clipboardsCollection() returns null here.
            if (_currentClipboard == null)
            {
                _currentClipboard = clipboardsCollection().systemClipboard();
            }
            return _currentClipboard;
        }
        #endregion
        
        #region Setup
        
        /// <summary>
        /// Custom entry point: it builds App, which creates the tray, loads App's markup resources,
        /// then Run starts the message loop and blocks until the application exits.
        /// </summary>
        [STAThreadAttribute()]
        public static void Main()
        {
            App app = new App();
            app.InitializeComponent();
            app.Run();
        }
        
        private void ApplicationRefresh_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            // The status text is set only after refreshAll returns, so it shows once the refresh
            // call has finished.
            clipboardsCollection().refreshAll();
            reportStatus("Refreshing...");
        }

        /// <summary>
        /// Tells the user interface we are now showing a particular clipboard, allows
        /// listing of the appropriate clippings (i.e., those in the current clipboard).
        /// </summary>
        /// <param name="obj">Stuf2ClipboardViewItem</param>
        public void setCurrentClipboard(Stuf2ClipboardViewItem obj)
        {
            System.Console.WriteLine("Setting current clipboard");
            _currentClipboard           = obj;
            // The list is bound through currentClipboard(), so a null obj shows the system
            // clipboard's clippings.
            _clippingsView.ItemsSource  = currentClipboard().clippingsCollection();
		
            // The item equal to obj is highlighted and every other item is not; with a null obj
            // nothing is highlighted, even though the system clipboard's clippings are listed.
            foreach (Stuf2ClipboardViewItem item in clipboardsCollection())
	        {
                if (item == obj)
                {
                    item.visuallyMakeCurrent(true);
                }
                else
                {
                    item.visuallyMakeCurrent(false);
                }
            }
        }

        public MainWindow()
        {
            // InitializeComponent has to run first, because onStartup uses named controls such as
            // _statusText, _clippingsView and _clipboardsView.
            InitializeComponent();
            onStartup();
        }

        public void reportStatus(string text)
        {
            _statusText.Text    = text;
        }

        public Stuf2ClipboardsCollection clipboardsCollection()
        {
            return _clipboardsCollection;
        }

        public void registerHotKey()
        {
            // The hotkey is Windows+Return; enabling it registers it, and when another program
            // holds that combination the user is warned and startup carries on.
            _hotKey             = new ManagedWinapi.Hotkey();
            _hotKey.WindowsKey  = true; 
            _hotKey.KeyCode     = System.Windows.Forms.Keys.Return;
            _hotKey.HotkeyPressed += new EventHandler(hotkey_HotkeyPressed);
            try
            {
                _hotKey.Enabled = true;
            }
            catch (ManagedWinapi.HotkeyAlreadyInUseException)
            {
                StufCommon.simpleWarningMessageBox(this,
                    "Could not register hot key", "Could not register hot key, is it already taken?");
            }
        }

        public void toggleShowState()
        {
            if (IsVisible)
                Hide();
            else
                Show();
        }

        private void hotkey_HotkeyPressed(object sender, EventArgs e)
        {
            toggleShowState();
        }

        private void setupSettingsHandler()
        {
            _settingHandler = new Stuf2SettingsHandler();
            _settingHandler.generateUniqueStringForThisComputerIfRequired();
        }

        public void checkForUpdates()
        {
            Stuf2UpdatesHandler updater = new Stuf2UpdatesHandler();
            updater.init();
        }

        public void checkTrialPeriod()
        {
            _registrationManager         = new Stuf2RegistrationManager();
            _registrationManager.init();

            // A registered copy skips any prompt. Otherwise a modal registration window opens,
            // marked time-up once the trial has run out, and ShowDialog blocks startup until it
            // closes.
            if (_registrationManager.isRegistered())
            {
                return;
            }
            else
            {
                if (_registrationManager.isWithinTrialPeriod())
                {
                    Stuf2PleaseRegisterWindow    registrationPopup = new Stuf2PleaseRegisterWindow();
                    registrationPopup.init();
                    registrationPopup.ShowDialog();
                }
                else
                {
                    Stuf2PleaseRegisterWindow registrationPopup = new Stuf2PleaseRegisterWindow();
                    registrationPopup.setTimeUp();
                    registrationPopup.init();
                    registrationPopup.ShowDialog();
                }
            }
        }

        private void onStartup()
        {
            // Seeding the debounce with the start time means any change message within 500 ms of
            // startup, such as one arriving on joining the chain, is treated as a repeat.
            _lastClipboardEventTime         = DateTime.Now;
            checkTrialPeriod();
            // Quit in the registration window has shut Stuf down by the time the dialog returns.
            if (Application.Current == null)
            {
                return;
            }
            
            // A hidden window still has its placement and opacity applied below, ready for when
            // the hotkey shows it.
            if (Stuf.Properties.Settings.Default.HideOnStartUp == true)
            {
                Hide();
            }

            resizeWindowFromPrefs();
            
            try
            {
                // Opacity failures, such as a missing ShadowColor resource, are logged and startup
                // continues.
                setWindowOpacity(Stuf.Properties.Settings.Default.WindowOpacity);
            }
            catch (Exception exp)
            {
                System.Console.WriteLine("Problem setting Window opacity (MainWindow.onStartup)");
            }

            setupSettingsHandler();
            if (Stuf.Properties.Settings.Default.DefaultToIncognito == false)
            {
                setIncognito(false);
            }
            else
            {
                setIncognito(true);
            }

            // Both folders are created before the collection reads from disk, so on a first run
            // initFromDisk finds them in place.
            StufCommon.createFolderIfItDoesNotExist(StufCommon.settingsFolder());
            StufCommon.createFolderIfItDoesNotExist(StufCommon.clipboardsFolder());
            
            _clipboardsCollection       = new Stuf2ClipboardsCollection();
            _clipboardsCollection.initFromDisk();
            _clipboardsView.ItemsSource = clipboardsCollection();

            reportStatus("Stuf is ready. Press Windows-key and Return to toggle Stuf.");
           
            // Horizontal scrolling off
            _clippingsView.SetValue(ScrollViewer.HorizontalScrollBarVisibilityProperty, ScrollBarVisibility.Disabled);
            _clipboardsView.SetValue(ScrollViewer.HorizontalScrollBarVisibilityProperty, ScrollBarVisibility.Disabled);

            registerHotKey();

            // Selecting the system clipboard fills the clippings list and highlights its entry;
            // this needs the collection loaded just above.
            setCurrentClipboard(clipboardsCollection().systemClipboard());

            // Makes the window handle now, so OnSourceInitialized starts watching the clipboard
            // even when HideOnStartUp keeps the window from being shown.
            new WindowInteropHelper(this).EnsureHandle();
        }
        
        protected override void OnSourceInitialized(EventArgs e)
        {
            base.OnSourceInitialized(e);
            
            // This runs at the end of onStartup, so the collection loaded there exists before the
            // first clipboard message arrives. The window has no RootVisual until it is shown, so the
            // source is found from the handle, which exists whether or not the window is shown.
            System.Windows.Interop.HwndSource source = HwndSource.FromHwnd(new WindowInteropHelper(this).Handle);
            // The returned handle belongs to the viewer that was first before this window joined,
            // and it is zero when no other viewer existed.
            _nextClipboardViewer    = SetClipboardViewer(source.Handle);
            // WndProc now sees every message to this window, including the viewer-chain ones.
            source.AddHook(WndProc);
        }
        #endregion

        #region Creation operations

        public void openCreateNewClipboardWindow(object sender, RoutedEventArgs e)
        {
            openCreateNewClipboardWindow();
        }

        /// <summary>
        /// The new clipboard gets a fresh ID before the modal edit dialog opens; nothing is added
        /// to the collection here, and the dialog is given this window.
        /// </summary>
        public void openCreateNewClipboardWindow()
        {
            Stuf2ClipboardViewItem      clipboard       = new Stuf2ClipboardViewItem();
            clipboard.inventID();
            
            Stuf2EditClipboardWindow    editWindow      = new Stuf2EditClipboardWindow();
            editWindow.setClipboard(clipboard);
            editWindow.setMainWindow(this);
            editWindow.ShowDialog();
        }

        /// <summary>
        /// The serializer passed as the argument is also returned as the result, so the completed
        /// handler can load the file it wrote; when serialize throws, the completed handler sees an
        /// error.
        /// </summary>
        private void bw_DoWork(object sender, DoWorkEventArgs e)
        {
            Stuf2ClippingSerializer  s      = e.Argument as Stuf2ClippingSerializer;
            e.Result                        = s;
            s.serialize();
        }
        
        /// <summary>
        /// Cancelled or failed runs do nothing; otherwise the written clipping is loaded into
        /// currentClipboard(), whatever clipboardForPutting() would choose.
        /// </summary>
        private void bw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Cancelled)
            {
                return;
            }
            
            if (e.Error  != null)
            {
                return;
            }
            
            System.Console.Write("Done!");
            Stuf2ClippingSerializer s   =  e.Result as Stuf2ClippingSerializer;
            
            Stuf2ClipboardViewItem clipboard	= currentClipboard();
            clipboard.loadClippingFromPath(s.previewSerializer().pathOnDisk(), true);
            clipboardsCollection().updateAllBindings();
            System.Console.Write("Done!");
        }

        private void bw_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
        }

        /// <summary>
        /// With CaptureIntoCurrentClipboard on, new clippings go to the clipboard being shown;
        /// otherwise they go to the system clipboard.
        /// </summary>
        public Stuf2ClipboardViewItem clipboardForPutting()
        {
            if (Stuf.Properties.Settings.Default.CaptureIntoCurrentClipboard == true)
            {
                return currentClipboard();
            }
            else
            {
                return clipboardsCollection().systemClipboard();
            }
        }

        /// <summary>
        /// Runs for each clipboard change WndProc accepts: it skips when ignoring or incognito,
        /// reads the data object, skips content this process put there, then writes a clipping into
        /// the target clipboard's folder and loads it back.
        /// </summary>
        private void putClipboardContentsIntoStuf()
		{
			// Incognito reports a status only when events are not also being ignored; ignored
			// events return without any message.
			if (_ignoreClipboardEvents || _incognito)
            {
                if (_incognito==true)
                {
                    // What if it's ignore on purpose? Ignore the report.
                    if (_ignoreClipboardEvents==false)
                    {
                        reportStatus("Ignored clipboard, icognito mode is on.");
                    }
                }
                return;
            }
            
			IDataObject dataObject = null;
            try
			{
				// Reading fails when the clipboard cannot be opened, for example while another
				// process holds it; the user is warned and this change is dropped.
				dataObject = System.Windows.Clipboard.GetDataObject();
			}
			catch (Exception)
			{
				StufCommon.simpleWarningMessageBox(this, 
							"Problem accessing clipboard", 
							"There is a problem accessing your clipboard, are you already running a clipboard viewer?");

				return;
			}


			// IsCurrent is true when the data object is the one this application last placed on
			// the clipboard, so its own copies are not recorded again.
			if (Clipboard.IsCurrent(dataObject))			
			{
				System.Console.WriteLine("Got the same thing again...");
				return;
			}
			else
			{
				
                Stuf2ClipboardViewItem clipboard	= clipboardForPutting();

                // A clipboard whose folder is gone can't take the clipping. The user is told, and
                // the clipboard waits for its folder to return.
                if (!clipboard.locationAvailableWithUserNotification())
                {
                    return;
                }

                // Monitoring stays paused across the write and the explicit load, and resumes
                // even when a step in between fails.
                clipboard.fileSystemMonitor().pause();

                try
                {
                    Stuf2ClippingSerializer serializer  = new Stuf2ClippingSerializer();
                    serializer.setDataObject(dataObject);

                    if (Clipboard.ContainsImage())
                    {
                        System.Console.WriteLine("Contains image, setting.");
                        // The image is read from the clipboard separately and given to the
                        // serializer alongside the data object.
                        serializer.setImage(Clipboard.GetImage());
                    }

                    // The new ID and the clipboard's folder as parent decide where serialize
                    // writes, so both are set before it runs.
                    serializer.inventID();
                    serializer.setParentPath(clipboard.location());

                    serializer.serialize();

                    // The clipping is loaded back from the preview file the serializer wrote,
                    // which adds it to this clipboard's list.
                    clipboard.loadClippingFromPath(serializer.previewSerializer().pathOnDisk(), true);

                    reportStatus("Recorded clipping.");
                    // Trimming happens after the new clipping is added, so the cap counts it.
                    clipboard.clippingsCollection().keepNumberOfItemsInLineWithSystemClipboardCap();
                    clipboardsCollection().updateAllBindings();
                }
                finally
                {
                    clipboard.fileSystemMonitor().unPause();
                }

            }

            
        }

        #endregion
        #region Various utility methods
        public void resizeWindowFromPrefs()
        {
            try
            {
                // A WindowX of 9999999 makes the method return with nothing changed, leaving the
                // markup's placement; any settings error is logged and the rest of the placement
                // is skipped.
                if (Stuf.Properties.Settings.Default.WindowX == 9999999)
                {
                    return;
                }
                
                Left                                = Stuf.Properties.Settings.Default.WindowX;
                Top                                 = Stuf.Properties.Settings.Default.WindowY;
                Width                               = Stuf.Properties.Settings.Default.WindowW;
                Height                              = Stuf.Properties.Settings.Default.WindowH;
                // A failure partway leaves the earlier properties applied, for example the
                // position set but not the size.
                _clipboardsColumn.Width             = new GridLength(Stuf.Properties.Settings.Default.ClipboardsColumnWidth);
            }
            catch (Exception exp)
            {
                System.Console.WriteLine("Problem resizing window from prefs (MainWindow.resizeWindowFromPrefs)");
            }
        }

        /// <summary>
        /// The casts truncate fractional values, for example a Left of 120.7 saves as 120, and the
        /// column width is saved as its Value whatever its GridLength unit.
        /// </summary>
        public void saveWindowDimensions()
        {
            Stuf.Properties.Settings.Default.WindowX        = (int) Left;
            Stuf.Properties.Settings.Default.WindowY        = (int) Top;
            Stuf.Properties.Settings.Default.WindowW        = (int) Width;
            Stuf.Properties.Settings.Default.WindowH        = (int) Height;
            Stuf.Properties.Settings.Default.ClipboardsColumnWidth  = (int) _clipboardsColumn.Width.Value;
            Stuf.Properties.Settings.Default.Save();
        }
        #endregion
        #region Clipboard monitoring
        
        public ListView clippingsView()
        {
            return _clippingsView;
        }

        /// <summary>
        /// Hooked into the window's message handling; it returns zero and never sets handled, so
        /// every message still gets default processing.
        /// </summary>
        public IntPtr WndProc(System.IntPtr hwnd, int msg, System.IntPtr wParam, System.IntPtr lParam, ref bool handled)
        {
            if (msg == WM_DRAWCLIPBOARD)
            {
                // Every viewer after this one in the chain gets the change too.
                SendMessage(_nextClipboardViewer, msg, wParam, lParam);

                DateTime now             = DateTime.Now;
                System.TimeSpan diff     = now.Subtract(_lastClipboardEventTime);
                // Changes within 500 ms of the last accepted one are dropped: notifications at 0,
                // 300 and 700 ms record the first and third, because 300 is not over 500 and the
                // reference time stays at 0 until 700.
                if (diff.TotalMilliseconds > 500)
                {
                    System.Console.WriteLine("Got a clipboard event");
                    System.Console.WriteLine("Last copy with milliseconds: {0:MM/dd/yyy hh:mm:ss.fff}", _lastClipboardEventTime);
                    System.Console.WriteLine("Date with milliseconds: {0:MM/dd/yyy hh:mm:ss.fff}", now);
                    System.Console.WriteLine("Difference: " + diff.TotalMilliseconds);
                    // The reference time moves only on accepted changes, so a steady burst cannot
                    // keep pushing the window forward.
                    _lastClipboardEventTime = now;
                    putClipboardContentsIntoStuf();
                }
                else
                {
                    System.Console.WriteLine("Seem to have a duplicate clipboard event, ignore.");
                }
                return IntPtr.Zero;
            }

            if (msg == WM_CHANGECBCHAIN)
            {
                // A viewer is leaving the chain. When it is the next one, the viewer after it
                // takes its place; otherwise the message goes on down the chain.
                if (wParam == _nextClipboardViewer)
                    _nextClipboardViewer = lParam;
                else
                    SendMessage(_nextClipboardViewer, msg, wParam, lParam);
                return IntPtr.Zero;
            }
            
            return IntPtr.Zero;
        }
        #endregion

        #region Event handlers
        /// <summary>
        /// We have selected another clipboard (top level element).
        /// </summary>
        private void selectedClipboard(object sender, SelectionChangedEventArgs e)
        {
			// SelectedItem is null when the selection is cleared, and setCurrentClipboard then
			// lists the system clipboard with nothing highlighted.
			Stuf2ClipboardViewItem 	clipboard		= (Stuf2ClipboardViewItem)_clipboardsView.SelectedItem;
		                  
            setCurrentClipboard(clipboard);
        }
        
        

        private void previewLeftMouseDown(object sender, MouseButtonEventArgs e)
        {
            // The press point, taken relative to the window root, is where previewMouseMove
            // measures the drag distance from.
            _dragStartPoint = e.GetPosition(null);
            
        }
        
        /// <summary>
        /// Walks up the visual tree from current itself, returning the first T or null at the root;
        /// VisualTreeHelper.GetParent accepts only visual elements, so a start such as a text Run
        /// throws.
        /// </summary>
        private static T FindAncestor<T>(DependencyObject current)
        where T : DependencyObject
        {
            do
            {
                if (current is T)
                {
                    return (T)current;
                }
                current = VisualTreeHelper.GetParent(current);
            }
            while (current != null);
            return null;
        }
        
        private void previewMouseMove(object sender, MouseEventArgs e)
        {
            Point mousePos = e.GetPosition(null);
            Vector diff = _dragStartPoint - mousePos;
    
            // Either axis past its minimum distance starts a drag, so a move of 10 px across and
            // 1 px down does.
            if (e.LeftButton == MouseButtonState.Pressed &&
                (Math.Abs(diff.X) > 
                SystemParameters.MinimumHorizontalDragDistance || 
                Math.Abs(diff.Y) > SystemParameters.MinimumVerticalDragDistance))
            {
                // We are starting a drag event
                // Get the clipping to drag..
                
                Stuf2ClippingViewItem cvi = FindAncestor<UserControl>((DependencyObject)e.OriginalSource) as Stuf2ClippingViewItem;
                // The nearest UserControl ancestor is taken as the clipping item. Null means the
                // walk reached the root without finding one, or found a clipping's title control.
                if (cvi == null)
                {
                    System.Console.WriteLine("Stuf2ClippingViewItem seems to be null on drag...");
                    return;
                }
                
                System.Console.WriteLine("Dragging " + cvi.id());
                // The drag carries the item itself under the custom format name Stuf2ClippingDrag,
                // which drop targets must ask for, and DoDragDrop blocks until the drop ends.
                DataObject data = new DataObject("Stuf2ClippingDrag", cvi);

                DragDrop.DoDragDrop((DependencyObject)cvi, data, DragDropEffects.Move);
            
                
            }
        }
        	


              
        #endregion

        private void leftMouseButtonDownOnWindow(object sender, MouseButtonEventArgs e)
        {
           // DragMove moves the whole window for as long as the pressed button stays down.
           DragMove();
        }

        private void _closeButton_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // The close button only hides the window; the app keeps running and watching the
            // clipboard, and the hotkey shows it again.
            Hide();
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            // A window closed before its start finished (Quit in the registration window) was
            // never placed nor joined the clipboard viewer chain, so the saved place is kept.
            if (clipboardsCollection() != null)
            {
                saveWindowDimensions();
                // Removes this window from the viewer chain, passing the next viewer's handle so
                // the chain is rejoined around it.
                ChangeClipboardChain(new WindowInteropHelper(this).Handle, _nextClipboardViewer);
            }
        }

        private void _addClipboardButton_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // The add button, both click handlers and the dialog handler all open the same
            // create-clipboard dialog.
            openCreateNewClipboardWindow();
        }

        private void _addClipboardButton_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            System.Console.WriteLine("mouse down");
        }

        private void addClipboardButtonControl1_Click(object sender, RoutedEventArgs e)
        {
            openCreateNewClipboardWindow();
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            openCreateNewClipboardWindow();
        }
        
    }

}
