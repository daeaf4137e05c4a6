/*
 * Tests BackgroundWorker's queue. Items added with AddItem must be handled one at a time, in
 * order, on a background thread at the constructor's priority, with one ProcessStarted and one
 * ProcessCompleted around the batch. A handler that throws must not stop later items. AbortProcess
 * must drop queued items, wait for the running one, and raise ProcessAborted instead of
 * ProcessCompleted.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Xunit;

namespace Nokia.Multimedia.Euphoria.Common.Tests
{
    public class BackgroundWorkerTests
    {
        [Fact]
        public void AddItemProcessesItemsInOrderOnABackgroundThread()
        {
            List<object> processed = new List<object>();
            List<string> events = new List<string>();
            List<string> threads = new List<string>();
            using (BackgroundWorker worker = new BackgroundWorker(ThreadPriority.BelowNormal))
            using (ManualResetEvent release = new ManualResetEvent(false))
            using (ManualResetEvent completed = new ManualResetEvent(false))
            {
                worker.ProcessStarted += delegate { events.Add("started"); };
                worker.ProcessItem += (sender, e) =>
                {
                    // Blocking the first item until all three are added keeps them in one run,
                    // which is why a single started and completed pair is expected.
                    release.WaitOne();
                    threads.Add(Thread.CurrentThread.IsBackground + " " + Thread.CurrentThread.Priority);
                    processed.Add(((ProcessItemEventArgs) e).Item);
                };
                worker.ProcessCompleted += delegate { events.Add("completed"); completed.Set(); };

                worker.AddItem(this, 1);
                worker.AddItem(this, 2);
                worker.AddItem(this, 3);
                release.Set();

                Assert.True(completed.WaitOne(TimeSpan.FromSeconds(10)));
            }

            Assert.Equal(new object[] { 1, 2, 3 }, processed);
            Assert.Equal(new[] { "started", "completed" }, events);
            // The set collapses the per-item entries, so every item must have run on a background
            // thread at BelowNormal.
            Assert.Equal(new[] { "True BelowNormal" }, new HashSet<string>(threads));

            // The test host lets a background thread die of an exception: the next item still gets processed.
            using (BackgroundWorker worker = new BackgroundWorker(ThreadPriority.Normal))
            using (AutoResetEvent handled = new AutoResetEvent(false))
            {
                worker.ProcessItem += delegate
                {
                    handled.Set();
                    throw new InvalidOperationException();
                };
                worker.AddItem(this, 1);
                // An AutoResetEvent clears after each wait, so the second wait below needs a
                // second, fresh Set from the second item.
                Assert.True(handled.WaitOne(TimeSpan.FromSeconds(10)));
                // The pause lets the failing first item finish before the second is added, so the
                // second signal shows the worker still runs items after a failure.
                Thread.Sleep(100);
                worker.AddItem(this, 2);
                Assert.True(handled.WaitOne(TimeSpan.FromSeconds(5)));
            }
        }

        [Fact]
        public void AbortProcessClearsTheQueueAndRaisesProcessAborted()
        {
            List<object> processed = new List<object>();
            bool aborted = false;
            bool completed = false;
            using (BackgroundWorker worker = new BackgroundWorker(ThreadPriority.Normal))
            using (ManualResetEvent processing = new ManualResetEvent(false))
            using (ManualResetEvent release = new ManualResetEvent(false))
            {
                worker.ProcessItem += (sender, e) =>
                {
                    // Signalling from inside the handler proves item 1 is running, so item 2 is
                    // still queued when AbortProcess starts.
                    processing.Set();
                    release.WaitOne();
                    processed.Add(((ProcessItemEventArgs) e).Item);
                };
                worker.ProcessAborted += delegate { aborted = true; };
                worker.ProcessCompleted += delegate { completed = true; };
                worker.AddItem(this, 1);
                worker.AddItem(this, 2);
                Assert.True(processing.WaitOne(TimeSpan.FromSeconds(10)));

                // AbortProcess gets its own thread because it blocks until item 1 ends, and item 1
                // ends only when this thread sets release.
                Thread abort = new Thread(worker.AbortProcess);
                abort.Start();
                // AbortProcess waits for the item being processed once it has cleared the queue
                while (abort.ThreadState != ThreadState.WaitSleepJoin)
                {
                    // Releasing item 1 only after the abort thread blocks ensures the queue is
                    // already cleared; releasing earlier could let item 2 start.
                    Thread.Sleep(5);
                }
                release.Set();

                Assert.True(abort.Join(TimeSpan.FromSeconds(10)));
            }

            // Item 2 was removed from the queue, so only item 1 reaches the list.
            Assert.Equal(new object[] { 1 }, processed);
            Assert.True(aborted);
            Assert.False(completed);
        }
    }
}
