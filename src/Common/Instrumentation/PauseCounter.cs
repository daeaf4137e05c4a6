using System;

namespace Nokia.Multimedia.Euphoria.Common.Instrumentation
{
    /// <summary>
    /// This class pauses another counter and restarts it upon dispose
    /// </summary>
    public class PauseCounter : IDisposable
    {
        private ITimerPerformanceCounterWriter counter;
        private bool wasRunning;

        /// <summary>
        /// Initializes a new instance of the PauseCounter class.
        /// </summary>
        /// <param name="counter">the counter to pause</param>
        public PauseCounter(ITimerPerformanceCounterWriter counter)
        {
            if (counter == null)
            {
                throw new ArgumentNullException("counter");
            }

            this.counter = counter;
            // Pauses only a counter that is running, and wasRunning records this, so Dispose
            // resumes only what this instance paused. A counter that was already stopped stays
            // stopped.
            if (counter.IsRunning)
            {
                this.wasRunning = true;
                counter.Pause();
            }
        }

        /// <summary>
        /// Dispose  of the object
        /// </summary>
        public void Dispose()
        {
            if (this.wasRunning)
            {
                counter.Continue();
            }
        }
    }
}
