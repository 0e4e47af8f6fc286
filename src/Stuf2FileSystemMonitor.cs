/*
 * Watches a clipboard folder and keeps the in-memory clipping collection in step with the files
 * there, counting a clipping as present when its id_preview.xml file exists. A created file
 * triggers a scan that loads ids missing from memory, updates known ids whose file is newer than
 * the stored modified time, and refreshes thumbnails for id.png files. A deleted file triggers a
 * scan that removes clippings whose preview XML is gone. FileSystemWatcher raises events off the
 * UI thread, so every change to the view item goes through its Dispatcher with Invoke, which waits
 * for the UI thread to finish. setClipboardViewItem must run before events arrive, because every
 * scan goes through the view item.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Interop;
using System.Windows;

namespace Stuf
{
    public class Stuf2FileSystemMonitor
    {
        private FileSystemWatcher _fileSystemWatcher;
        private String _path;
        private Stuf2ClipboardViewItem _clipboardViewItem;

        public void setClipboardViewItem(Stuf2ClipboardViewItem cvi) {
            _clipboardViewItem = cvi;
        }

        public Stuf2ClipboardViewItem clipboardViewItem() {
            return _clipboardViewItem;
        }

        /// <summary>
        /// If the folder does not exist, no watcher is created, and pause and unPause leave it at
        /// that.
        /// </summary>
        public void init(String path)
        {

            _path = path;

            if (System.IO.Directory.Exists(_path))
            {
                _fileSystemWatcher = new FileSystemWatcher(_path);
                _fileSystemWatcher.Created += new FileSystemEventHandler(OnCreated);
                _fileSystemWatcher.Deleted += new FileSystemEventHandler(OnDeleted);
                _fileSystemWatcher.EnableRaisingEvents = true;
            }

        }

        /// <summary>
        /// While EnableRaisingEvents is off, changes are not reported at all, which is why unPause
        /// rescans.
        /// </summary>
        public void pause() {
            if (_fileSystemWatcher != null)
                _fileSystemWatcher.EnableRaisingEvents = false;
        }

        public void unPause() {
            if (_fileSystemWatcher != null)
                _fileSystemWatcher.EnableRaisingEvents = true;
            checkForChanges();
        }

        /// <summary>
        /// Ids taken from .png names, so abc.png gives abc. Replace removes every ".png" in the
        /// name, not just the ending.
        /// </summary>
        public List<String> thumbnailsOnDisk() {

            List<String> tbr = new List<String>();


            String[] files = Directory.GetFiles(clipboardViewItem().location(), "*.png");
            foreach (String file in files) {

                String id = System.IO.Path.GetFileName(file);
                id = id.Replace(".png", "");

                tbr.Add(id);

            }

            return tbr;
        }

        /// <summary>
        /// Same as thumbnailsOnDisk but for preview XML files, so abc_preview.xml gives abc.
        /// </summary>
        public List<String> idsOnDisk() {

            List<String> tbr = new List<String>();


            String[] files = Directory.GetFiles(clipboardViewItem().location(), "*_preview.xml");
            foreach (String file in files) {

                String id = System.IO.Path.GetFileName(file);
                id = id.Replace("_preview.xml", "");

                tbr.Add(id);
                
            }

            return tbr;
        }

        /// <summary>
        /// Invoke blocks the calling thread until the UI thread has run the removal.
        /// </summary>
        public void removeClipping(String clippingid) {

                object[] parms = new object[1] { clippingid };
                Action<String> removeAction = delegate(String id) { clipboardViewItem().removeClippingWithIDFromBackground(id); };
                clipboardViewItem().Dispatcher.Invoke(removeAction, System.Windows.Threading.DispatcherPriority.Normal, parms);
                Console.WriteLine("DONE!");
        }

        public void loadUpClipping(String clippingid) {

                object[] parms = new object[1] { clippingid };
                Action<String> loadAction = delegate(String id) { clipboardViewItem().loadClippingFromIDFromBackground(id); };
                clipboardViewItem().Dispatcher.Invoke(loadAction, System.Windows.Threading.DispatcherPriority.Normal, parms);
                Console.WriteLine("DONE!");
        }

        /// <summary>
        /// Sleeps two seconds on the calling thread, then runs the update on the UI thread and
        /// waits for it.
        /// </summary>
        public void updateClipping(String clippingid) {

                object[] parms = new object[1] { clippingid };

                
                Console.WriteLine("Sleep for 2 seconds");
                System.Threading.Thread.Sleep(2000);

                Action<String> updateAction = delegate(String id) { clipboardViewItem().updateClippingWithIDFromBackground(id); };
                clipboardViewItem().Dispatcher.Invoke(updateAction, System.Windows.Threading.DispatcherPriority.Normal, parms);
                Console.WriteLine("DONE UPDATE!");
        }

        /// <summary>
        /// True when the clipping's file on disk was written later than the modified time stored in
        /// its services.
        /// </summary>
        public bool clippingHasChanged(String id) {

            Stuf2ClippingViewItem cvi = clipboardViewItem().clippingsCollection().clippingWithID(id);

            if (File.GetLastWriteTime(clipboardViewItem().pathForClipping(id)) > cvi.services().dateTimeModified())
            {
                Console.WriteLine("Date modfied has changed for " + clipboardViewItem().pathForClipping(id));

                return true;
            }

            return false;
        }

        /// <summary>
        /// For each preview XML on disk, unknown ids are loaded, and known ones are updated only if
        /// their file is newer. Clippings in memory but gone from disk are left for
        /// checkForDeletions.
        /// </summary>
        public void checkForChanges() {
            List<String> ids = idsOnDisk();

            foreach (String id in ids) {


                if (!clipboardViewItem().clippingsCollection().hasClippingWithID(id))
                {
                    Console.WriteLine("ID '"+ id +"' present on disk, but not in memory.");
                    loadUpClipping(id);
                }
                else {
                    if (clippingHasChanged(id)) {
                        updateClipping(id);
                    }
                    Console.WriteLine("All Clippings on disk already present in memory, don't need to do anything.");

                }
            }
        }

        /// <summary>
        /// Runs on every created file, so each .png whose clipping is already loaded gets its
        /// thumbnail refreshed on the UI thread.
        /// </summary>
        public void checkForThumbnailsAppearing() {

            List<String> thumbnailIDs = thumbnailsOnDisk();
            foreach (String id in thumbnailIDs) {
                if (clipboardViewItem().clippingsCollection().hasClippingWithID(id))
                {
                        Func<bool> updateThumbnail = new Func<bool>( clipboardViewItem().clippingsCollection().clippingWithID(id).updateThumbnailIfRequired);
                        clipboardViewItem().Dispatcher.Invoke(updateThumbnail, System.Windows.Threading.DispatcherPriority.Normal, new object[0]);

                }
            }


        }


        /// <summary>
        /// Removes each loaded clipping whose preview XML is no longer on disk; files without a
        /// loaded clipping are not handled here.
        /// </summary>
        public void checkForDeletions() {

            List<String> ids = idsOnDisk();

            foreach (String id in  clipboardViewItem().clippingsCollection().allClippingIDs())
            {
                if (ids.Contains(id))
                {
                    Console.WriteLine("ID '"+ id +"' remains on disk.");
                }
                else {
                    Console.WriteLine(id + " is no longer on disk");

                    removeClipping(id);
                }
            }
        }


        /// <summary>
        /// Only Created and Deleted are subscribed, so edits to an existing file are seen only at
        /// the next creation or unPause, through the timestamp check.
        /// </summary>
        public void OnCreated(Object source, FileSystemEventArgs e)
        {

            System.Console.WriteLine("Stuf2FileSystemMonitor File: " + e.FullPath + " " + e.ChangeType);
            checkForChanges();
            checkForThumbnailsAppearing();


        }


        public void OnDeleted(Object source, FileSystemEventArgs e)
        {
            System.Console.WriteLine("Stuf2FileSystemMonitor File: " + e.FullPath + " " + e.ChangeType);

            // Deleted .bak files do not trigger a deletion scan.
            if (e.FullPath.EndsWith(".bak"))
                return;

            // Errors from the scan are logged here instead of escaping on the watcher's thread.
            try
            {
                checkForDeletions();
            }
            catch (Exception eee)
            {
                System.Console.WriteLine("Exception for OnDeleted in Stuf2FileSystemMonitor");
                System.Console.WriteLine(eee.StackTrace);
            }


        }
    }

}
