/*
 * Keeps a counter value in a private long field instead of a system performance counter, taking
 * its name and type from the supplied CounterCreationData. Every update goes through Interlocked,
 * so concurrent increments, adds and assignments are atomic.
 */
using System.Diagnostics;
using System.Threading;

namespace Nokia.Multimedia.Euphoria.Common.Instrumentation
{
    internal class NullPerformanceCounterWriter : ISimplePerformanceCounterWriter
    {
        private long _rawValue;
        private string _categoryName;
        private CounterCreationData _counterCreationData;

        internal NullPerformanceCounterWriter(string categoryName, CounterCreationData counterCreationData)
        {
            _categoryName = categoryName;
            _counterCreationData = counterCreationData;
        }

        public string CategoryName
        {
            get { return this._categoryName; }
        }

        public string CounterName
        {
            get { return this._counterCreationData.CounterName; }
        }

        public PerformanceCounterType CounterType
        {
            get { return this._counterCreationData.CounterType; }
        }

        public long Decrement()
        {
            // Like the other update methods, this returns the value after the change, as the
            // Interlocked call reports it.
            return Interlocked.Decrement(ref this._rawValue);
        }

        public long Increment()
        {
            return Interlocked.Increment(ref this._rawValue);
        }

        public long IncrementBy(long value)
        {
            return Interlocked.Add(ref this._rawValue, value);
        }

        public void Reset()
        {
            // Resetting is just an atomic assignment of zero through the RawValue setter.
            this.RawValue = 0;
        }

        public long RawValue
        {
            get
            {
                return this._rawValue;
            }
            set
            {
                // Exchange keeps an assignment from interleaving with a concurrent Interlocked
                // increment or add.
                Interlocked.Exchange(ref this._rawValue, value);
            }
        }
    }
}
