/*
 * Handles the trial period and the registration key, with all state kept in the application's
 * settings. init stores the first-run time once, the trial is counted from that time, and an
 * accepted key is saved there. Valid keys are not stored; each list is rebuilt on demand from a
 * fixed integer formula, and a key is accepted when it appears in the list for its prefix.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.IO;

namespace Stuf
{
    class Stuf2RegistrationManager
    {

        public bool hasEverBeenRun() {
            return Stuf.Properties.Settings.Default.HasEverBeenRun;
        }

        /// <summary>
        /// Save persists the settings; after this hasEverBeenRun is true, so init never moves the
        /// start date again.
        /// </summary>
        public void startTheClock() {
            Stuf.Properties.Settings.Default.HasEverBeenRun = true;
            Stuf.Properties.Settings.Default.DateOfFirstRun = DateTime.Now;
            Stuf.Properties.Settings.Default.Save();
        }

        /// <summary>
        /// Builds 9,999 keys, one for each i from 1 to 9,999, since the loop stops before 10,000.
        /// Each key is the prefix followed by three lowercase hex numbers with no separators. The
        /// int products wrap on overflow, as C# arithmetic is unchecked by default, and negative
        /// values format as eight hex digits, e.g. -1 as ffffffff.
        /// </summary>
        public List<String> listValidSkeletonKeys()
        {

            List<String> tbr = new List<string>();


            int multiplier1 = 264929;
            int multiplier2 = 688751;
            int add        = 345214;

            int numberOfKeysToMake = 10000;
            for (int i=1; i<numberOfKeysToMake; i++) {

                int value1 = multiplier1 * i;


                int value2 = multiplier2 * value1;
                int value3 = add + value2;


                String ss = "ESCSK-"+ String.Format("{0:x}", value1);
                ss = ss + String.Format("{0:x}", value2);
                ss = ss + String.Format("{0:x}", value3);

                tbr.Add(ss);
            }


            // In debugging mode the list is also written to a text file, one key per line; any
            // error there is swallowed, so the list is still returned.
            try
            {
                if ((Application.Current as App).inDebuggingMode())
                {
                    using (StreamWriter sr = new StreamWriter(@"C:\Users\developer\Desktop\stuf2skeletonkeys.txt"))
                    {
                        foreach (String x in tbr)
                        {
                            sr.WriteLine(x);
                        }
                    }
                }
            }
            catch (Exception itd)
            {

            }


            return tbr;

        }

        /// <summary>
        /// Same scheme as listValidSkeletonKeys, with its own constants and the ESCW- prefix.
        /// </summary>
        public List<String> listValidKeys() {

            List<String> tbr = new List<string>();


            int multiplier1 = 8008135;
            int multiplier2 = 1337;
            int add        = 911;

            int numberOfKeysToMake = 10000;
            for (int i=1; i<numberOfKeysToMake; i++) {

                int value1 = multiplier1 * i;
                int value2 = multiplier2 * value1;
                int value3 = add + value2;


                String ss = "ESCW-"+ String.Format("{0:x}", value1);
                ss = ss + String.Format("{0:x}", value2);
                ss = ss + String.Format("{0:x}", value3);

                tbr.Add(ss);
            }

            try
            {
                if ((Application.Current as App).inDebuggingMode())
                {
                    using (StreamWriter sr = new StreamWriter(@"C:\Users\developer\Desktop\stuf2windowskeys.txt"))
                    {
                        foreach (String x in tbr)
                        {
                            sr.WriteLine(x);
                        }
                    }
                }
            }
            catch (Exception itd)
            {

            }

            return tbr;

        }


        /// <summary>
        /// Whitespace around the code is trimmed; after that the match is exact and case-sensitive,
        /// so a key with upper-case hex is rejected. Empty input and unknown prefixes each get
        /// their own message. On a match the key is saved and true is returned.
        /// </summary>
        public bool attemptRegister(String code)
        {

            code = code.Trim();

            if (code == "")
            {
                StufCommon.simpleInformationMessageBox(Application.Current.MainWindow,
                    "Please enter a registration key.",
                    "Please enter a registration key, purchased from www.stufvendor.example.");
                return false;
            }


            if ( !((code.StartsWith("ESCW-")) 
                    || (code.StartsWith("ESCSK-")))) {
                StufCommon.simpleInformationMessageBox(Application.Current.MainWindow,
                    "This is not a Stuf for Windows registration key",
                    "This is not a Stuf for Windows key, as it does not start with 'ESCW' or 'ESCSK', are you sure this is not a Mac registration key?");
                return false;
            }


            // One of the two branches always runs, because the prefix check above returned for
            // anything else, so validKeys is set before Contains.
            List<String> validKeys = null;
            if (code.StartsWith("ESCW-")) {

                validKeys = listValidKeys();
            }
            else if (code.StartsWith("ESCSK-"))
            {
                validKeys = listValidSkeletonKeys();
            }


            if (validKeys.Contains(code))
            {
                StufCommon.simpleInformationMessageBox(Application.Current.MainWindow,
                    "Thanks for registering!",
                    "Thanks for registering Stuf for Windows, please don't hesitate to get in touch if you need help, or have suggestions for new features.");
                setAsRegistered(code);
                return true;
            }
            StufCommon.simpleInformationMessageBox(Application.Current.MainWindow,
                "This is not a Stuf for Windows registration key",
                "This is not a Stuf for Windows key, are you sure you pasted the key in correctly, with no other text?");

            return false;
        }

        /// <summary>
        /// Counts whole days since the first run, since TimeSpan.Days drops the partial day. After
        /// 30 days and 5 hours this gives 30 - 30 = 0, and after 31 days it gives -1.
        /// </summary>
        public int daysLeftInTrial()
        {
                TimeSpan elapsedSpan = DateTime.Now - Stuf.Properties.Settings.Default.DateOfFirstRun;
                int daysLeft = trialPeriodDays() - elapsedSpan.Days;
                Console.WriteLine("daysLeftInTrial() " + daysLeft);
                return daysLeft;
        }

        public int trialPeriodDays() {
            return 30;
        }


        public void setAsRegistered(String code)
        {
            Stuf.Properties.Settings.Default.RegistrationKey = code;
            Stuf.Properties.Settings.Default.Save();
        }

        /// <summary>
        /// Rebuilds the key list on each call and compares the saved key with it.
        /// </summary>
        public bool isRegistered() {

            List<String> validKeys = listValidKeys();
            if (validKeys.Contains(Stuf.Properties.Settings.Default.RegistrationKey))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Zero still counts as within the trial, so the trial ends when daysLeftInTrial first
        /// reaches -1, on day 31.
        /// </summary>
        public bool isWithinTrialPeriod() {
            Console.WriteLine("Is within trial? " + daysLeftInTrial());
            if (daysLeftInTrial() >= 0) {
                Console.WriteLine("Yes");
                return true;
            }
            Console.WriteLine("No");
            return false;
        }

        /// <summary>
        /// Must run before any trial check, because it stores DateOfFirstRun, and only on the first
        /// run.
        /// </summary>
        public void init()
        {
            if (!hasEverBeenRun())
            {
                startTheClock();
            }
        }

    }
}
