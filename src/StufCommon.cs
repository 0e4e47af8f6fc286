using System;
using System.IO;
using System.Windows;
using System.Windows.Media.Imaging;

namespace Stuf
{
    /// <summary>
    /// Helpers shared by the windows and clipboards: message boxes, the folders Stuf keeps its
    /// data in, IDs and image loading.
    /// </summary>
    public static class StufCommon
    {
        #region Message boxes

        public static void simpleWarningMessageBox(Window owner, String title, String text)
        {
            MessageBox.Show(owner, text, title, MessageBoxButton.OK, MessageBoxImage.Warning);
        }

        public static void simpleInformationMessageBox(Window owner, String title, String text)
        {
            MessageBox.Show(owner, text, title, MessageBoxButton.OK, MessageBoxImage.Information);
        }

        public static MessageBoxResult simpleConfirmMessageBox(Window owner, String title, String text)
        {
            return MessageBox.Show(owner, text, title, MessageBoxButton.YesNo, MessageBoxImage.Question);
        }

        #endregion

        #region Folders and files

        public static String settingsFolder()
        {
            return Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\Stuf";
        }

        /// <summary>
        /// Holds only the clipboards' XML files and their icons; initFromDisk reads every *.xml in
        /// it as a clipboard.
        /// </summary>
        public static String clipboardsFolder()
        {
            return settingsFolder() + "\\Clipboards";
        }

        /// <summary>
        /// The System Clipboard's clippings, kept outside clipboardsFolder() so that their XML files
        /// are never read as clipboards.
        /// </summary>
        public static String defaultSystemClipboardFolder()
        {
            return settingsFolder() + "\\System Clipboard";
        }

        public static void createFolderIfItDoesNotExist(String path)
        {
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
        }

        public static void writeStringToPath(String text, String path)
        {
            File.WriteAllText(path, text);
        }

        public static void writeImageToPath(BitmapSource image, BitmapEncoder encoder, String path)
        {
            encoder.Frames.Add(BitmapFrame.Create(image));
            using (FileStream stream = new FileStream(path, FileMode.Create))
            {
                encoder.Save(stream);
            }
        }

        #endregion

        /// <summary>
        /// A new ID for a clipboard or clipping: 32 hex digits, safe in file names and free of
        /// the "_" that separates an ID from the rest of a clipping's file names.
        /// </summary>
        public static String randomString()
        {
            return Guid.NewGuid().ToString("N");
        }

        /// <summary>
        /// Decodes the image at the given size and releases the file at once. Returns null when the
        /// path is empty or the file can't be read as an image.
        /// </summary>
        public static BitmapImage scaledBitmapImageFromFile(String path, int width, int height)
        {
            if (String.IsNullOrEmpty(path))
            {
                return null;
            }
            try
            {
                BitmapImage bi = new BitmapImage();
                bi.BeginInit();
                bi.CacheOption = BitmapCacheOption.OnLoad;
                bi.CreateOptions = BitmapCreateOptions.IgnoreImageCache;
                bi.DecodePixelWidth = width;
                bi.DecodePixelHeight = height;
                bi.UriSource = new Uri(path);
                bi.EndInit();
                return bi;
            }
            catch (Exception)
            {
                Console.WriteLine("Could not read image at " + path);
                return null;
            }
        }
    }
}
