/*
 * Adapts a System.Diagnostics.PerformanceCounter to ISimplePerformanceCounterWriter by forwarding
 * the names, type, increments and raw-value reads and writes straight to the wrapped counter. Any
 * exception from the underlying counter reaches the caller unchanged.
 */
using System.Diagnostics;

namespace Nokia.Multimedia.Euphoria.Common.Instrumentation
{
    internal class SystemPerformanceCounterWriter : ISimplePerformanceCounterWriter
    {
        private PerformanceCounter _counter;

        /// <summary>
        /// The counter is stored as given; every member dereferences it, so it must not be null.
        /// </summary>
        internal SystemPerformanceCounterWriter(PerformanceCounter counter)
        {
            this._counter = counter;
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
            return this._counter.Decrement();
        }

        public long Increment()
        {
            return this._counter.Increment();
        }

        public long IncrementBy(long value)
        {
            return this._counter.IncrementBy(value);
        }

        public void Reset()
        {
            // Reset sets the wrapped counter's raw value to zero through RawValue rather than
            // calling a reset method on it.
            this.RawValue = 0;
        }

        public long RawValue
        {
            get
            {
                return this._counter.RawValue;
            }
            set
            {
                this._counter.RawValue = value;
            }
        }
    }
}
