/*
 * Starts the licence checker before the main window opens and stops it once the window closes.
 */
using System;
using System.Windows.Forms;
using notracks.client.BO;

namespace notracks.client
{
    internal static class Program
    {
        [STAThread]
        private static void Main()
        {
            var licenseChecker = new LicenseCheckerBO();
            licenseChecker.Start();
            Application.Run(new MainForm(licenseChecker));
            licenseChecker.Stop();
        }
    }
}
