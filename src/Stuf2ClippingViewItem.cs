using System;
using System.Windows.Controls;

namespace Stuf
{
    /// <summary>
    /// A clipping as listed in a clipboard: one control per clipping type (TEXT, IMAGE), with the
    /// disk and clipboard work in its services().
    /// </summary>
    public interface Stuf2ClippingViewItem
    {
        string id();
        void setID(string id);
        Stuf2ClipboardViewItem parentClipboard();
        void setParentClipboard(Stuf2ClipboardViewItem cvi);
        DateTime creationDate();
        void setCreationDate(DateTime cd);
        string clippingTypeString();
        ContextMenu contextMenu();
        void init();
        Stuf2ClippingViewItemServices services();
        string title();
        void setTitle(string title);
        void setTitleText(string title);
        Stuf2ClippingTitleControl titleControl();
        void update();
        bool updateThumbnailIfRequired();
    }
}
