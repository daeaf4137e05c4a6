/*
 * Tests instrumentation on null counters. It covers the timers of the shared Counters instance,
 * ManualTimerPerformanceCounterWriter's average per operation in its unit,
 * SystemTimerPerformanceCounterWriter's tick and base pair, PauseCounter, and the calls that
 * check, create and delete the counter category. NullCounters swaps the process-wide instance,
 * which is one reason the tests run one at a time.
 */
using System;
using System.Diagnostics;
using System.Threading;
using Nokia.Multimedia.Euphoria.Common.Instrumentation;
using Xunit;

namespace Nokia.Multimedia.Euphoria.Common.Tests
{
    public class CountersTests
    {
        /// <summary>
        /// What an application does on Mono (see the README): null counters, set before Counters.Instance is made.
        /// </summary>
        internal static Counters NullCounters()
        {
            // The current instance is disposed first so that the next read of Instance builds a
            // new one under the null setting. Once that instance exists, UseNullCounters can't be
            // set back, as a later test expects.
            Counters.Instance.Dispose();
            Counters.UseNullCounters = true;
            return Counters.Instance;
        }

        private static NullPerformanceCounterWriter Counter(string name)
        {
            // Each writer gets category Test and the NumberOfItems64 type; the tests only read its
            // RawValue.
            return new NullPerformanceCounterWriter("Test", new CounterCreationData(name, string.Empty, PerformanceCounterType.NumberOfItems64));
        }

        [Fact]
        public void NullCountersTimeOperations()
        {
            Counters counters = NullCounters();

            ITimerPerformanceCounterWriter average = counters.CDTableOfContentsLookup;
            Assert.Equal(PerformanceCounterType.AverageTimer32, average.CounterType);
            average.Start();
            Assert.True(average.IsRunning);
            average.Stop(2);
            // IncrementBy(0) ends a measurement with no operations and returns the base value,
            // here the 2 counted by Stop(2).
            Assert.Equal(2, average.IncrementBy(0));

            ITimerPerformanceCounterWriter manual = counters.ShopViewStartUpTime;
            Assert.Equal("ShopViewStartUpTime", manual.CounterName);
            manual.Start();
            manual.Stop(3);
            Assert.Equal(3, manual.IncrementBy(0));
        }

        [Fact]
        public void TheManualWriterStoresTheAveragePerOperationInItsUnit()
        {
            NullPerformanceCounterWriter milliseconds = Counter("Milliseconds");
            NullPerformanceCounterWriter seconds = Counter("Seconds");
            NullPerformanceCounterWriter ticks = Counter("Ticks");
            var writers = new[]
            {
                new ManualTimerPerformanceCounterWriter(milliseconds, PerformanceCounterSubType.TimeInMilliseconds),
                new ManualTimerPerformanceCounterWriter(seconds, PerformanceCounterSubType.TimeInSeconds),
                new ManualTimerPerformanceCounterWriter(ticks, PerformanceCounterSubType.TimeInTicks),
            };

            Array.ForEach(writers, writer => writer.Start());
            // 120 ms over two operations averages about 60 ms, which the bounds below allow for
            // with slack for the timer.
            Thread.Sleep(120);
            writers[0].Pause();
            Assert.True(writers[0].IsPaused);
            // Pausing and then continuing at once must keep the ticks already measured.
            writers[0].Continue();
            Array.ForEach(writers, writer => writer.Stop(2));
            Assert.False(writers[0].IsPaused);

            Assert.InRange(milliseconds.RawValue, 55, 1000);
            // The seconds writer is expected to hold 1 for this sub-second average.
            Assert.Equal(1, seconds.RawValue);
            // At a frequency of 10,000,000 the lower bound is 550,000 ticks, which is 55 ms.
            Assert.InRange(ticks.RawValue, Stopwatch.Frequency * 55 / 1000, Stopwatch.Frequency);

            writers[0].Start();
            // A count of zero writes nothing, so the stored average stays in range.
            writers[0].Stop(0);
            Assert.InRange(milliseconds.RawValue, 55, 1000);
        }

        [Fact]
        public void TheSystemTimerWriterAddsTicksToItsCounterAndOperationsToItsBase()
        {
            NullPerformanceCounterWriter counter = Counter("Average");
            NullPerformanceCounterWriter baseCounter = Counter("AverageBase");
            SystemTimerPerformanceCounterWriter writer = new SystemTimerPerformanceCounterWriter(counter, baseCounter);

            writer.Start();
            Thread.Sleep(50);
            writer.Stop(3);
            long first = counter.RawValue;
            // The 45 ms bound, below the 50 ms sleep, allows for timer resolution; at 10,000,000
            // ticks per second it is 450,000 ticks.
            Assert.InRange(first, Stopwatch.Frequency * 45 / 1000, Stopwatch.Frequency);
            Assert.Equal(3, baseCounter.RawValue);

            writer.Start();
            Thread.Sleep(50);
            // Stop without a count adds one operation to the base, and the new ticks on top of the
            // first value.
            writer.Stop();
            Assert.InRange(counter.RawValue, first + Stopwatch.Frequency * 45 / 1000, first + Stopwatch.Frequency);
            Assert.Equal(4, baseCounter.RawValue);

            writer.Reset();
            Assert.Equal(0, counter.RawValue + baseCounter.RawValue);
        }

        [Fact]
        public void PauseCounterPausesARunningTimerAndContinuesItOnDispose()
        {
            SystemTimerPerformanceCounterWriter writer = new SystemTimerPerformanceCounterWriter(Counter("Average"), Counter("AverageBase"));
            writer.Start();
            Thread.Sleep(5);

            using (new PauseCounter(writer))
            {
                Assert.False(writer.IsRunning);
                // IsPaused needs ticks on the stopwatch, hence the short sleep after Start.
                Assert.True(writer.IsPaused);
            }
            Assert.True(writer.IsRunning);

            writer.Stop();
            using (new PauseCounter(writer))
            {
            }
            // A PauseCounter made for a stopped writer must not start it on dispose.
            Assert.False(writer.IsRunning);
        }

        [Fact]
        public void TheCounterStoreIsCheckedCreatedAndDeleted()
        {
            Counters counters = NullCounters();
            Assert.Throws<InvalidOperationException>(() => Counters.UseNullCounters = false);
            // An empty category name is refused with ArgumentNullException, just as a null one
            // would be.
            Assert.Throws<ArgumentNullException>(() => Counters.CategoryName = string.Empty);

            // Mono's store is too small for the category: it stays missing.
            Assert.False(Counters.CreateCounters());
            // The check returns the exception instead of throwing it. With no category,
            // GetMissingCounters returns null rather than a list.
            Assert.IsType<InvalidOperationException>(Counters.CheckCounterExistence());
            Assert.Null(Counters.GetMissingCounters());
            // GetCounterCreationData lists 53 entries for the category.
            Assert.Equal(53, Counters.GetCounterCreationData().Count);

            Counters.DeleteCounters();
            // After DeleteCounters, Instance must hand out a new object, not the disposed one.
            Assert.NotSame(counters, Counters.Instance);
        }
    }
}
