// Stand-in for Visual WebGUI: a timer that ticks for real on a background thread.
using System;
using System.Threading;

namespace Gizmox.WebGUI.Forms
{
    public class Timer : Component
    {
        private readonly System.Threading.Timer timer;
        private int interval = 100;
        private bool enabled;
        private bool disposed;

        public Timer()
        {
            timer = new System.Threading.Timer(OnTick);
        }

        public event EventHandler Tick;

        public int Interval
        {
            get { return interval; }
            set { interval = value; Schedule(); }
        }

        public bool Enabled
        {
            get { return enabled; }
            set { enabled = value; Schedule(); }
        }

        public void Start()
        {
            Enabled = true;
        }

        /// <summary>
        /// One tick at a time: the next one is scheduled after the handlers have run.
        /// </summary>
        private void Schedule()
        {
            lock (timer)
                if (!disposed)
                    timer.Change(enabled ? interval : Timeout.Infinite, Timeout.Infinite);
        }

        private void OnTick(object state)
        {
            if (!enabled || disposed)
                return;
            if (Tick != null)
                Tick(this, EventArgs.Empty);
            Schedule();
        }

        protected override void Dispose(bool disposing)
        {
            lock (timer)
            {
                disposed = true;
                timer.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
