/*
 * Shows the trial or registration prompt and controls when it may close. setTimeUp has to come
 * before init, because init reads _timeUp once. If the trial is still running, init shows the days
 * left and allows closing. After setTimeUp, init shows the expired text and disables Continue, so
 * only a valid key or Quit can dismiss the window.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Diagnostics;
using System.ComponentModel;

namespace Stuf
{
    /// <summary>
    /// Interaction logic for Stuf2PleaseRegisterWindow.xaml
    /// </summary>
    public partial class Stuf2PleaseRegisterWindow : Window
    {
        Stuf2RegistrationManager _registrationManager;
        bool _timeUp;

        /// <summary>
        /// False by default, so closing is refused until init finds the trial still running, a
        /// valid key is registered or Quit ends Stuf.
        /// </summary>
        bool _allowClose;

        public Stuf2PleaseRegisterWindow()
        {
            InitializeComponent();
            
        }

        /// <summary>
        /// Also clears _allowClose, so a call after init takes back the permission to close that
        /// init granted.
        /// </summary>
        public void setTimeUp()
        {
            _timeUp = true;
            _allowClose = false;
        }
        
        public void init()
        {
            _registrationManager = new Stuf2RegistrationManager();
            _registrationManager.init();

            if (!_timeUp)
            {
                // A value of 12 shows "You have 12 days left in your trial of Stuf."
                _title.Text = "You have "+_registrationManager.daysLeftInTrial() + " days left in your trial of Stuf.";
                _allowClose = true;
            }
            else
            {
                _title.Text = "Your trial of Stuf has expired, please register Stuf!";
                _continue.IsEnabled = false;
            }
        }

        private void buyStuf(object sender, RoutedEventArgs e)
        {
            // Opens the purchase page through the shell, which uses the default browser.
            Process.Start("http://www.vendor.example/stuf");
        }

        private void _continue_Click(object sender, RoutedEventArgs e)
        {
            // Goes through Window_Closing, so the window closes only if _allowClose is set.
            Close();
        }
        
        private void _register_Click(object sender, RoutedEventArgs e)
        {
            String key = _key.Text;

            bool valid = _registrationManager.attemptRegister(key);

            if (valid)
            {
                // Must be set before Close, or Window_Closing would cancel it. An invalid key does
                // nothing and shows no message.
                _allowClose = true;
                Close();
            }
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            if (_allowClose == false)
            {
                e.Cancel = true;
                StufCommon.simpleInformationMessageBox(this, "Your trial has expired", "Your trial of Stuf has expired, please register, thanks!");
            }
        }

        private void quit_Click(object sender, RoutedEventArgs e)
        {
            // The shutdown closes this window too, with no expired-trial notice.
            _allowClose = true;
            Application.Current.Shutdown();
        }

    }
}
