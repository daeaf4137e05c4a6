using System;
using System.Runtime.Serialization;

namespace Nokia.Multimedia.Euphoria.Common
{
    /// <summary>
    /// The exception that is thrown when an error occurs when creating an object.
    /// </summary>
    [Serializable]
    public sealed class ObjectCreationException : NokiaException 
    {
        /// <summary>
        /// Creates a new <see cref="ObjectCreationException"/> without a message and with an initialized <see cref="Exception.InnerException"/> property.
        /// </summary>
        public ObjectCreationException() 
        {
        }

        /// <summary>
        /// Creates a new <see cref="ObjectCreationException"/> with the specified message and with an initialized <see cref="Exception.InnerException"/> property.
        /// </summary>
        /// <param name="message">The message of the new <see cref="ObjectCreationException"/>.</param>
        public ObjectCreationException(string message) : base(message)
        {
        }

        /// <summary>
        /// Creates a new <see cref="ObjectCreationException"/> with the specified message and inner exception.
        /// </summary>
        /// <param name="message">The message of the new <see cref="ObjectCreationException"/>.</param>
        /// <param name="inner">An inner exception which caused the creation of this <see cref="ObjectCreationException"/>.</param>
        public ObjectCreationException(string message, Exception inner) : base(message, inner)
        {
        }

        /// <summary>
        /// Deserialization uses this constructor to restore the exception from its serialized
        /// state. It is private because the class is sealed, so no derived type needs to chain to
        /// it.
        /// </summary>
        private ObjectCreationException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
