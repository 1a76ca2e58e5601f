using System;
using System.Drawing;
using System.Windows.Forms;

namespace notracks.client.Dialogs
{
    /// <summary>
    /// Small pop-up telling that connections to a domain were blocked; AlertManager places and fades it.
    /// </summary>
    public class BlockedConnection : Form
    {
        private readonly DateTime _created = DateTime.Now;

        public BlockedConnection(string domain, int blockedCount)
        {
            FormBorderStyle = FormBorderStyle.None;
            TopMost = true;
            ShowInTaskbar = false;
            Size = new Size(260, 60);
            Controls.Add(new Label
                             {
                                 Dock = DockStyle.Fill,
                                 Text = string.Format("Blocked {0} connection(s) to {1}", blockedCount, domain)
                             });
        }

        public int PositionIndex { get; set; }

        public TimeSpan LoadedTime
        {
            get { return DateTime.Now - _created; }
        }

        public bool CanClose { get; private set; }

        public void FadeOut()
        {
            Opacity -= 0.1;

            // Ten steps take Opacity from 1 to (nearly) 0.
            if (Opacity > 0.01)
                return;

            Close();
            CanClose = true;
        }
    }
}
