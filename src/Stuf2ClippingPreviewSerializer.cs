/*
 * Writes the XML file that describes a new clipping, under a path built from the ID and folder
 * given at construction. serialize writes one root element with the ID, the creation time, the
 * owner's identity key and the platform, then either the image size or a shortened text, then one
 * entry per recorded format. It needs Application.Current to be an App.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Xml;

namespace Stuf
{
    /// <summary>
    /// Writes a new clipping's "&lt;id&gt;_preview.xml", in the shape that
    /// Stuf2ClippingViewItemServices.serializeToPreviewXML rewrites and loadClippingFromPath reads.
    /// </summary>
    public class Stuf2ClippingPreviewSerializer
    {
        private String _id;
        private String _parentPath;

        public Stuf2ClippingPreviewSerializer(String id, String parentPath)
        {
            _id = id;
            _parentPath = parentPath;
        }

        public String pathOnDisk()
        {
            // For a parent "C:\Clips" and ID "ab12", this gives "C:\Clips\ab12_preview.xml".
            return _parentPath + "\\" + _id + "_preview.xml";
        }

        /// <summary>
        /// The start of the text, short enough for a list entry, and never cut inside a
        /// surrogate pair, which the preview XML could not hold.
        /// </summary>
        public static String getPreviewText(String text)
        {
            if (text.Length <= 200)
                return text;
            // For a 300-character text, 200 characters are kept. If character 199 is a high
            // surrogate, 199 are kept instead, so the whole pair at 199–200 is dropped rather than
            // split.
            return text.Substring(0, Char.IsHighSurrogate(text[199]) ? 199 : 200);
        }

        /// <summary>
        /// An image clipping (pixelWidth above 0) gets its pixel size, any other a text preview.
        /// </summary>
        public void serialize(String previewText, int pixelWidth, int pixelHeight, List<Dictionary<String, String>> formats)
        {
            // Creates the file, or overwrites one already at this path.
            XmlTextWriter xml = new XmlTextWriter(pathOnDisk(), null);
            xml.WriteStartDocument();

            xml.WriteStartElement("Stuf2ClippingPreview");
            xml.WriteAttributeString("_id", _id);
            // The round-trip "o" format keeps the local time's offset, so the time can be parsed
            // back exactly.
            xml.WriteAttributeString("_creationDateTime", DateTime.Now.ToString("o"));
            xml.WriteAttributeString("_ownerIdentityKey", ((App)Application.Current).selfIdentity().identityKey());
            xml.WriteAttributeString("_createdOnPlatform", "Windows");

            // A width of 0 or below takes the text branch, so previewText must not be null there,
            // because getPreviewText reads its Length.
            if (pixelWidth > 0)
            {
                xml.WriteAttributeString("clippingtype", "IMAGE");
                xml.WriteStartElement("Stuf2ImageInformation");
                xml.WriteAttributeString("pixelwidth", pixelWidth.ToString());
                xml.WriteAttributeString("pixelheight", pixelHeight.ToString());
                xml.WriteEndElement();
            }
            else
            {
                xml.WriteAttributeString("clippingtype", "TEXT");
                xml.WriteStartElement("Stuf2TextPreview");
                xml.WriteValue(getPreviewText(previewText));
                xml.WriteEndElement();
            }

            xml.WriteStartElement("Stuf2ClippingFormats");
            foreach (Dictionary<String, String> format in formats)
            {
                xml.WriteStartElement("Stuf2ClippingFormat");
                // Each dictionary must hold all three keys, or the indexer throws and the file is
                // left half written.
                xml.WriteAttributeString(Stuf2ClippingViewItemServices.FORMATKEY, format[Stuf2ClippingViewItemServices.FORMATKEY]);
                xml.WriteAttributeString(Stuf2ClippingViewItemServices.DOTNETTYPEKEY, format[Stuf2ClippingViewItemServices.DOTNETTYPEKEY]);
                xml.WriteAttributeString(Stuf2ClippingViewItemServices.DATAFILENAMEKEY, format[Stuf2ClippingViewItemServices.DATAFILENAMEKEY]);
                xml.WriteEndElement();
            }
            xml.WriteEndElement();

            xml.WriteEndElement();
            xml.WriteEndDocument();
            xml.Close();
        }
    }
}
