/*
 * Times operations with a Stopwatch and, on Stop, writes the average time per operation to the
 * wrapped counter in milliseconds, whole seconds or stopwatch ticks. It also adds the operation
 * count to an in-memory companion counter named after the wrapped one with a "Base" suffix. Start
 * restarts timing from zero, Pause and Continue suspend and resume without losing elapsed time,
 * and Cancel discards the current measurement. IncrementBy ends one measurement and immediately
 * begins the next, so repeated calls time consecutive intervals.
 */
using System.Diagnostics;

namespace Nokia.Multimedia.Euphoria.Common.Instrumentation
{
    internal class ManualTimerPerformanceCounterWriter : ITimerPerformanceCounterWriter
    {
        private ISimplePerformanceCounterWriter _counter;
        private ISimplePerformanceCounterWriter _operationsCounter;
        private Stopwatch _stopwatch;
        private PerformanceCounterSubType _subType;

        internal ManualTimerPerformanceCounterWriter(ISimplePerformanceCounterWriter counter, PerformanceCounterSubType subType)
        {
            _counter = counter;
            // The companion is a NullPerformanceCounterWriter, so the operation total lives only
            // inside this object, and IncrementBy returns it.
            _operationsCounter =
                new NullPerformanceCounterWriter(counter.CategoryName,
                    new CounterCreationData(counter.CounterName + "Base", string.Empty, PerformanceCounterType.NumberOfItems64));
            _stopwatch = new Stopwatch();
            _subType = subType;

            switch (_subType)
            {
                case PerformanceCounterSubType.TimeInMilliseconds:
                    break;

                case PerformanceCounterSubType.TimeInSeconds:
                    break;

                case PerformanceCounterSubType.TimeInTicks:
                    break;
            }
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
                // Paused means stopped with time still accumulated. After Start, Cancel, Reset or
                // a recorded Stop, the elapsed ticks are zero, so a stopped timer then counts as
                // idle rather than paused.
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

            // A zero or negative count leaves the stopwatch stopped with its elapsed time kept and
            // writes nothing. Decrement reaches this path with -1, so it records no value.
            if (numberOfOperations <= 0)
            {
                return;
            }

            long elapsed = 0;
            switch (_subType)
            {
                case PerformanceCounterSubType.TimeInMilliseconds:
                    elapsed = this._stopwatch.ElapsedMilliseconds / numberOfOperations;
                    break;

                case PerformanceCounterSubType.TimeInSeconds:
                    // Seconds are truncated before dividing: 2.9 s over 1 operation gives 2, and
                    // 2.9 s over 3 operations gives 0.
                    elapsed = (long)this._stopwatch.Elapsed.TotalSeconds / numberOfOperations;
                    break;

                default:
                    elapsed = this._stopwatch.ElapsedTicks / numberOfOperations;
                    break;
            }

            // A zero average is stored as 1, so a recorded measurement never reads as zero; for
            // example, 5 ms over 10 operations divides to 0 and is written as 1.
            if (elapsed == 0)
            {
                this._counter.RawValue = 1;
            }
            else
            {
                this._counter.RawValue = elapsed;
            }

            this._operationsCounter.IncrementBy(numberOfOperations);
            // Clearing the stopwatch after recording makes the next Start or Continue begin from
            // zero instead of adding the interval just reported.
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
            // Stop records and clears the current interval, then Start begins the next one. The
            // result is the running operation total, not the timed value.
            this.Stop(value);
            this.Start();
            return this._operationsCounter.RawValue;
        }

        public void Reset()
        {
            // Clears the reported time, the operation total and any interval in progress, leaving
            // the timer idle.
            this._counter.Reset();
            this._operationsCounter.Reset();
            this._stopwatch.Reset();
        }
    }
}
