using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Stuf
{
    /// <summary>
    /// Records the clipboard's contents as a new clipping in a clipboard folder: one data file per
    /// format ("&lt;id&gt;_&lt;n&gt;.txt", ".dat" or ".bmp"), "&lt;id&gt;.png" for an image's
    /// thumbnail, and last "&lt;id&gt;_preview.xml", so that a watcher of a shared folder never
    /// finds a preview without its files.
    /// </summary>
    public class Stuf2ClippingSerializer
    {
        private IDataObject _dataObject;
        private BitmapSource _image;
        private String _id;
        private String _parentPath;
        private Stuf2ClippingPreviewSerializer _previewSerializer;

        public void setDataObject(IDataObject dataObject)
        {
            _dataObject = dataObject;
        }

        public void setImage(BitmapSource image)
        {
            _image = image;
        }

        public void inventID()
        {
            _id = StufCommon.randomString();
        }

        public void setParentPath(String path)
        {
            _parentPath = path;
        }

        public Stuf2ClippingPreviewSerializer previewSerializer()
        {
            return _previewSerializer;
        }

        /// <summary>
        /// Writes a data file for each format whose data is a string, a MemoryStream or an
        /// InteropBitmap; a format of another type, or one that throws when read, is left out.
        /// </summary>
        public void serialize()
        {
            List<Dictionary<String, String>> formats = new List<Dictionary<String, String>>();
            String previewText = "";

            foreach (String format in _dataObject.GetFormats())
            {
                try
                {
                    Object data = _dataObject.GetData(format);
                    String filename = _id + "_" + formats.Count;

                    if (data is String)
                    {
                        filename += ".txt";
                        StufCommon.writeStringToPath((String)data, _parentPath + "\\" + filename);
                        if (format == DataFormats.Text)
                            previewText = (String)data;
                    }
                    else if (data is MemoryStream)
                    {
                        filename += ".dat";
                        File.WriteAllBytes(_parentPath + "\\" + filename, ((MemoryStream)data).ToArray());
                    }
                    else if (data is System.Windows.Interop.InteropBitmap)
                    {
                        filename += ".bmp";
                        StufCommon.writeImageToPath((BitmapSource)data, new BmpBitmapEncoder(), _parentPath + "\\" + filename);
                    }
                    else
                    {
                        continue;
                    }

                    Dictionary<String, String> recorded = new Dictionary<String, String>();
                    recorded[Stuf2ClippingViewItemServices.FORMATKEY] = format;
                    recorded[Stuf2ClippingViewItemServices.DOTNETTYPEKEY] = data.GetType().FullName;
                    recorded[Stuf2ClippingViewItemServices.DATAFILENAMEKEY] = filename;
                    formats.Add(recorded);
                }
                catch (Exception eee)
                {
                    Console.WriteLine("Could not record format '" + format + "': " + eee.Message);
                }
            }

            int pixelWidth = 0;
            int pixelHeight = 0;
            if (_image != null)
            {
                pixelWidth = _image.PixelWidth;
                pixelHeight = _image.PixelHeight;
                double scale = Math.Min(1.0, 128.0 / Math.Max(pixelWidth, pixelHeight));
                StufCommon.writeImageToPath(new TransformedBitmap(_image, new ScaleTransform(scale, scale)), new PngBitmapEncoder(), _parentPath + "\\" + _id + ".png");
            }

            _previewSerializer = new Stuf2ClippingPreviewSerializer(_id, _parentPath);
            _previewSerializer.serialize(previewText, pixelWidth, pixelHeight, formats);
        }
    }
}
