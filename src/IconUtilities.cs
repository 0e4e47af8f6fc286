/*
 * Turns a GDI+ icon into a WPF ImageSource by way of a Bitmap and its GDI handle, freeing both
 * once WPF has built its own bitmap.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Interop;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Stuf {
internal static class IconUtilities
{
    [DllImport("gdi32.dll", SetLastError = true)]
    private static extern bool DeleteObject(IntPtr hObject);

    public static ImageSource ToImageSource(this System.Drawing.Icon icon)
    {
        System.Drawing.Bitmap bitmap = icon.ToBitmap();
        // GetHbitmap returns a new GDI handle that the caller owns, and DeleteObject below frees
        // it.
        IntPtr hBitmap = bitmap.GetHbitmap();
        ImageSource wpfBitmap = Imaging.CreateBitmapSourceFromHBitmap(hBitmap, IntPtr.Zero, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
        bitmap.Dispose();
        if (!DeleteObject(hBitmap))
        {
            Console.WriteLine("Could not convert to Icon...");
        }
        return wpfBitmap;
    }
}
}
