using System;
using System.Diagnostics;
using System.Runtime.Serialization;

namespace Nokia.Multimedia.Euphoria.Common
{
    /// <summary>
    /// exception class for cal invalid in the current application implementation domain
    /// </summary>
    [Serializable]
    public class InvalidDomainException : NokiaException
    {
        /// <summary>
        /// Initializes a new instance of the InvalidDomainException class.
        /// </summary>
        [DebuggerHidden]
        public InvalidDomainException()
            : base()
        { }
        
        /// <summary>
        /// Initializes a new instance of the InvalidDomainException class.
        /// </summary>
        /// <param name="message"> message to be written</param>
        [DebuggerHidden]
        public InvalidDomainException(string message)
            : base(message)
        { }

        /// <summary>
        /// Initializes a new instance of the InvalidDomainException class.
        /// </summary>
        /// <param name="message">message to be written</param>
        /// <param name="inner">exception to be written</param>
        [DebuggerHidden]
        public InvalidDomainException(string message, Exception inner)
            : base(message, inner)
        { }

        /// <summary>
        /// Initializes a new instance of the InvalidDomainException class.
        /// </summary>
        /// <param name="info">object to serialize</param>
        /// <param name="context">serialization info</param>
        [DebuggerHidden]
        protected InvalidDomainException(SerializationInfo info, StreamingContext context)
            : base(info, context) { }

    }
}
