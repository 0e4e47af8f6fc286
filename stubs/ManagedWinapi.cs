// Stand-in for the ManagedWinapi library, which no package registry here serves: only the
// system-wide hotkey members that Stuf calls, registered with user32's RegisterHotKey.
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace ManagedWinapi
{
    /// <summary>
    /// Thrown when Windows refuses the hotkey, usually because another program holds it.
    /// </summary>
    public class HotkeyAlreadyInUseException : Exception
    {
    }

    /// <summary>
    /// A system-wide hotkey, received on a hidden message window.
    /// </summary>
    public class Hotkey
    {
        private const int WM_HOTKEY = 0x0312;
        private const int MOD_WIN = 0x0008;
        private const int HOTKEY_ID = 1;

        [DllImport("user32.dll", SetLastError = true)]
        private static extern bool RegisterHotKey(IntPtr hWnd, int id, int fsModifiers, int vk);

        [DllImport("user32.dll", SetLastError = true)]
        private static extern bool UnregisterHotKey(IntPtr hWnd, int id);

        private class MessageWindow : NativeWindow
        {
            private Hotkey _owner;

            public MessageWindow(Hotkey owner)
            {
                _owner = owner;
                CreateHandle(new CreateParams());
            }

            protected override void WndProc(ref Message m)
            {
                if (m.Msg == WM_HOTKEY && _owner.HotkeyPressed != null)
                {
                    _owner.HotkeyPressed(_owner, EventArgs.Empty);
                }
                base.WndProc(ref m);
            }
        }

        private MessageWindow _window;
        private bool _enabled;

        public bool WindowsKey { get; set; }

        public Keys KeyCode { get; set; }

        public event EventHandler HotkeyPressed;

        /// <summary>
        /// True registers the key (with the Windows key when WindowsKey is set), false releases it.
        /// </summary>
        public bool Enabled
        {
            get { return _enabled; }
            set
            {
                if (value == _enabled)
                    return;
                if (_window == null)
                    _window = new MessageWindow(this);

                if (value)
                {
                    if (!RegisterHotKey(_window.Handle, HOTKEY_ID, WindowsKey ? MOD_WIN : 0, (int)KeyCode))
                        throw new HotkeyAlreadyInUseException();
                }
                else
                {
                    UnregisterHotKey(_window.Handle, HOTKEY_ID);
                }
                _enabled = value;
            }
        }
    }
}
