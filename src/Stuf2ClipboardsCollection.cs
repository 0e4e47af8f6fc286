using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;

namespace Stuf
{
	public class Stuf2ClipboardsCollection : ObservableCollection<Stuf2ClipboardViewItem>
	{
		public void removeClipboard(Stuf2ClipboardViewItem cvi)
		{
			Remove(cvi);
			// Re-sorting after removal keeps the System Clipboard first and the rest in name
			// order.
			sortClipboards();
		}
		public void refreshAll()
		{
			// Each monitor both picks up new or changed files and then removes clippings whose
			// files have gone.
			foreach(Stuf2ClipboardViewItem cvi in this.Items)
				{
					// A clipboard whose folder is gone has nothing on disk to compare with.
					if(!cvi.locationAvailable())
						continue;
					// New items and changes
					cvi.fileSystemMonitor().checkForChanges();
					// deletey items
					cvi.fileSystemMonitor().checkForDeletions();
				}
		}
		//
		// sorting a clipboards collection must take into account the following
		//
		// System clipboard always first
		// Other clipboards sorted by pretty name, case sensitive (A,a,b,c)
		public void sortClipboards()
		{
			List<Stuf2ClipboardViewItem> list_of_clipboards = new List<Stuf2ClipboardViewItem>();
			list_of_clipboards.AddRange(this.Items);

			// Remove all clipboards; Clear tells bound views, as each re-add below does.
			this.Clear();


			// Sort with the standard clipboard ordering
			list_of_clipboards.Sort(new Stuf2ClipboardStandardComparer());


			// Loop through and re-add them
			foreach(Stuf2ClipboardViewItem cvi in list_of_clipboards)
			{
				Console.WriteLine("ORDER: " + cvi.prettyName());
				
				
		
				
				this.Add(cvi);
					Console.WriteLine("AFTER ORDER: " + cvi.prettyName());

			}
		}
		// Helpers
		public String pathOnDisk()
		{
			return StufCommon.clipboardsFolder();
		}

		///
		/// return cvi for location, if not existing it wiull return NULL
		/// 
		public Stuf2ClipboardViewItem clipboardWithLocation(String location)
		{
			foreach(Stuf2ClipboardViewItem cvi in (Items))
			{
				// Ordinal string comparison, so paths differing only in case or a trailing
				// backslash do not match.
				if(cvi.location() == location)
					return cvi;
				
			}

			// No matching cvi
			return null;
		}


		public void updateAllBindings()
		{
			foreach(Stuf2ClipboardViewItem cvi in Items)
			{
				cvi.updateBindings();
			}
		}
		//
		// Create System Clipboard
		//
		public void createSystemClipboard()
		{
			Stuf2ClipboardViewItem cvi = new Stuf2ClipboardViewItem();

			cvi.setID(Stuf2ClipboardViewItem.SystemClipboardID);
			// The bundled image is copied into the clipboards folder under this ID before
			// updateIcon reads it from there.
			cvi.setIcon("Images/systemclipboard.png");
			cvi.updateIcon();
			cvi.setPrettyName("System Clipboard");

			// Create the path on disk to the System Clipboard appdata folder
			// If this folder already exists (deleted .stuf file, but left data intact)
			// Then do not change the name of the clipboard, for safety. We are not sure
			// of the notification functionality when renaming folders.
			StufCommon.createFolderIfItDoesNotExist(StufCommon.defaultSystemClipboardFolder());
			cvi.setLocation(StufCommon.defaultSystemClipboardFolder());
		
		
			// Written to disk at once, so the next start finds it through initFromDisk.
			cvi.commitToDisk();
			// The menu that initFromXMLFile gives a clipboard read from disk.
			cvi.addContextMenuItems();

			this.Add(cvi);
		}

		//
		// Return the system clipboard, if it exists
		//
		public Stuf2ClipboardViewItem systemClipboard()
		{
			// Grap the first clipboard item that is the system clipboard
			foreach(Stuf2ClipboardViewItem cvi in this.Items)
			{
				if(cvi.isSystemClipboard())
					return cvi;
			}

			return null;
		}

		public void createSystemClipboardIfNotExist()
		{
			// Check for system clipboard
			foreach(Stuf2ClipboardViewItem clipboard in this.Items)
			{
				if(clipboard.isSystemClipboard())
					return;
			}

			// If we have not returned, we need to make a system clipboard
			Console.WriteLine("We do not have system clipboard, let's make one.");
			// Only one System Clipboard is ever created here; one found among the loaded files is
			// kept as it is.
			createSystemClipboard();
			
		}
		public void initFromDisk()
		{
			// Method fires at the start of the program load up.
			String [] clipboards = Directory.GetFiles(pathOnDisk(), "*.xml");
		
			// let's open each one
			foreach(String xml_clipboard_path in clipboards)
			{
				Console.WriteLine(xml_clipboard_path);
				Stuf2ClipboardViewItem cvi = new Stuf2ClipboardViewItem();
				cvi.initFromXMLFile(xml_clipboard_path);

				// Add clipboard..
				this.Add(cvi);
			}


			// Create system clipboard if we do not have one
			createSystemClipboardIfNotExist();

			// Sort, because the sort of DirectoryGetFiles is not reliable!
			sortClipboards();
		}
	}
}
