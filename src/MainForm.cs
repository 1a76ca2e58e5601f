/*
 * Main window. The Scan and Clean buttons build a fresh set of IE cleaners, run the ones whose
 * detector finds the browser and list one row for each. A 100 ms UI timer drives the
 * blocked-connection alerts and refreshes the licence line from the checker passed in.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Cleaner;
using notracks.client.BO;
using notracks.client.Helpers;

namespace notracks.client
{
    /// <summary>
    /// Lists what the IE cleaners find or delete, and shows the licence status.
    /// </summary>
    public class MainForm : Form
    {
        // The source of blocked-connection notices enqueues them here.
        public readonly AlertManager AlertManager = new AlertManager();

        private readonly LicenseCheckerBO _licenseChecker;
        private readonly ListView _list = new ListView {Dock = DockStyle.Fill, View = View.Details, SmallImageList = new ImageList()};
        private readonly Label _status = new Label {Dock = DockStyle.Bottom};

        public MainForm(LicenseCheckerBO licenseChecker)
        {
            _licenseChecker = licenseChecker;
            Text = "Privacy Cleaner";
            Size = new Size(520, 360);

            // Blank placeholders so every cleaner's ImageIndex resolves.
            _list.SmallImageList.Images.Add(new Bitmap(16, 16));
            _list.SmallImageList.Images.Add(new Bitmap(16, 16));

            foreach (var column in new[] {"Name", "Found", "Size", "Deleted"})
                _list.Columns.Add(column, column == "Name" ? 200 : 90);

            var buttons = new FlowLayoutPanel {Dock = DockStyle.Top, Height = 32};
            buttons.Controls.Add(NewButton("Scan", Mode.Scan));
            buttons.Controls.Add(NewButton("Clean", Mode.Clean));
            // The Fill list is added first because docking lays out later-added controls first, so
            // the button bar and status line take their edges before the list fills the rest.
            Controls.Add(_list);
            Controls.Add(buttons);
            Controls.Add(_status);

            // A Windows Forms timer ticks on the UI thread, so CheckWindows and the label update
            // run there; the form disposes it.
            var timer = new Timer {Interval = 100, Enabled = true};
            timer.Tick += delegate
                              {
                                  AlertManager.CheckWindows();
                                  _status.Text = StatusText();
                              };
            Disposed += delegate { timer.Dispose(); };
        }

        private Button NewButton(string text, Mode mode)
        {
            // Name matches the text so the button can be found by name, as the window tests do.
            var button = new Button {Name = text, Text = text};
            button.Click += delegate { Run(mode); };
            return button;
        }

        private void Run(Mode mode)
        {
            // For "cookieexclude=example.com, ads.net" this gives the domains "example.com" and
            // "ads.net"; a missing setting gives none.
            var cookieExcludes = ConfigManager.Instance.GetSingleString("cookieexclude", "")
                .Split(new[] {','}, StringSplitOptions.RemoveEmptyEntries)
                .Select(domain => new CookieExclude {Domain = domain.Trim()}).ToList();
            // New instances are made for each run, so counters start from zero.
            BaseAppProcess[] cleaners =
                {
                    new IE_TempInternetFiles(), new IE_Cookies(), new IE_History(),
                    new IE_RecentlyTypedUrls(), new IE_SavedPasswords(), new IE_AutoCompleteHistory()
                };

            _list.Items.Clear();

            // Cleaners run one after another on the UI thread, and undetected ones get no row.
            foreach (var cleaner in cleaners.Where(c => c.Detector.Detect()))
            {
                cleaner.Run(mode, cookieExcludes);
                var size = cleaner.DiskUsage == -1 ? "-" : cleaner.DiskUsage.ToString();
                _list.Items.Add(new ListViewItem(new[] {cleaner.Name, cleaner.ObjectsFound.ToString(), size, cleaner.ObjectsDeleted.ToString()}, cleaner.ImageIndex));
            }
        }

        private string StatusText()
        {
            if (_licenseChecker.Loading)
                return "Checking licence...";

            // For example "Licence: InvalidLicense, 0 days remaining", with " (demo)" after the
            // result for demo licences.
            var status = string.Format("Licence: {0}{1}, {2} days remaining", _licenseChecker.Result, _licenseChecker.IsDemo ? " (demo)" : "", _licenseChecker.DaysRemaining);

            return _licenseChecker.AppDepreciated ? status + ", update to " + _licenseChecker.LatestVersion : status;
        }
    }
}
