using System.Diagnostics;
using System.Windows;

namespace Stuf
{
    /// <summary>
    /// Shown by Stuf2UpdatesHandler when the server names a newer version.
    /// </summary>
    public partial class StufUpdates : Window
    {
        public StufUpdates()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Opens the download page.
        /// </summary>
        public void update()
        {
            Process.Start("http://www.vendor.example/stuf");
        }
    }
}
