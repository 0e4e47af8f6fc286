using System.Windows.Controls;
using System.Windows;

namespace Stuf
{
    // Stuf base type
    public abstract class Stuf2ClippingViewItemBase : UserControl
    {
    }
}
