/*
 * Runs start-up end to end: the splash must close on its own timer, then the main window must
 * create settings.ini in the working directory and show the port found in the registry.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace LI_Communicator
{
    public class StartTests
    {
        [Fact]
        public void splashClosesItselfThenMainWindowCreatesSettingsAndShowsDevicePort()
        {
            String dir = TestSetup.createFolder();
            // Set before the window is created, because the window captures the working directory
            // at construction.
            Environment.CurrentDirectory = dir;
            TestSetup.attachDevice("10C4:EA60:0A01");
            TestSetup.addPortName(@"VID_10C4&PID_EA60\0A01", "COM9");

            // The watchdog only ends a splash that fails to close itself.
            SplashScreenForm splash = new SplashScreenForm();
            Timer watchdog = new Timer();
            watchdog.Interval = 10000;
            watchdog.Tick += (sender, e) => splash.Close();
            watchdog.Start();
            Stopwatch clock = Stopwatch.StartNew();
            Application.Run(splash);
            watchdog.Stop();
            // Finishing under 10000 ms shows that the splash's own 2000 ms timer closed it, not
            // the watchdog.
            Assert.True(clock.ElapsedMilliseconds < watchdog.Interval);

            using (LI_Communicator window = new LI_Communicator())
            {
                Assert.True(File.Exists(Path.Combine(dir, "settings.ini")));
                Assert.Equal(Globals.getAppNameVersion(), window.Text);
                // A new settings file has the static flag off, so the label shows the registry's
                // port.
                Assert.Equal("COM9", window.devicePortLabel.Text);
                Assert.Equal("COM9", SerialPortList.USBVirtualComPort);
            }
        }
    }
}
