/*
 * Unit tests for several small helpers: an async result whose wait handle is signalled by
 * completion or by disposal, an operation result whose message falls back from its text to its
 * number to its item, a read-only collection over a source list, and an enum-description lookup.
 */
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Threading;
using Xunit;

namespace Nokia.Multimedia.Euphoria.Common.Tests
{
    public class SmallJobsTests
    {
        /// <summary>
        /// Ring carries a Description attribute and Silent has none, so both lookup outcomes are
        /// covered.
        /// </summary>
        private enum Tone
        {
            [Description("Ring tone")]
            Ring,
            Silent
        }

        [Fact]
        public void AsyncResultCompletesAndDisposeReleasesAWaiter()
        {
            NokiaSimpleAsyncResult completed = new NokiaSimpleAsyncResult();
            Assert.False(completed.IsCompleted);
            completed.Complete();
            Assert.True(completed.IsCompleted);
            Assert.True(completed.AsyncWaitHandle.WaitOne(0));

            NokiaSimpleAsyncResult disposed = new NokiaSimpleAsyncResult();
            WaitHandle handle = disposed.AsyncWaitHandle;
            bool released = false;
            Thread waiter = new Thread(() => released = handle.WaitOne(TimeSpan.FromSeconds(10)));
            waiter.Start();
            // Spin until the waiter is blocked so that Dispose runs while a wait is pending, not
            // before it begins.
            while (waiter.ThreadState != ThreadState.WaitSleepJoin)
            {
                Thread.Sleep(5);
            }
            disposed.Dispose();
            Assert.True(waiter.Join(TimeSpan.FromSeconds(10)));
            Assert.True(released);
            // Disposal releases the waiter but does not mark the result completed; Complete still
            // works afterwards.
            Assert.False(disposed.IsCompleted);
            disposed.Complete();
            Assert.True(disposed.IsCompleted);
        }

        [Fact]
        public void OperationResultMessageFallsBackToTheDetailThenTheItem()
        {
            Assert.Equal("saved", new OperationResult("a.mp3", "saved", 5, true).Message);
            // An empty detail counts as missing, so the message falls back to the number 5,
            // rendered as "5".
            Assert.Equal("5", new OperationResult("a.mp3", "", 5, false).Message);
            Assert.Equal("a.mp3", new OperationResult("a.mp3", null, false).Message);
            Assert.Null(new OperationResult(null, null, false).Message);

            ObservableCollection<OperationResult> list = new ObservableCollection<OperationResult>();
            OperationResultCollection results = new OperationResultCollection(list);
            // The item is added to the source after wrapping, and the wrapper's count of one shows
            // it reads the live list.
            list.Add(new OperationResult("a.mp3", null, true));
            Assert.Single(results);
            Assert.True(((IList) results).IsReadOnly);
            Assert.Throws<NotSupportedException>(() => ((IList) results).Add(new OperationResult(null, "x", true)));
        }

        [Fact]
        public void EnumDescriptionIsTheDescriptionAttributesText()
        {
            Assert.Equal("Ring tone", EnumHelper.GetEnumDescription(Tone.Ring));
            Assert.Equal(string.Empty, EnumHelper.GetEnumDescription(Tone.Silent));
            // A null value yields an empty string, as a value without the attribute does.
            Assert.Equal(string.Empty, EnumHelper.GetEnumDescription(null));
        }
    }
}
