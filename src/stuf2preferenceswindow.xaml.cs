/*
 * Edits the application settings. init copies each stored setting into its control, and Save
 * writes every control back and persists it. Cancel closes without writing anything. The opacity
 * slider applies its value to the main window as it moves, so Cancel must put the saved opacity
 * back. The webcam button opens a separate capture window.
 */
using System.Windows;
using System.Windows.Controls;

namespace Stuf
{
	/// <summary>
	/// Interaction logic for Stuf2PreferencesWindow.xaml
	/// </summary>
	public partial class Stuf2PreferencesWindow : Window
	{
		public void init()
		{
			_captureIntoCurrentClipboard.IsChecked = Properties.Settings.Default.CaptureIntoCurrentClipboard;
			_startUpInIncognito.IsChecked = Properties.Settings.Default.DefaultToIncognito;
			_notifyIfOtherUserAddsClipping.IsChecked = Properties.Settings.Default.NotifyMeIfOtherUserAddsClipping;
			_defaultToPlainText.IsChecked = Properties.Settings.Default.DefaultToRestoringPlainText;
			_notifyIfOtherUserRemovesClipping.IsChecked = Properties.Settings.Default.NotifyMeIfOtherUserRemovesClipping;
			_notifyIfClippingModified.IsChecked = Properties.Settings.Default.NotifyMeIfClippingModified;
			_hideOnStartUp.IsChecked = Properties.Settings.Default.HideOnStartUp;

			_name.Text =  Properties.Settings.Default.PersonalisationName;
			_note.Text = Properties.Settings.Default.PersonalisationNote;
			_windowOpacity.Value = Properties.Settings.Default.WindowOpacity;
			_numItemsSlider.Value = Properties.Settings.Default.CapSystemClipboardNumItems;
		}

		public Stuf2PreferencesWindow()
		{
			InitializeComponent();
			// Runs after InitializeComponent because the named controls exist only once the XAML
			// has been loaded.
			init();
		}

		private void _cancelButton_Click(object sender, RoutedEventArgs e)
		{
			// The slider previews on the main window, so the saved opacity goes back on.
			((App)Application.Current).mainWindow().setWindowOpacity(Properties.Settings.Default.WindowOpacity);
			Close();
		}

		private void _saveButton_Click(object sender, RoutedEventArgs e)
		{
			// IsChecked is a nullable bool, so .Value needs every checkbox to hold true or false
			// rather than an indeterminate null.
			Properties.Settings.Default.CaptureIntoCurrentClipboard = _captureIntoCurrentClipboard.IsChecked.Value;
			Properties.Settings.Default.DefaultToIncognito = _startUpInIncognito.IsChecked.Value;
			Properties.Settings.Default.NotifyMeIfOtherUserAddsClipping = _notifyIfOtherUserAddsClipping.IsChecked.Value;
			Properties.Settings.Default.NotifyMeIfOtherUserRemovesClipping = _notifyIfOtherUserRemovesClipping.IsChecked.Value;
			Properties.Settings.Default.NotifyMeIfClippingModified = _notifyIfClippingModified.IsChecked.Value;
			Properties.Settings.Default.DefaultToRestoringPlainText = _defaultToPlainText.IsChecked.Value;
			Properties.Settings.Default.HideOnStartUp = _hideOnStartUp.IsChecked.Value;
			Properties.Settings.Default.PersonalisationName = _name.Text;
			Properties.Settings.Default.PersonalisationNote = _note.Text;
			Properties.Settings.Default.WindowOpacity = _windowOpacity.Value;
			// The cast truncates, so a slider at 7.9 stores 7, the same number updateNumItemsLabel
			// shows.
			Properties.Settings.Default.CapSystemClipboardNumItems = (int)_numItemsSlider.Value;
			// Nothing is persisted until Save. The assignments above only change the in-memory
			// settings.
			Properties.Settings.Default.Save();
			Close();
		}

		private void _windowOpacity_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
		{
			((App)Application.Current).mainWindow().setWindowOpacity( _windowOpacity.Value );
		}

		private void _takePicture_Click(object sender, RoutedEventArgs e)
		{
			// Each click makes a new capture window, shown modelessly so the preferences stay
			// usable.
			Stuf2WebcamCapture capWindow = new Stuf2WebcamCapture();
			capWindow.init();
			capWindow.Show();
		}

		private void updateNumItemsLabel()
		{
			// ValueChanged can fire while InitializeComponent is still building the window, before
			// one of these fields is set.
			if ( _numItemsLabel == null || _numItemsSlider == null ) return;
			_numItemsLabel.Content = ((int)_numItemsSlider.Value).ToString();
		}

		private void _numItemsSlider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
		{
			updateNumItemsLabel();
		}

	}
}
