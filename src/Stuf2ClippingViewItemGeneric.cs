/*
 * An empty WPF user control with only a parameterless constructor.
 */
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows;

namespace Stuf {
    public class Stuf2ClippingViewItemGeneric : UserControl {

        public Stuf2ClippingViewItemGeneric() {}

    }



}
