using System;
using System.Runtime.Serialization;

namespace Nokia.Multimedia.Euphoria.Common
{
  /// <summary>
  /// The exception thrown when an invalid configuration is used to create the 
  /// objects from the Factory.</summary>
  [Serializable]
  public class FactoryConfigurationException : Exception
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="FactoryConfigurationException"/> class.
    /// </summary>
    public FactoryConfigurationException() : base() {}
    /// <summary>
    /// Initializes a new instance of the <see cref="FactoryConfigurationException"/> class.
    /// </summary>
    /// <param name="message">The message.</param>
    public FactoryConfigurationException(string message) : base(message) { }
    /// <summary>
    /// Initializes a new instance of the <see cref="FactoryConfigurationException"/> class.
    /// </summary>
    /// <param name="message">The message.</param>
    /// <param name="innerException">The inner exception.</param>
    public FactoryConfigurationException(string message, Exception innerException) :
      base(message, innerException) { }
    /// <summary>
    /// Initializes a new instance of the <see cref="FactoryConfigurationException"/> class.
    /// </summary>
    /// <param name="info">The <see cref="SerializationInfo"/> that holds the serialized object data about the exception being thrown.</param>
    /// <param name="context">The <see cref="StreamingContext"/> that contains contextual information about the source or destination.</param>
    protected FactoryConfigurationException(
      SerializationInfo info,
      StreamingContext context) :
      base(info, context) { }
  }
}
