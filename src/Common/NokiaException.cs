using System;
using System.Runtime.Serialization;

namespace Nokia.Multimedia.Euphoria.Common
{
    /// <summary>
    /// The exception that is thrown when an error occurs and there are no better choices. Custom exceptions can also be derived from this class.
    /// </summary>
    [Serializable]
    public class NokiaException : Exception 
    {
        /// <summary>
        /// Creates a new <see cref="NokiaException"/> without a message and with an initialized <see cref="Exception.InnerException"/> property.
        /// </summary>
        public NokiaException() 
        {
        }

        /// <summary>
        /// Creates a new <see cref="NokiaException"/> with the specified message and with an initialized <see cref="Exception.InnerException"/> property.
        /// </summary>
        /// <param name="message">The message of the new NokiaException.</param>
        public NokiaException(string message) : base(message)
        {
        }

        /// <summary>
        /// Creates a new <see cref="NokiaException"/> with the specified message and inner exception.
        /// </summary>
        /// <param name="message">The message of the new NokiaException.</param>
        /// <param name="inner">An inner exception which caused the creation of this <see cref="NokiaException"/>.</param>
        public NokiaException(string message, Exception inner) : base(message, inner)
        {
        }

#pragma warning disable 1591
        /// <summary>
        /// Deserialization uses this constructor to rebuild the exception. It is protected so that
        /// derived serializable exceptions can chain to it.
        /// </summary>
        protected NokiaException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
#pragma warning restore 1591

        /// <summary>
        /// Creates and returns a string representation of the <see cref="NokiaException"/>.
        /// </summary>
        /// <returns>A string representation of the <see cref="NokiaException"/>.</returns>
        public override string ToString() 
        {
            // Only the message is returned, so the type name, stack trace and inner exception are
            // left out of the string. With the parameterless constructor this is the framework's
            // default message.
            return Message;
        }
    }
}
