/*
 * Checks for a newer version by downloading a plain-text version number and comparing it with the
 * running app's version. If the server's number is higher, an update window is shown and its
 * update is started. If it is not higher, a message box on the main window says the app is up to
 * date. A failure to download or parse shows a problem message instead.
 */
using System;
using System.IO;
using System.Net;
using System.Globalization;

namespace Stuf
{
    class Stuf2UpdatesHandler
    {
        public App app()
        {
            return (App)System.Windows.Application.Current;
        }

        public void init()
        {

            try
            {
                WebClient client = new WebClient();

                String latestVersionStr;
                // The stream is closed even when reading it fails.
                using (Stream data = client.OpenRead("http://updates.example/stuf2/windows/latestversion.txt"))
                {
                    StreamReader reader = new StreamReader(data);
                    latestVersionStr = reader.ReadToEnd();
                }

                // The invariant culture keeps the period as the decimal separator whatever the
                // locale; for example, a server text of "2.1" beats a running 2.0.
                float latestversion = float.Parse(latestVersionStr, CultureInfo.InvariantCulture);
                if (app().versionNumber() < latestversion)
                {
                    Console.WriteLine("LATEST VERSION ON SERVER IS: " + latestversion + " THIS VERSION IS " + app().versionNumber());
                    StufUpdates su = new StufUpdates();
                    su.Show();
                    su.update();
                }
                else
                {
                    StufCommon.simpleInformationMessageBox(app().mainWindow(), "You are up to date", "You are already running the latest version of Stuf.");
                }
            }
            catch (Exception e)
            {
                StufCommon.simpleInformationMessageBox(app().mainWindow(), "There was a problem updating", "There was a problem checking if there is an update for Stuf. Please check your internet connection, and if the problem persists, contact support@vendor.example");
            }
        }
    }
}
