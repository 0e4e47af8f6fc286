/*
 * Drives Stuf2RegistrationManager and Stuf2SettingsHandler against the shared Settings.Default
 * store, checking that init records the first run only once, that the trial ends past thirty-one
 * days, and that the unique string is generated only once.
 */
using System;
using Stuf;
using Stuf.Properties;
using Xunit;

namespace Stuf.Tests
{
    /// <summary>
    /// The trial clock and the computer's unique string, as MainWindow's start uses them. Each test
    /// starts and ends with the settings at their defaults.
    /// </summary>
    public class SettingsAndTrialTests : IDisposable
    {
        public SettingsAndTrialTests()
        {
            Settings.Default.Reset();
        }

        public void Dispose()
        {
            Settings.Default.Reset();
        }

        [Fact]
        public void FirstInitStartsTheTrialAndLaterInitsKeepItsDate()
        {
            Stuf2RegistrationManager manager = new Stuf2RegistrationManager();
            manager.init();

            Assert.True(Settings.Default.HasEverBeenRun);
            Assert.Equal(30, manager.daysLeftInTrial());
            Assert.True(manager.isWithinTrialPeriod());

            // A later start reads the saved settings again.
            Settings.Default.Reload();
            // This still holding after Reload means the first init saved its settings, not just
            // set them in memory.
            Assert.True(Settings.Default.HasEverBeenRun);
            DateTime firstRun = Settings.Default.DateOfFirstRun;
            new Stuf2RegistrationManager().init();
            Assert.Equal(firstRun, Settings.Default.DateOfFirstRun);
        }

        [Fact]
        public void TrialEndsOnceThirtyOneFullDaysHavePassed()
        {
            Stuf2RegistrationManager manager = new Stuf2RegistrationManager();
            manager.init();

            // The manager sees the changed date without a new init. Thirty days and an hour is
            // still inside the trial, while thirty-one days and an hour is outside. The extra hour
            // keeps each case clear of the exact day boundary.
            Settings.Default.DateOfFirstRun = DateTime.Now.AddDays(-30).AddHours(-1);
            Assert.True(manager.isWithinTrialPeriod());

            Settings.Default.DateOfFirstRun = DateTime.Now.AddDays(-31).AddHours(-1);
            Assert.False(manager.isWithinTrialPeriod());
        }

        [Fact]
        public void UniqueStringIsMadeOnceWithoutSeparators()
        {
            Stuf2SettingsHandler handler = new Stuf2SettingsHandler();
            handler.generateUniqueStringForThisComputerIfRequired();

            string unique = Settings.Default.UniqueStringForThisStuf;
            Assert.NotEqual("", unique);
            Assert.DoesNotContain("\\", unique);
            Assert.DoesNotContain("-", unique);

            // A second call must keep the stored string, so generation is expected only while none
            // has been stored.
            handler.generateUniqueStringForThisComputerIfRequired();
            Assert.Equal(unique, Settings.Default.UniqueStringForThisStuf);
        }
    }
}
