/*
 * A user control whose constructor only loads its XAML layout; it holds no state or logic.
 */
using System.Windows;
using System.Windows.Controls;

namespace Stuf
{
    /// <summary>
    /// Interaction logic for Stuf2ClippingViewItemBaseClass.xaml
    /// </summary>
    public partial class Stuf2ClippingViewItemBaseClass : UserControl
    {
        public Stuf2ClippingViewItemBaseClass()
        {
            InitializeComponent();
        }
    }
}
