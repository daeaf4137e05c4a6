using System;

namespace Nokia.Multimedia.Euphoria.Status
{
    /// <summary>
    /// Abstraction used to contain progress information
    /// when handling operations that require notification
    /// and progress. This can be used to show a progress bar
    /// for non-media file processing operations.
    /// </summary>
    public interface IProgress
    {
        /// <summary>
        /// Gets the elapsed time of this operation.
        /// </summary>
        TimeSpan ElapsedTime { get; }

        /// <summary>
        /// Gets or sets the percent complete of this operation.
        /// </summary>
        float Percent { get; set; }

        /// <summary>
        /// Gets the time remaining of this operation.
        /// </summary>
        TimeSpan RemainingTime { get; }

        /// <summary>
        /// Starts progress recording.
        /// </summary>
        void StartProgress();
    }
}
