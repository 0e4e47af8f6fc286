/*
 * A dialog for creating a new clipboard or editing an existing one, covering its name, folder
 * location and PNG icon. The caller sets the clipboard and main window first. For an edit, the
 * caller then calls setEditingExisting(true), which fills the fields from that clipboard. OK
 * validates the fields, copies them into the clipboard and adds a new clipboard to the main
 * window's collection. It writes the chosen icon as a 64x64 PNG when needed, then commits,
 * refreshes and resorts. _iconPath carries the selected icon file from the picker, or from the
 * existing clipboard, to the OK handler.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using System.IO;



namespace Stuf
{
    /// <summary>
    /// Interaction logic for Stuf2EditClipboardWindow.xaml
    /// </summary>
    public partial class Stuf2EditClipboardWindow : System.Windows.Window
    {
        public Stuf2ClipboardViewItem _clipboard;
        public MainWindow _mainWindow;
        public Boolean _editingExisting;
        /// <summary>
        /// Path of the icon file currently chosen; it is empty when none is chosen or the existing
        /// icon failed to load.
        /// </summary>
        private String _iconPath = "";

        public Stuf2EditClipboardWindow()
        {
            InitializeComponent();
            _editingExisting = false;
        }

        /// <summary>
        /// _iconPath starts equal to the clipboard's own icon path, so OK can later tell whether a
        /// different icon was picked.
        /// </summary>
        public void fillInFieldsFromClipboard()
        {
            if (clipboard() != null)
            {
                _location.Text = clipboard().location();
                _prettyName.Text = clipboard().prettyName();
                try
                {
                    _iconPreview.Source = StufCommon.scaledBitmapImageFromFile(clipboard().pathOnDiskToIcon(), 64, 64);
                    _iconPath = clipboard().pathOnDiskToIcon();
                }
                catch (Exception e)
                {
                    // An unreadable or missing icon only clears the preview and the path; the name
                    // and location stay filled.
                    Console.WriteLine("Could not get icon preview, no biggie.");
                    _iconPreview.Source = null;
                    _iconPath = "";
                }
                
            }
            else
            {
                Console.WriteLine("Trying to fillInFieldsFromClipboard, but clipboard is null");
            }

        }

        /// <summary>
        /// Passing true reads from the clipboard at once, so setClipboard must be called before
        /// this, or only a console message results.
        /// </summary>
        public void setEditingExisting(Boolean b)
        {
            _editingExisting = b;
            if (_editingExisting)
            {
                fillInFieldsFromClipboard();
            }
        }

        public void setClipboard(Stuf2ClipboardViewItem cvi)
        {
            _clipboard = cvi;
        }

        public Stuf2ClipboardViewItem clipboard()
        {
            return _clipboard;
        }

        public MainWindow mainWindow()
        {
            return _mainWindow;
        }

        public void setMainWindow(MainWindow mainwin)
        {
            _mainWindow = mainwin;
        }

        private void _cancelButton_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void _okButton_Click(object sender, RoutedEventArgs e)
        {
            if (_prettyName.Text == "")
            {
                StufCommon.simpleWarningMessageBox(this, "Please name your clipboard", "Please give your clipboard a name, something like 'My code clippings' or 'Company email snippets'.");
                return;
            }
            if (_location.Text == "")
            {
                StufCommon.simpleWarningMessageBox(this, "Please choose a location", "Please choose a location for your clipboard, this should be a folder on your hard disk, or network volume.");
                return;
            }

            clipboard().setPrettyName(_prettyName.Text);
            clipboard().setLocation(_location.Text);

            // Only a new clipboard is added, so an edit never puts a second entry for the same
            // clipboard in the collection.
            if (!_editingExisting)
            {
                
                mainWindow().clipboardsCollection().Add(clipboard());
            }

            // True for every new clipboard, and for an edit only when the selected icon path
            // differs from the clipboard's current icon file.
            if((!_editingExisting) || (_editingExisting && (_iconPath != clipboard().pathOnDiskToIcon())))
            {
                Console.WriteLine("Now we need to save down a new icon file");
                BitmapImage bmp = StufCommon.scaledBitmapImageFromFile(_iconPath, 64, 64);
                if (bmp != null)
                {
                    // FileMode.Create overwrites any existing file at the clipboard's icon path;
                    // the stream is closed once the interlaced PNG is saved.
                    FileStream stream = new FileStream(clipboard().pathOnDiskToIcon(), FileMode.Create);
                    PngBitmapEncoder encoder = new PngBitmapEncoder();
                    encoder.Interlace = PngInterlaceOption.On;
                    encoder.Frames.Add(BitmapFrame.Create(bmp));
                    encoder.Save(stream);
                    stream.Close();
                    Console.WriteLine("Written down icon to the best of our ability.");
                }
                else
                {
                    Console.WriteLine("Could not seem to create the icon... This might be serious.");
                }
            }
            else
            {
                Console.WriteLine("We do not need to write down a new icon file.");
            }
            clipboard().commitToDisk();
            clipboard().updateBindings();
            clipboard().updateIcon();
            clipboard().reConfigure();
            if (!_editingExisting)
            {
                // Only a new clipboard still needs its clippings read from the chosen folder; an
                // edited one already has them.
                clipboard().loadClippings();
                // Start watching the new clipboard's folder, as initFromXMLFile does once the
                // clippings are loaded.
                clipboard().fileSystemMonitor();
            }

            // Runs for both new and edited clipboards, after the name and location have been
            // changed.
            clipboard().clipboardsCollection().sortClipboards();

            if (!_editingExisting)
            {
                // The new clipboard becomes current only after it has been saved, loaded and
                // sorted into the collection.
                mainWindow().setCurrentClipboard(clipboard());
            }
            this.Close();
        }

        private void _findButton_Click(object sender, RoutedEventArgs e)
        {
            var dialog = new System.Windows.Forms.FolderBrowserDialog();
            System.Windows.Forms.DialogResult result = dialog.ShowDialog();
            if (result == System.Windows.Forms.DialogResult.OK)
            {
                _location.Text = dialog.SelectedPath;
                // A folder already used by a clipboard only triggers a warning; the location stays
                // in the field. When editing, re-picking the clipboard's own folder warns too.
                if (mainWindow().clipboardsCollection().clipboardWithLocation(_location.Text) != null)
                {
                    Stuf2ClipboardViewItem cvi = mainWindow().clipboardsCollection().clipboardWithLocation(_location.Text);
                    StufCommon.simpleWarningMessageBox(this, "Location already in use", 
                        "Please note that you already have a clipboard with this location on disk (" + cvi.PrettyName + ").");
                }
            }
        }

        private void _findIconButton_Click(object sender, RoutedEventArgs e)
        {
            var dialog = new System.Windows.Forms.OpenFileDialog();
            dialog.Multiselect = false;
            dialog.Filter = "PNG files (.png)|*.png";
            System.Windows.Forms.DialogResult result = dialog.ShowDialog();
            if (result == System.Windows.Forms.DialogResult.OK)
            {
                // The file is only previewed here; it is copied to the clipboard's icon path when
                // OK is pressed.
                _iconPath = dialog.FileName;
                Console.WriteLine();
                _iconPreview.Source = StufCommon.scaledBitmapImageFromFile(_iconPath, 64, 64);
            }
        }
    }
}
