/*
 * Times operations with a Stopwatch. When a measurement ends with a positive count, it adds the
 * elapsed ticks to the first counter and the count to the base counter, then zeroes the stopwatch.
 * Start and Cancel zero the stopwatch, while Pause and Continue stop and resume it without losing
 * ticks. IncrementBy ends one measurement and begins the next. The name and type come from the
 * first counter only, and Reset clears both counters.
 */
using System.Diagnostics;

namespace Nokia.Multimedia.Euphoria.Common.Instrumentation
{
    /// <summary>
    /// Times operations into an AverageTimer32 counter and its AverageBase counter, so that the counter reads as the average time per operation.
    /// </summary>
    internal class SystemTimerPerformanceCounterWriter : ITimerPerformanceCounterWriter
    {
        private ISimplePerformanceCounterWriter _counter;
        private ISimplePerformanceCounterWriter _baseCounter;
        private Stopwatch _stopwatch;

        internal SystemTimerPerformanceCounterWriter(ISimplePerformanceCounterWriter counter, ISimplePerformanceCounterWriter baseCounter)
        {
            _counter = counter;
            _baseCounter = baseCounter;
            _stopwatch = new Stopwatch();
        }

        public void Cancel()
        {
            this._stopwatch.Reset();
        }

        public void Continue()
        {
            if (!this._stopwatch.IsRunning)
            {
                this._stopwatch.Start();
            }
        }

        public bool IsRunning
        {
            get
            {
                return this._stopwatch.IsRunning;
            }
        }

        public bool IsPaused
        {
            get
            {
                // After Stop(0) the stopwatch is stopped but keeps its ticks, so the writer reads
                // as paused; after a counted Stop the ticks are zeroed, so it does not.
                return (!this._stopwatch.IsRunning) && this._stopwatch.ElapsedTicks > 0;
            }
        }

        public void Pause()
        {
            if (this._stopwatch.IsRunning)
            {
                this._stopwatch.Stop();
            }
        }

        public void Start()
        {
            this._stopwatch.Reset();
            this._stopwatch.Start();
        }

        public void Stop()
        {
            this.Stop(1);
        }

        public void Stop(long numberOfOperations)
        {
            if (this._stopwatch.IsRunning)
            {
                this._stopwatch.Stop();
            }

            // A zero or negative count writes nothing and keeps the ticks, so Continue can resume
            // the same measurement.
            if (numberOfOperations <= 0)
            {
                return;
            }

            // Example: 50 ms at a frequency of 10,000,000 adds 500,000 ticks, and Stop(3) adds 3
            // to the base, which averages to about 16.7 ms per operation.
            this._counter.IncrementBy(this._stopwatch.ElapsedTicks);
            this._baseCounter.IncrementBy(numberOfOperations);
            this._stopwatch.Reset();
        }

        public string CategoryName
        {
            get { return this._counter.CategoryName; }
        }

        public string CounterName
        {
            get { return this._counter.CounterName; }
        }

        public PerformanceCounterType CounterType
        {
            get { return this._counter.CounterType; }
        }

        /// <summary>
        /// Stop(-1) writes nothing and Start then zeroes the ticks, so this only drops the current
        /// measurement and begins a new one.
        /// </summary>
        public long Decrement()
        {
            return this.IncrementBy(-1L);
        }

        public long Increment()
        {
            return this.IncrementBy(1L);
        }

        public long IncrementBy(long value)
        {
            // Ending and restarting here makes consecutive calls time back-to-back intervals.
            this.Stop(value);
            this.Start();
            return this._baseCounter.RawValue;
        }

        public void Reset()
        {
            this._counter.Reset();
            this._baseCounter.Reset();
            this._stopwatch.Reset();
        }
    }
}
