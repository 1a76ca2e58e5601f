/*
 * Checks on screen that alerts stack upward from the bottom-right corner in numbered slots, fade,
 * close and free their slots. Also checks that Clean lists one row per cleaner only while the IE
 * registry key exists.
 */
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using notracks.client.BO;
using notracks.client.Dialogs;
using notracks.client.Helpers;
using Xunit;

namespace notracks.client.Tests
{
    public class WindowTests
    {
        private static BlockedConnection[] Alerts()
        {
            return Application.OpenForms.OfType<BlockedConnection>().OrderBy(w => w.PositionIndex).ToArray();
        }

        [Fact]
        public void AlertsStackFadeAndFreeTheirSlots()
        {
            var alerts = new AlertManager();
            alerts.Enqueue("tracker.example", 3);
            alerts.Enqueue("ads.example", 1);
            alerts.CheckWindows();

            var shown = Alerts();
            Assert.Equal(new[] {1, 2}, shown.Select(w => w.PositionIndex));
            // Slot n sits 2 px in from the right edge with its bottom at WorkingArea.Height -
            // n*(Height+2). For a 60 px alert on a 1040 px working area, the top is at y 978 in
            // slot 1 and 916 in slot 2.
            var left = Screen.PrimaryScreen.Bounds.Width - shown[0].Width - 2;
            var bottom = Screen.PrimaryScreen.WorkingArea.Height;
            Assert.Equal(new Point(left, bottom - shown[0].Height - 2), shown[0].Location);
            Assert.Equal(new Point(left, bottom - 2 * (shown[1].Height + 2)), shown[1].Location);

            // After the wait, ten calls are expected to fade and close both alerts.
            Thread.Sleep(5000);
            for (var i = 0; i < 10; i++)
                alerts.CheckWindows();
            Assert.Empty(Alerts());

            alerts.Enqueue("tracker.example", 1);
            alerts.CheckWindows();
            // The freed slot 1 is reused, and the window is closed so it does not remain for other
            // tests.
            Assert.Equal(1, Alerts().Single().PositionIndex);
            Alerts().Single().Close();
        }

        [Fact]
        public void CleanFillsOneRowPerCleanerOfAPresentBrowser()
        {
            Settings.TypedUrlsWithTwoValues();
            using (var form = new MainForm(new LicenseCheckerBO()))
            {
                form.Show();
                var rows = form.Controls.OfType<ListView>().Single().Items;
                var clean = (Button) form.Controls.Find("Clean", true).Single();

                clean.PerformClick();
                Assert.Equal(6, rows.Count);
                Assert.Empty(Registry.CurrentUser.OpenSubKey(Settings.TypedUrls).GetValueNames());

                Registry.CurrentUser.DeleteSubKeyTree("Software\\Microsoft\\Internet Explorer");
                clean.PerformClick();
                Assert.Empty(rows);
            }
        }
    }
}
