/*
 * WPF user control whose visual content comes entirely from its paired XAML.
 */
namespace Stuf {
    
    
    /// <summary>
    /// Stuf2ClippingTitleControl
    /// </summary>
    public partial class Stuf2ClippingTitleControl : System.Windows.Controls.UserControl {
        
        public Stuf2ClippingTitleControl() {
            // Builds the XAML content; named elements are null before this call.
            InitializeComponent();
        }
    }
}
