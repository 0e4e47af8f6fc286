/*
 * Lets the user rename a clipping: setClippingViewItem seeds the text field from the item's title,
 * OK writes the edited text back and calls update, and Cancel closes without changing the item.
 */
using System.Windows;

namespace Stuf
{
    /// <summary>
    /// Interaction logic for Stuf2EditClippingNameDialog.xaml
    /// </summary>
    public partial class Stuf2EditClippingNameDialog : Window
    {

        /// <summary>
        /// Assigned only by setClippingViewItem; it must be non-null before OK is clicked, because
        /// nameClipping uses it without a check.
        /// </summary>
        Stuf2ClippingViewItem _clippingViewItem;

        public Stuf2EditClippingNameDialog()
        {
            InitializeComponent();
        }
        private void _cancelButton_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        //
        // Initialize the contents of the dialog with the content of the clippingViewItemParameter
        //
        public void setClippingViewItem(Stuf2ClippingViewItem cvi)
        {
            _clippingViewItem = cvi;
            if (_clippingViewItem != null)
            {
                _titleField.Text = _clippingViewItem.title();
            }
        }


        private void nameClipping()
        {
            _clippingViewItem.setTitle(_titleField.Text);
            // Runs after setTitle so that update sees the new title.
            _clippingViewItem.update();
        }

        private void _okButton_Click(object sender, RoutedEventArgs e)
        {
            nameClipping();
            Close();
        }
    }
}
