using System.Threading;

namespace notracks.client.BO
{
    /// <summary>
    /// Runs OnStartup once and then OnThreadLoop while it returns true, on a background thread.
    /// </summary>
    public abstract class ThreadBase
    {
        protected readonly object _lock = new object();
        private readonly ManualResetEvent _stop = new ManualResetEvent(false);
        private Thread _thread;

        // Milliseconds between passes of the base loop.
        public int Interval { get; set; }

        public void Start()
        {
            _stop.Reset();
            _thread = new Thread(() =>
                                     {
                                         if (OnStartup())
                                             while (OnThreadLoop()) { }
                                     }) {IsBackground = true};
            _thread.Start();
        }

        public void Stop()
        {
            _stop.Set();
            _thread.Join();
        }

        protected virtual bool OnStartup()
        {
            return true;
        }

        protected virtual bool OnThreadLoop()
        {
            // Waits Interval ms, ending at once on Stop, and goes on unless stopped.
            return !_stop.WaitOne(Interval);
        }
    }
}
