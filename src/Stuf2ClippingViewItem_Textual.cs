/*
 * A text clipping's list control. It keeps the ID, parent clipboard, creation date, title and
 * preview text, and hands disk and clipboard work to services created in init. update reloads the
 * title and preview text from the preview XML that services locate, refreshes the title control,
 * and records the file's write time. update sets the title through setTitleText, so reading the
 * file never writes it back.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.IO;

using System.Xml.Linq;

namespace Stuf
{
    /// <summary>
    /// Interaction logic for Stuf2ClippingViewItem_Textual.xaml
    /// </summary>
    public partial class Stuf2ClippingViewItem_Textual : UserControl, Stuf2ClippingViewItem
    {
        string _id;
        Stuf2ClipboardViewItem _clipboard;
        Stuf2ClippingViewItemServices _services;

        string _title;
        /// <summary>
        /// Starts empty, so storedPreviewText returns "" rather than null before the first update.
        /// </summary>
        string _storedPreviewText = "";

        /// <summary>
        /// Holds default(DateTime) until setCreationDate is called.
        /// </summary>
        DateTime _creationDate;

        public Stuf2ClippingViewItem_Textual()
        {
            InitializeComponent();
        }

        public Stuf2ClipboardViewItem parentClipboard()
        {
            return _clipboard;
        }

        public void setParentClipboard(Stuf2ClipboardViewItem cvi)
        {
            _clipboard = cvi;
        }

        public void setCreationDate(DateTime cd)
        {
            _creationDate = cd;
        }
        public DateTime creationDate()
        {
            return _creationDate;
        }
        public string clippingTypeString()
        {
            // Matches the "TEXT" clippingtype that Stuf2ClippingPreviewSerializer writes for
            // non-image clippings.
            return "TEXT";
        }

        public string id()
        {
            return _id;
        }
        public void setID(string id)
        {
            _id = id;
        }

        public string storedPreviewText()
        {
            return _storedPreviewText;
        }
        public void setStoredPreviewText(string text)
        {
            _storedPreviewText = text;
            // Sets the stored copy and the displayed text together, so the two never differ.
            _previewText.Text = text;
        }

        public void addContextMenuItems()
        {
            MenuItem restorePlainTextOption = new MenuItem();
            restorePlainTextOption.Header = "Restore as plain text";
            // The handler is taken from services(), so this method works only after init has
            // created them.
            restorePlainTextOption.Click += services().restorePlainTextClipping;

            contextMenu().Items.Add(restorePlainTextOption);
        }

        public ContextMenu contextMenu()
        {
            return _contextMenu;
        }

        /// <summary>
        /// Must run before anything calls services(), which returns null until then.
        /// </summary>
        public void init()
        {
            // The services must exist before the next calls, because each of them goes through
            // services().
            _services = new Stuf2ClippingViewItemServices();
            services().setClippingViewItem(this);
            // The common items are added first, so "Restore as plain text" comes after them in the
            // menu.
            services().addCommonContextMenuItems();

            addContextMenuItems();
        }

        public Stuf2ClippingViewItemServices services()
        {
            return _services;
        }

        public void setTitleText(string title)
        {
            _title = title;
        }

        /// <summary>
        /// Unlike setTitleText, this writes the title back to the preview XML.
        /// </summary>
        public void setTitle(string title)
        {
            _title = title;
            services().serializeToPreviewXML();
        }
        public string title()
        {
            return _title;
        }

        public Stuf2ClippingTitleControl titleControl()
        {
            return _titleControl;
        }

        /// <summary>
        /// Text clippings have no thumbnail.
        /// </summary>
        public bool updateThumbnailIfRequired()
        {
            return false;
        }

        public void update()
        {
            string previewFile = services().locationOfPreviewXML();

            try
            {
                // If the file is missing or malformed, the catch below leaves the title and
                // preview text at their previous values.
                XElement xml = XElement.Load(previewFile);

                // Without a title attribute, the current title is kept rather than cleared.
                if (xml.Attribute("title") != null)
                {
                    setTitleText(xml.Attribute("title").Value);
                }
                if (xml.Element("Stuf2TextPreview") != null)
                {
                    setStoredPreviewText(xml.Element("Stuf2TextPreview").Value);
                }
            }
            catch (Exception)
            {
                Console.WriteLine("Could not update text " + id());
            }

            // Runs even when loading failed, so the control shows whatever title is currently
            // held.
            services().updateTitleControl();

            // Without this, checkForChanges would find the clipping changed after every update.
            services().setDateTimeModified(File.GetLastWriteTime(previewFile));
        }

        private void doubleClick(object sender, MouseButtonEventArgs e)
        {
            services().restoreClippingBasedOnDefaults();
        }
    }
}
