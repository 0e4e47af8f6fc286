/*
 * Backs one stored clipping with file operations. It reads and writes the clipping's preview XML,
 * which lists each saved clipboard format with its data file. It loads those files back into a WPF
 * data object for the system clipboard, and it deletes the clipping's files. setClippingViewItem
 * must run before any other call, since every path is built from the parent clipboard's folder and
 * the view item's id. availableFormats parses the preview XML into a list of three-key
 * dictionaries and caches it, and storedAvailableFormats and serializeToPreviewXML reuse that
 * cache.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Media.Imaging;
using System.Windows;
using System.Windows.Input;
using System.ComponentModel;
using System.Xml;
using System.Xml.Linq;

namespace Stuf {
    public class Stuf2ClippingViewItemServices {

        /// <summary>
        /// The view item this object serves; every path helper goes through it, so a null here
        /// makes those calls throw.
        /// </summary>
        private Stuf2ClippingViewItem _clippingViewItem;



        /// <summary>
        /// Built fresh by createIDataObject before each restore; restoreFormat adds data to it, so
        /// it must exist before restoreFormat runs.
        /// </summary>
        private System.Windows.IDataObject _clipboardObject;

        /// <summary>
        /// Used only inside serializeToPreviewXML, which creates and closes it in one call.
        /// </summary>
        private XmlTextWriter _xmlWriter;

        /// <summary>
        /// Cache of the last parsed format list: null until availableFormats first runs, then
        /// replaced, not merged, on each later parse.
        /// </summary>
        private List<Dictionary<String, String>> _availableFormats;

        /// <summary>
        /// Attribute names in each Stuf2ClippingFormat element and also the keys of each format
        /// dictionary; reading and writing both use them, so renaming one changes the file layout.
        /// </summary>
        public static String FORMATKEY = "format";
        public static String DOTNETTYPEKEY = "dotnettype";
        public static String DATAFILENAMEKEY = "datafilename";


        /// <summary>
        /// Written to the preview XML only when not null.
        /// </summary>
        private String _ownerIdentityKey;


        /// <summary>
        /// The file system monitor compares this with the clipping file's last write time; a later
        /// write time marks the clipping as changed.
        /// </summary>
        private DateTime _dateTimeModified;
        /// <summary>
        /// Written to the preview XML only when not null.
        /// </summary>
        private String _createdOnPlatform;


        public DateTime dateTimeModified() {
            return _dateTimeModified;
        }

        public String createdOnPlatform() {
            return _createdOnPlatform;
        }


        public void setDateTimeModified(DateTime t) {
            _dateTimeModified = t;
        }

        public void setCreatedOnPlatform(String keyin) {
            _createdOnPlatform = keyin;
        }



        public void setOwnerIdentityKey(String keyin) {
            _ownerIdentityKey = keyin;
        }

        public MainWindow mainWindow()
        {
            // Throws InvalidCastException if the application's main window is not a MainWindow.
            return (MainWindow)(Application.Current.MainWindow);
        }




        public void setClippingViewItem(Stuf2ClippingViewItem cvi){
            _clippingViewItem = cvi;
        }

        public Stuf2ClippingViewItem clippingViewItem(){
            return _clippingViewItem;
        }

        public Stuf2ClipboardViewItem parentClipboard()
        {
            return clippingViewItem().parentClipboard();
        }

        /// <summary>
        /// Adds name, delete and restore items to the view item's context menu. Does nothing when
        /// there is no menu. Each call appends another set, so it should run once per menu.
        /// </summary>
        public void addCommonContextMenuItems() {

            if (clippingViewItem().contextMenu() != null) {

                System.Windows.Controls.MenuItem miName = new System.Windows.Controls.MenuItem();
                miName.Header = "Give clipping a name...";
                miName.Click += new RoutedEventHandler(nameClipping);
                clippingViewItem().contextMenu().Items.Add(miName);

                 MenuItem miDelete = new MenuItem();
                miDelete.Header = "Delete";
                miDelete.Click += new RoutedEventHandler(deleteClipping);
                clippingViewItem().contextMenu().Items.Add(miDelete);

                 MenuItem miRestore = new MenuItem();
                miRestore.Header = "Restore";
                miRestore.Click += new RoutedEventHandler(restoreClipping);
                clippingViewItem().contextMenu().Items.Add(miRestore);

            }

        }

        /// <summary>
        /// For a clipboard at C:\Clips and id abc this gives C:\Clips\abc_preview.xml; the
        /// "_preview.xml" suffix is what idsOnDisk strips to recover ids.
        /// </summary>
        public String locationOfPreviewXML() {
            return clippingViewItem().parentClipboard().location() + "\\" + clippingViewItem().id() + "_preview.xml";
        }

        /// <summary>
        /// The filename comes from a format's datafilename entry and is joined to the clipboard
        /// folder as is.
        /// </summary>
        public String locationOfFormatData(String filename) {
            return clippingViewItem().parentClipboard().location() + "\\" + filename;
        }

        /// <summary>
        /// Parses the preview XML only on first use; later calls return the same list object, so
        /// changes made to it, as in setPlainText, are seen by serializeToPreviewXML.
        /// </summary>
        public List<Dictionary<String, String>> storedAvailableFormats() {
            if (_availableFormats == null)
                availableFormats();
            return _availableFormats;
        }

        /// <summary>
        /// Rereads the preview XML on every call and replaces the cache. Any failure is caught and
        /// gives an empty list, which is also cached: a missing file, bad XML, or a missing
        /// Stuf2ClippingFormats element (Element returns null and the Elements call throws). A
        /// missing attribute casts to a null dictionary value rather than throwing.
        /// </summary>
        public List<Dictionary<String, String>> availableFormats() {

            List<Dictionary<String, String>> tbr = new List<Dictionary<String, String>>();

            String previewPath = locationOfPreviewXML();

            Console.WriteLine("Get available formats for " + previewPath);

            try
            {

                XElement xmldoc = XElement.Load(previewPath);
                IEnumerable<XElement> formats = (xmldoc.Element("Stuf2ClippingFormats").Elements("Stuf2ClippingFormat")).AsEnumerable();


                foreach (XElement format in formats)
                {

                    Console.WriteLine("FORMAT " + format.Attribute(FORMATKEY));

                    Dictionary<String, String> tempFormat = new Dictionary<string, string>();
                    tempFormat[FORMATKEY] = (String)format.Attribute(FORMATKEY);
                    tempFormat[DATAFILENAMEKEY] = (String)format.Attribute(DATAFILENAMEKEY);
                    tempFormat[DOTNETTYPEKEY] = (String)format.Attribute(DOTNETTYPEKEY);


                    tbr.Add(tempFormat);

                }
            }
            catch (Exception eee) {
                Console.WriteLine("Could not get available formats");
                Console.WriteLine(eee.ToString());
            }

            _availableFormats = tbr;

            return tbr;
        }

        /// <summary>
        /// Loads one format's data file as the type named by its dotnettype entry: a String for
        /// text, a MemoryStream for binary data, and a BitmapImage for bitmaps. Returns null with a
        /// status message when the file is missing, and null for any other type name. An absent
        /// dictionary key throws KeyNotFoundException, and I/O errors pass to the caller.
        /// </summary>
        public Object readDataForFormat(Dictionary<String, String> format) {


            Object tbr = null;

            String datapath = locationOfFormatData(format[DATAFILENAMEKEY]);

            if (!File.Exists(datapath))
            {
                mainWindow().reportStatus("Could not restore format '" + format[FORMATKEY] + "'");
                return null;
            }


            if (format[DOTNETTYPEKEY] == "System.String")
            {
                // The true argument lets the reader pick the encoding from a byte order mark.
                StreamReader streamReader = new StreamReader(datapath, true);
                tbr = streamReader.ReadToEnd();

                streamReader.Close();
            }
            else if (format[DOTNETTYPEKEY] == "System.IO.MemoryStream")
            {
                // The whole file is read into memory, and the stream wraps that array.
                byte[] bytes = System.IO.File.ReadAllBytes(datapath);

                MemoryStream tempMemoryStream = new MemoryStream(bytes);

                BinaryReader br = new BinaryReader(tempMemoryStream);


                for(int i=0; i<bytes.Length; i++) {
				    br.ReadByte();
			    }


                Console.WriteLine("MemoryStream Size: " + tempMemoryStream.Length);
                tbr = tempMemoryStream;

            }
            else if (format[DOTNETTYPEKEY] == "System.Windows.Interop.InteropBitmap")
            {
                BitmapImage tempMemoryImage = new BitmapImage();
                tempMemoryImage.BeginInit();
                // OnLoad reads the whole file at EndInit and does not keep it open, so the clipping
                // can still be deleted.
                tempMemoryImage.CacheOption = BitmapCacheOption.OnLoad;
                tempMemoryImage.UriSource = new Uri(datapath, UriKind.RelativeOrAbsolute);
                tempMemoryImage.EndInit();

                tbr = tempMemoryImage;
            }

            return tbr;

        }

        /// <summary>
        /// Adds one format to _clipboardObject, so createIDataObject must run first. A read failure
        /// is logged and treated as no data, which falls through to the "Cannot restore" message,
        /// as does an unknown type name.
        /// </summary>
        public void restoreFormat(Dictionary<String, String> format) {

             Object data = null;

             try
             {
                 data = readDataForFormat(format);
             }
             catch (Exception eee)
             {
                 Console.WriteLine(eee.StackTrace);

                 data = null;
             }

            if ((data != null) && format[DOTNETTYPEKEY] == "System.String")
            {
                Console.WriteLine("Restoring '" + format[FORMATKEY] + "'");
                // The format name stored in the XML is reused unchanged as the data object's
                // format key.
                _clipboardObject.SetData(format[FORMATKEY], data);
            }
            else if ((data != null) && format[DOTNETTYPEKEY] == "System.IO.MemoryStream")
            {
                Console.WriteLine("Restoring MemoryStream '" + format[FORMATKEY] + "'");
                _clipboardObject.SetData(format[FORMATKEY], data);
            }
            else if ((data != null) && format[DOTNETTYPEKEY] == "System.Windows.Interop.InteropBitmap")
            {
                Console.WriteLine("Restoring InteropBitmap '" + format[FORMATKEY] + "'");

                // ignore Format
                Clipboard.SetImage((BitmapSource)data);
            }



            else 
            {
                Console.WriteLine("Cannot restore '" + format[FORMATKEY] + "' (" + format[DOTNETTYPEKEY] + ")");
            }

        }

        /// <summary>
        /// A new object each time, so formats from an earlier restore never carry over.
        /// </summary>
        public void createIDataObject() {
            _clipboardObject = new System.Windows.DataObject();
        }

        public void restorePlainTextClipping(object sender, RoutedEventArgs e){
            restorePlainTextClipping();
        }

        /// <summary>
        /// Only the preview XML decides whether a clipping is on disk; data files are not checked.
        /// </summary>
        public bool existsOnDisk() {

            if (File.Exists(locationOfPreviewXML()))
            {
                Console.WriteLine(locationOfPreviewXML()+ " EXISTS!");
                return true;
            }
            else {
                return false;
            }
        }

        /// <summary>
        /// Returns an empty string on any failure, so callers cannot tell a read error from an
        /// empty file.
        /// </summary>
        public String getTextFormat(Dictionary<String, String> format) {
            try
            {
                String datapath = locationOfFormatData(format[DATAFILENAMEKEY]);
                StreamReader streamReader = new StreamReader(datapath);
                String fileWasRead = streamReader.ReadToEnd();

                streamReader.Close();

                return fileWasRead;
            }
            catch (Exception eee)
            {
                Console.WriteLine(eee.ToString());
                return "";
            }
        }

        /// <summary>
        /// A non-empty title wins. Otherwise images show their size, e.g. "Image (800 x 600)", and
        /// any other clipping is cast to the textual type. A 50-character preview becomes its first
        /// 40 characters plus "...", while previews of 40 or fewer characters are returned whole.
        /// </summary>
        public String titleForQuickRestoreMenu() {
            if ((clippingViewItem().title() !=  null) && (clippingViewItem().title() != ""))
                return clippingViewItem().title();



            if (clippingViewItem().clippingTypeString() == "IMAGE")
            {
                return "Image ("+  ((Stuf2ClippingViewItem_Image)clippingViewItem()).imageWidth()  +" x " +  ((Stuf2ClippingViewItem_Image)clippingViewItem()).imageHeight() + ")";

            }
            else
            {
                if (((Stuf2ClippingViewItem_Textual)clippingViewItem()).storedPreviewText().Length > 40)
                    return ((Stuf2ClippingViewItem_Textual)clippingViewItem()).storedPreviewText().Substring(0, 40) + "...";
                else
                    return ((Stuf2ClippingViewItem_Textual)clippingViewItem()).storedPreviewText();
            }


        }


        public String ownerIdentityKey() {
            return _ownerIdentityKey;
        }


        /// <summary>
        /// Rewrites the whole preview XML from the view item's current state and the cached format
        /// list.
        /// </summary>
        public void serializeToPreviewXML() {

            // This must come before the writer is created, because XmlTextWriter truncates the
            // preview file; a first-time parse after that point would find no formats.
            List<Dictionary<String, String>> formats = storedAvailableFormats();

            _xmlWriter = new XmlTextWriter(locationOfPreviewXML(), null);
            _xmlWriter.WriteStartDocument();

            _xmlWriter.WriteStartElement("Stuf2ClippingPreview");
            _xmlWriter.WriteAttributeString("_id", clippingViewItem().id());
            // "o" is the round-trip ISO 8601 format, which keeps the date's kind or offset.
            _xmlWriter.WriteAttributeString("_creationDateTime", clippingViewItem().creationDate().ToString("o"));

            if (_createdOnPlatform != null)
                _xmlWriter.WriteAttributeString("_createdOnPlatform", createdOnPlatform());

            if (_ownerIdentityKey != null)
                _xmlWriter.WriteAttributeString("_ownerIdentityKey", ownerIdentityKey());

            // A null title is left out, while an empty title is written as an empty attribute.
            if (clippingViewItem().title() !=  null)
                _xmlWriter.WriteAttributeString("title", clippingViewItem().title());

            _xmlWriter.WriteAttributeString("clippingtype", clippingViewItem().clippingTypeString());


            // Only TEXT and IMAGE get a content element; any other type writes only the root
            // attributes and the format list.
            if (clippingViewItem().clippingTypeString() == "TEXT")
            {
                _xmlWriter.WriteStartElement("Stuf2TextPreview");
                _xmlWriter.WriteValue(((Stuf2ClippingViewItem_Textual)clippingViewItem()).storedPreviewText());
                _xmlWriter.WriteEndElement();
            }

            if (clippingViewItem().clippingTypeString() == "IMAGE")
            {
                _xmlWriter.WriteStartElement("Stuf2ImageInformation");
                _xmlWriter.WriteAttributeString("pixelwidth", ((Stuf2ClippingViewItem_Image)clippingViewItem()).imageWidth().ToString());
                _xmlWriter.WriteAttributeString("pixelheight", ((Stuf2ClippingViewItem_Image)clippingViewItem()).imageHeight().ToString());
                _xmlWriter.WriteEndElement();
            }

            

            _xmlWriter.WriteStartElement("Stuf2ClippingFormats");

            // Each format becomes one element; an exception while writing one is logged and the
            // loop moves on.
            for (int i = 0; i < formats.Count; i++)
            {

                Dictionary<String, String> format = formats[i];

                Console.WriteLine("Serialize Effort: " + format);

                try
                {
                    Console.WriteLine("Serialize Back to file: " + format);

                    _xmlWriter.WriteStartElement("Stuf2ClippingFormat");
                    _xmlWriter.WriteAttributeString(FORMATKEY, format[FORMATKEY]);
                    _xmlWriter.WriteAttributeString(DOTNETTYPEKEY, format[DOTNETTYPEKEY]);
                    _xmlWriter.WriteAttributeString(DATAFILENAMEKEY, format[DATAFILENAMEKEY]);
                    _xmlWriter.WriteEndElement();
                }
                catch (Exception eee) {
                    Console.WriteLine("PREVIEW SERIALIZER GOT EXCEPTION ON FORMAT '" + format + "', IGNORING.");
                }



            }

            // Closes Stuf2ClippingFormats; the next end element closes the root.
            _xmlWriter.WriteEndElement();


            _xmlWriter.WriteEndElement();
            _xmlWriter.WriteEndDocument();

            // Close flushes and releases the file; without it the XML can stay incomplete and the
            // file held open.
            _xmlWriter.Close();


        }

        /// <summary>
        /// Replaces the clipping's content with plain text. The Text format's data file is
        /// overwritten, every other listed format's data file is deleted, the preview text is
        /// regenerated, and the preview XML is rewritten. If no Text format is listed, the text is
        /// written nowhere and all formats are removed.
        /// </summary>
        public void setPlainText(String text) {

            List<Dictionary<String, String>> availFormats = availableFormats();

            foreach (Dictionary<String, String> format in availFormats) {

                if (format[FORMATKEY] == "Text")
                {
                    Console.WriteLine("Write down text to" + format[DATAFILENAMEKEY]);
                    StufCommon.writeStringToPath(text, locationOfFormatData(format[DATAFILENAMEKEY]));
                }
                else {

                    Console.WriteLine("Erase file " + format[DATAFILENAMEKEY]);

                    File.Delete(locationOfFormatData(format[DATAFILENAMEKEY]));

                }

            }

            // The cached list is the one read above; only the "Text" format is left in it.
            availFormats.RemoveAll(format => format[FORMATKEY] != "Text");

            ((Stuf2ClippingViewItem_Textual)clippingViewItem()).setStoredPreviewText(Stuf2ClippingPreviewSerializer.getPreviewText(text));

            // Rewrites the XML from the cached list, which now names only the kept format.
            serializeToPreviewXML();
            


            // Refreshes the view item after its files and preview text have changed.
            clippingViewItem().update();
        
        
        }

        /// <summary>
        /// Returns the first Text format's content. Gives null when no Text format is listed, and
        /// an empty string when its file cannot be read.
        /// </summary>
        public String getPlainText() {
            List<Dictionary<String, String>> availFormats = availableFormats();

            foreach (Dictionary<String,String> format in availFormats)
            {
                if (format[FORMATKEY] == "Text")
                {
                    return getTextFormat(format);
                }
              
            }
            return null;
        }

        /// <summary>
        /// Puts only the Text format on the clipboard. The data object is set even when no Text
        /// format exists and it holds nothing.
        /// </summary>
        public void restorePlainTextClipping() {

            // Clipboard events are ignored while this code writes the clipboard; the finally block
            // turns them back on.
            mainWindow().setIgnoreClipboardEvents(true);

            try
            {
                createIDataObject();

                List<Dictionary<String, String>> availFormats = availableFormats();

                foreach (Dictionary<String, String> format in availFormats)
                {
                    if (format[FORMATKEY] == "Text")
                        restoreFormat(format);
                }


                System.Windows.Clipboard.SetDataObject(_clipboardObject);
            }
            finally
            {
                // Reset even when the clipboard is held by another application and SetDataObject
                // throws, so later changes are still recorded.
                mainWindow().setIgnoreClipboardEvents(false);
            }
            // Reported after the finally block, so an exception from SetDataObject skips this
            // message.
            mainWindow().reportStatus("Restored plain text clipping.");
        }

        public void animateForRestore() {
        }

        /// <summary>
        /// Images always get a full restore. For other clippings, Shift flips the
        /// DefaultToRestoringPlainText setting: with it off, Shift gives plain text, and with it
        /// on, Shift gives the full clipping. Modifiers must equal Shift exactly, so Ctrl+Shift
        /// gives the default.
        /// </summary>
        public void restoreClippingBasedOnDefaults() {

            if (clippingViewItem().clippingTypeString() == "IMAGE")
            {
                restoreClipping();
                return;
            }


            if (Stuf.Properties.Settings.Default.DefaultToRestoringPlainText == false)
            {
                if (System.Windows.Input.Keyboard.Modifiers == ModifierKeys.Shift)
                {
                    restorePlainTextClipping();
                }
                else {
                    restoreClipping();
                }

            }
            else {
                if (ModifierKeys.Shift == System.Windows.Input.Keyboard.Modifiers)
                {
                    restoreClipping();
                }
                else
                {
                    restorePlainTextClipping();
                }


            }


            // Reached only for non-image clippings, since the image branch returns early.
            animateForRestore();
        
        }

        /// <summary>
        /// Restores every listed format into a fresh data object and sets that object on the
        /// clipboard only when at least one format went into it.
        /// </summary>
        public void restoreClipping() {

            mainWindow().setIgnoreClipboardEvents(true);

            try
            {
                createIDataObject();

                List<Dictionary<String, String>> availFormats = availableFormats();
                foreach (Dictionary<String, String> format in availFormats)
                {
                    restoreFormat(format);
                }



                // Bitmaps restored through SetImage are not counted here, since they never enter
                // the data object.
                if (_clipboardObject.GetFormats().Length > 0)
                {
                    System.Windows.Clipboard.SetDataObject(_clipboardObject);
                }
            }
            finally
            {
                // Reset even when SetDataObject throws, so later changes are still recorded.
                mainWindow().setIgnoreClipboardEvents(false);
            }

            mainWindow().reportStatus("Restored clipping.");

        
        }


        public void restoreClipping(object sender, RoutedEventArgs e)
        {

            restoreClipping();

        }

        /// <summary>
        /// Hidden, not Collapsed, so the title area keeps its layout space when there is no title.
        /// </summary>
        public void updateTitleControl() {
            if ((clippingViewItem().title() == "") || (clippingViewItem().title() == null))
            {
                clippingViewItem().titleControl().Visibility = Visibility.Hidden;
            }
            else {
                clippingViewItem().titleControl()._title.Text = clippingViewItem().title();
                clippingViewItem().titleControl().Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// ShowDialog blocks until the dialog closes; the dialog is given the view item to rename.
        /// </summary>
        public void nameClipping(object sender, RoutedEventArgs e) {

            Stuf2EditClippingNameDialog dialog = new Stuf2EditClippingNameDialog();
            dialog.setClippingViewItem(clippingViewItem());
            dialog.ShowDialog();

        }

        /// <summary>
        /// Deletes the files without touching the clipping list or pausing the monitor. A warning
        /// box appears for each file that fails, so several locked files give several boxes.
        /// </summary>
        public void deleteClippingOffDisk() {
            List<String> filesToRemove = associatedFilePaths();

            foreach (String filePath in filesToRemove)
            {
                try
                {
                    File.Delete(filePath);
                }
                catch (Exception eee)
                {
                    Console.WriteLine("Could not delete " + filePath);
                    StufCommon.simpleWarningMessageBox(mainWindow(), "Could not empty clipboard", "Could not remove all items, perhaps a file is in use in another application. Please close the file and try again.");


                }
            }
        }

        /// <summary>
        /// Stops early when the clipboard folder is unavailable. Otherwise the monitor is paused so
        /// these deletions do not return as deletion events. Every associated file is tried, even
        /// after a failure.
        /// </summary>
        public void deleteClipping(object sender, RoutedEventArgs e) {

            if (!parentClipboard().locationAvailableWithUserNotification()) {
                return;
            }


            parentClipboard().fileSystemMonitor().pause();

            List<String> filesToRemove = associatedFilePaths();
            bool deleted = true;

            foreach (String filePath in filesToRemove) {
                try
                {
                    File.Delete(filePath);
                }
                catch (Exception eee) {
                    Console.WriteLine("Could not delete " + filePath);
                    deleted = false;
                }
            }


            // A clipping with a file left on disk stays listed, so Delete can be tried again.
            if (deleted)
            {
                clippingViewItem().parentClipboard().clippingsCollection().Remove(clippingViewItem());
                parentClipboard().updateBindings();

                mainWindow().reportStatus("Deleted clipping.");
            }
            else
            {
                mainWindow().reportStatus("Could not delete all of the clipping, perhaps a file is in use in another application.");
            }

            // unPause also runs checkForChanges, which picks up previews created while events were
            // off.
            parentClipboard().fileSystemMonitor().unPause();
        }

        /// <summary>
        /// Returns the first associated file ending in .bmp, or null if there is none.
        /// </summary>
        public String pathForFullSizeImage() {
            List<String> allPaths = associatedFilePaths();

            foreach (String path in allPaths) {
                if (path.EndsWith(".bmp"))
                    return path;
            }

            return null;
        }

        /// <summary>
        /// Collects every file in the clipboard folder whose name starts with the id and an
        /// underscore, such as abc_preview.xml and the format data files. It then adds the id.png
        /// thumbnail path whether that file exists or not; File.Delete does not throw for a missing
        /// file, so the delete loops can use the list as is.
        /// </summary>
        public List<String> associatedFilePaths() {

            List<String> tbr = new List<String>();


            String[] allFilesForID = Directory.GetFiles(clippingViewItem().parentClipboard().location(), clippingViewItem().id() + "_*");
            foreach (String item in allFilesForID)
            {
                tbr.Add(item);
            }

            tbr.Add(clippingViewItem().parentClipboard().location() +"\\"+ clippingViewItem().id() + ".png");

            return tbr;

        }
    }
}
