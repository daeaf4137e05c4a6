using System;

namespace Nokia.Multimedia.Euphoria.Common.MPlatformExceptions
{
    /// <summary>
    /// The exception that is thrown when MPlatform reports that an operation was aborted.
    /// </summary>
    [Serializable]
    public class OperationAbortedException : NokiaComException
    {
        /// <summary>
        /// Creates a new <see cref="OperationAbortedException"/> with the MPlatform message and the COM exception that carried it.
        /// </summary>
        /// <param name="message">The message of the exception.</param>
        /// <param name="innerException">The COM exception reported by MPlatform.</param>
        public OperationAbortedException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
