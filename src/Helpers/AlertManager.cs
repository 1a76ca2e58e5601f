/*
 * Shows a stack of BlockedConnection popups for blocked-domain alerts. Enqueue only records the
 * domain and count in a queue; CheckWindows, called repeatedly, does all window work. On each call
 * it fades windows shown at least 5 seconds, drops those reporting CanClose, then creates one
 * popup per queued entry at the bottom right of the primary screen.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using notracks.client.Dialogs;

namespace notracks.client.Helpers
{
    public class AlertManager
    {
        public class AlertEntry
        {
            public string Domain = string.Empty;
            public int BlockedCount;
        }

        private Queue<AlertEntry> _entries = new Queue<AlertEntry>();
        private List<BlockedConnection> _activeWindows = new List<BlockedConnection>(); 

        public void Enqueue(string domain, int blockedCount)
        {
            var entry = new AlertEntry
                            {
                                Domain = domain,
                                BlockedCount = blockedCount
                            };

            _entries.Enqueue(entry);
        }

        public void CheckWindows()
        {
            for (int i = 0; i < _activeWindows.Count; i++ )
            {
                var window = _activeWindows[i];

                if (window.LoadedTime.TotalSeconds < 5)
                    continue;

                // Called on every pass once a window's age reaches 5 seconds, not just once.
                window.FadeOut();
            }

            for (int i = 0; i < _activeWindows.Count; i++)
            {
                var window = _activeWindows[i];

                if(!window.CanClose)
                    continue;

                _activeWindows.RemoveAt(i);
                // Stepping back rechecks the window that RemoveAt shifted into slot i.
                i--;
            }

            while (_entries.Count > 0)
            {
                var entry = _entries.Dequeue();
                var window = new BlockedConnection(entry.Domain, entry.BlockedCount);
                window.PositionIndex = NextPositionIndex();

                var scr = Screen.PrimaryScreen.Bounds;
                var h = Screen.PrimaryScreen.WorkingArea.Height;
                int left = scr.Width - window.Width - 2;
                // Slots stack upward from the working-area bottom: with height 1040 and a
                // 100-pixel window, slot 1 gives top 938 and slot 2 gives 836.
                int top = h - (window.PositionIndex * (window.Height + 2));

                window.StartPosition = FormStartPosition.Manual;
                window.Location = new Point(left, top);
                window.Show();

                _activeWindows.Add(window);
            }
        }

        /// <summary>
        /// Returns the lowest slot from 1 to 19 not held by an active window, so freed slots are
        /// reused; if all are taken it falls back to 1 and overlaps.
        /// </summary>
        private int NextPositionIndex()
        {
            for (int i = 1; i < 20; i++)
            {
                bool found = true;

                foreach (var window in _activeWindows)
                    if (window.PositionIndex == i)
                        found = false;

                if (found)
                    return i;
            }

            return 1;
        }
    }
}
