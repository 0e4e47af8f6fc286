using System.Windows.Media.Imaging;

namespace Stuf
{
    public static class Helper
    {
        /// <summary>
        /// Asks for a file name and saves the picture there as a JPEG. Nothing happens for null,
        /// when no picture was captured yet.
        /// </summary>
        public static void SaveImageCapture(BitmapSource bitmap)
        {
            if (bitmap == null)
                return;

            var dialog = new System.Windows.Forms.SaveFileDialog();
            dialog.FileName = "Picture";
            dialog.DefaultExt = ".jpg";
            dialog.Filter = "JPEG images (.jpg)|*.jpg";
            if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                StufCommon.writeImageToPath(bitmap, new JpegBitmapEncoder(), dialog.FileName);
            }
        }
    }
}
