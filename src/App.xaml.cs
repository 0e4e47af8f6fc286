/*
 * Application object that, when constructed, creates the system tray helper and calls its init
 * before creating the self-identity object. It exposes both through accessor methods, reports a
 * fixed version number and a debugging flag, and shuts the tray down on exit.
 */
using System;
using System.Windows;

namespace Stuf
{
    public partial class App : System.Windows.Application
    {
       
        public  Stuf2SystemTray     _systemTray;
        public  Stuf2SelfIdentity   _selfIdentity;

        

        #region Version and debugging

        public float versionNumber()
        {
            return  2.08f;
                        
        }
        
        public bool  inDebuggingMode()
        {
            // Debugging mode depends only on whether a marker file exists at a fixed desktop path;
            // the file's contents are never read.
            return System.IO.File.Exists(@"C:\Users\devuser\Desktop\DEBUGGING");
        }

        #endregion

        #region Instance Variable access

        public Stuf2SelfIdentity    selfIdentity()
        {
            return _selfIdentity;
        }
        
        public Stuf2SystemTray      systemTray()
        {
            return _systemTray;
        }

        #endregion

        #region Startup, initialisation and main handler

        public App()
        {
            _systemTray     = new Stuf2SystemTray();
            _systemTray.init();
            
            _selfIdentity   = new Stuf2SelfIdentity();
        }

        private void Application_Exit(object sender, ExitEventArgs e)
        {
            System.Console.WriteLine("Application exit event");
            // The tray that the constructor created and initialised is shut down here, when the
            // application raises its exit event.
            _systemTray.shutdown();
        }
        #endregion
        
        public MainWindow mainWindow()
        {
            return this.MainWindow as MainWindow;
        }
    }
}
