/*
 * Shows one image clipping as a PNG thumbnail, a title and a pixel-size note. The title and size
 * come from the clipping's preview XML. init creates the services object that most methods call,
 * so it must run before update, setTitle, viewImage or the double-click handler. update loads the
 * thumbnail, then the title and dimensions, and then refreshes the title control and the modified
 * time. updateThumbnailIfRequired repeats update until a thumbnail has loaded. The context menu
 * holds the common items and then "View image...", which opens the full-size file in an external
 * viewer.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using System.Diagnostics;
using System.IO;

using System.Xml.Linq;

namespace Stuf
{
    /// <summary>
    /// Interaction logic for Stuf2ClippingViewItem_Image.xaml
    /// </summary>
    public partial class Stuf2ClippingViewItem_Image : UserControl, Stuf2ClippingViewItem
    {

        string _id;
        Stuf2ClipboardViewItem _clipboard;
        Stuf2ClippingViewItemServices _services;

        string _title;
        int _imageWidth;
        int _imageHeight;

        DateTime _creationDate;

        public Stuf2ClipboardViewItem parentClipboard()
        {
            return _clipboard;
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
            return "IMAGE";
        }


        /// <summary>
        /// Gets the full-size image path from the services object and logs it. It then starts
        /// rundll32 with the viewer's fullscreen entry point and that path, and does not wait for
        /// the viewer.
        /// </summary>
        public void viewImage(object sender,RoutedEventArgs e)
        {
            String loc = services().pathForFullSizeImage();
            
            Console.WriteLine("PATH! : '" + loc + "'");
            System.Diagnostics.Process p = new System.Diagnostics.Process();

            p.StartInfo.FileName = "rundll32.exe";


            p.StartInfo.Arguments = "C:\\WINDOWS\\System32\\shimgvw.dll,ImageView_Fullscreen "+loc;



            p.Start();
            // Releases only this process object; the viewer keeps running.
            p.Dispose();

        }

        /// <summary>
        /// Runs from init after the common items are added, so this entry comes last in the menu.
        /// </summary>
        public void addContextMenuItems()
        {
            MenuItem viewImageOption = new MenuItem();
            viewImageOption.Header = "View image...";
            viewImageOption.Click += viewImage;

            contextMenu().Items.Add(viewImageOption);
        }

        public ContextMenu contextMenu()
        {
            return _contextMenu;
        }

        /// <summary>
        /// Registers this item with the new services object before the common menu items are added,
        /// then appends this item's own entry.
        /// </summary>
        public void init()
        {
            _services = new Stuf2ClippingViewItemServices();
            services().setClippingViewItem(this);
            services().addCommonContextMenuItems();

            addContextMenuItems();
        }

        public Stuf2ClippingViewItemServices services()
        {
            return _services;
        }

        public Stuf2ClippingViewItem_Image()
        {
            InitializeComponent();
        }

        public void setParentClipboard(Stuf2ClipboardViewItem cvi)
        {
            _clipboard = cvi;
        }

        public string id()
        {
            return _id;
        }
        public void setID(string id)
        {
            _id = id;
        }

        /// <summary>
        /// Joins the clipboard folder, a backslash, the id and ".png". A folder of C:\clips and an
        /// id of 42 give C:\clips\42.png. Throws if no parent clipboard has been set.
        /// </summary>
        public string locationOfThumbnailPreview()
        {
            return _clipboard.location() + @"\" + _id + ".png";
        }
        public int imageWidth()
        {
            return _imageWidth;
        }
        public int imageHeight()
        {
            return _imageHeight;
        }

        /// <summary>
        /// Stores the title only. setTitle also writes it back to the preview XML, so update uses
        /// this method and reading the file never rewrites it.
        /// </summary>
        public void setTitleText(string title)
        {
            _title = title;
        }

        /// <summary>
        /// Reads pixelwidth and pixelheight from the first Stuf2ImageInformation child. Values of
        /// 640 and 480 give "640 x 480 pixels". Without that element, the stored sizes stay as they
        /// were and only the note changes. A bad or missing attribute, or a failed load, throws to
        /// the caller.
        /// </summary>
        public void updateImageDimensions()
        {
            string previewFile = services().locationOfPreviewXML();
            XElement xml = XElement.Load(previewFile);

            if (xml.Elements("Stuf2ImageInformation").Count() > 0)
            {
                _imageWidth = Convert.ToInt32(xml.Elements("Stuf2ImageInformation").First().Attribute("pixelwidth").Value);
                _imageHeight = Convert.ToInt32(xml.Elements("Stuf2ImageInformation").First().Attribute("pixelheight").Value);
                _note.Text = "" + _imageWidth + " x " + _imageHeight + " pixels";
            }
            else
            {
                _note.Text = "No preview.";
            }

            
        }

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
        /// Starts true, so the first updateThumbnailIfRequired call always runs update. It stays
        /// true while the PNG file is missing.
        /// </summary>
        bool _unableToLoadThumbnail = true;
        /// <summary>
        /// Returns true whenever it ran update, even if the thumbnail still could not be found.
        /// </summary>
        public bool updateThumbnailIfRequired()
        {
            if (_unableToLoadThumbnail)
            {
                update();
                return true;
            }
            return false;
        }

        public Image thumbnail()
        {
            return _thumbnail;
        }

        public void update()
        {
            string previewFile = services().locationOfPreviewXML();

            if (File.Exists(locationOfThumbnailPreview()))
            {
                BitmapImage bmpImg = new BitmapImage();
                bmpImg.BeginInit();
                // OnLoad reads the whole file during EndInit, so the PNG is not held open
                // afterward.
                bmpImg.CacheOption = BitmapCacheOption.OnLoad;
                bmpImg.UriSource = new Uri(locationOfThumbnailPreview());
                bmpImg.EndInit();

                _thumbnail.Source = bmpImg;

                _unableToLoadThumbnail = false;
            }
            else
            {
                // Keeps the previously shown image, if any, and marks the thumbnail to be retried.
                _unableToLoadThumbnail = true;
            }


            // A failure here is only logged, and the dimensions, which load the same file, keep
            // their earlier values.
            try
            {
                XElement xml = XElement.Load(previewFile);

                if (xml.Attribute("title") != null)
                {
                    setTitleText(xml.Attribute("title").Value);
                }
            
                updateImageDimensions();
            }
            catch (Exception)
            {
                Console.WriteLine("Could not update image " + id());
            }
            
            // Runs even if the XML step failed, using whatever title is stored.
            services().updateTitleControl();

            services().setDateTimeModified(File.GetLastWriteTime(previewFile));
        }

        private void doubleClick(object sender, MouseButtonEventArgs e)
        {
            services().restoreClipping();
        }



    }
}
