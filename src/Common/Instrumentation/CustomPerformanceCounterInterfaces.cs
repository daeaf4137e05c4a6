using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.ConstrainedExecution;

namespace Nokia.Multimedia.Euphoria.Common.Instrumentation
{
    /// <summary>
    /// Custom performance counter capability.
    /// </summary>
    internal enum PerformanceCounterSubType
    {
        /// <summary>
        /// No sub-type used by this counter
        /// </summary>
        None = 0,

        /// <summary>
        /// Time stored in the counter is always in milliseconds.
        /// </summary>
        TimeInMilliseconds = 1,

        /// <summary>
        /// Time stored in the counter is always in seconds.
        /// </summary>
        TimeInSeconds = 2,

        /// <summary>
        /// Time stored in the counter is always in ticks.
        /// </summary>
        TimeInTicks = 3
    }

    /// <summary>
    /// Custom performance counter provides abstraction from a category and counter.
    /// </summary>
    public interface IPerformanceCounterWriter
    {
        /// <summary>
        /// Gets the category name in which this counter writer has access to.
        /// </summary>
        string CategoryName { get; }

        /// <summary>
        /// Gets the counter name in which this counter writer has access to.
        /// </summary>
        string CounterName { get; }

        /// <summary>
        /// Gets the type of performance counter.
        /// </summary>
        [MonitoringDescription("CounterType")]
        PerformanceCounterType CounterType { get; }

        /// <summary>
        /// Decrements counter by one.
        /// </summary>
        /// <returns>Decrements the counter atomically by one and returns the resulting value.</returns>
        long Decrement();

        /// <summary>
        /// Increments counter by one.
        /// </summary>
        /// <returns>Increments the counter atomically by one and returns the resulting value.</returns>
        long Increment();

        /// <summary>
        /// Increments the counter atomically by the specified amount and returns the resulting value.
        /// </summary>
        /// <param name="value">The second operand; the value by which to increment the value of the counter. This value can be negative.</param>
        /// <returns>Increments the counter atomically by the specified amount and returns the resulting value.</returns>
        [ReliabilityContract(Consistency.WillNotCorruptState, Cer.MayFail)]
        long IncrementBy(long value);

        /// <summary>
        /// Resets counter to zero.
        /// </summary>
        void Reset();
    }

    /// <summary>
    /// Custom performance counter provides abstraction from a category and counter.
    /// </summary>
    public interface ISimplePerformanceCounterWriter : IPerformanceCounterWriter
    {
        /// <summary>
        /// Gets or sets the recorded measurement without using a calculation.  No other counter data is used.
        /// </summary>
        [Browsable(false)]
        [MonitoringDescription("PC_RawValue")]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        long RawValue { get; set; }
    }

    /// <summary>
    /// Timer performance counter writer.
    /// </summary>
    public interface ITimerPerformanceCounterWriter : IPerformanceCounterWriter
    {
        /// <summary>
        /// Cancels the running timer writer and resets the elapsed time and stopwatch.
        /// </summary>
        void Cancel();

        /// <summary>
        /// Continues the timer by the amount of time between the start/pause and the current time to when the timer was stopped.
        /// </summary>
        void Continue();

        /// <summary>
        /// Gets a value indicating whether this timer writer is running.
        /// </summary>
        bool IsRunning { get; }

        /// <summary>
        /// Pauses the timer in order to provide timing information between some operations that have started and stopped.
        /// </summary>
        void Pause();

        /// <summary>
        /// Gets a value indicating whether this timer writer is paused.
        /// </summary>
        bool IsPaused { get; }

        /// <summary>
        /// Starts the timer to record the elapsed time with the system. Timer starts with the first instance of the timer performance counter writer.
        /// </summary>
        void Start();

        /// <summary>
        /// Stops the timer from recording the elapsed time with the system and starts it again, if the timer where running before this method was called.
        /// </summary>
        void Stop();

        /// <summary>
        /// Stops the timer from recording the elapsed time with the mslab performance counter library.
        /// </summary>
        /// <param name="numberOfOperations">The number of times the work was completed during this interval.</param>
        void Stop(long numberOfOperations);
    }
}
