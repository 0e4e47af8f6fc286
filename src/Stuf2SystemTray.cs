using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Stuf
{
    /// <summary>
    /// Stuf's icon in the notification area: balloons for the clipboards, and the menu that shows
    /// or hides the window, toggles incognito, opens the preferences, checks for updates, quickly
    /// restores a clipping of the current clipboard and quits.
    /// </summary>
    public class Stuf2SystemTray
    {
        private NotifyIcon _notifyIcon;
        private ToolStripMenuItem _incognitoItem;
        private ToolStripMenuItem _quickRestoreItem;

        /// <summary>
        /// Null until the main window has finished starting, and so while the registration window
        /// is open, so the menu does nothing before then.
        /// </summary>
        public MainWindow mainWindow()
        {
            MainWindow main = ((App)System.Windows.Application.Current).mainWindow();
            if (main == null || main.clipboardsCollection() == null)
                return null;
            return main;
        }

        public void init()
        {
            ContextMenuStrip menu = new ContextMenuStrip();
            menu.Items.Add("Show/Hide Stuf", null, delegate { mainWindow().toggleShowState(); });
            _incognitoItem = new ToolStripMenuItem("Incognito", null, delegate { mainWindow().toggleIncognito(); });
            menu.Items.Add(_incognitoItem);
            menu.Items.Add("Preferences...", null, delegate { new Stuf2PreferencesWindow().Show(); });
            menu.Items.Add("Check for updates...", null, delegate { mainWindow().checkForUpdates(); });
            _quickRestoreItem = new ToolStripMenuItem("Quick restore");
            menu.Items.Add(_quickRestoreItem);
            menu.Items.Add(new ToolStripSeparator());
            menu.Items.Add("Quit", null, delegate { System.Windows.Application.Current.Shutdown(); });
            menu.Opening += menuOpening;

            _notifyIcon = new NotifyIcon();
            _notifyIcon.Icon = System.Drawing.SystemIcons.Application;
            _notifyIcon.Text = "Stuf";
            _notifyIcon.ContextMenuStrip = menu;
            _notifyIcon.DoubleClick += delegate
            {
                if (mainWindow() != null)
                    mainWindow().toggleShowState();
            };
            _notifyIcon.Visible = true;
        }

        /// <summary>
        /// Ticks Incognito and builds the quick restore entries from the current clipboard.
        /// </summary>
        private void menuOpening(object sender, CancelEventArgs e)
        {
            if (mainWindow() == null)
            {
                e.Cancel = true;
                return;
            }

            _incognitoItem.Checked = mainWindow().isIncognito();

            _quickRestoreItem.DropDownItems.Clear();
            foreach (Stuf2ClippingViewItem clipping in mainWindow().currentClipboard().clippingsCollection())
            {
                Stuf2ClippingViewItem restored = clipping;
                _quickRestoreItem.DropDownItems.Add(clipping.services().titleForQuickRestoreMenu(), null,
                    delegate { restored.services().restoreClippingBasedOnDefaults(); });
            }
        }

        public void notifyBubble(String title, String text)
        {
            _notifyIcon.ShowBalloonTip(5000, title, text, ToolTipIcon.Info);
        }

        public void notifyBubbleWarning(String title, String text)
        {
            _notifyIcon.ShowBalloonTip(5000, title, text, ToolTipIcon.Warning);
        }

        /// <summary>
        /// Hides and disposes the icon, so that none is left in the notification area.
        /// </summary>
        public void shutdown()
        {
            _notifyIcon.Visible = false;
            _notifyIcon.Dispose();
        }
    }
}
