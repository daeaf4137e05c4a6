using System;

namespace Nokia.Multimedia.Euphoria.Common
{
    /// <summary>
    /// The exception that represents an error thrown by a web service; see <see cref="WebServiceExceptionEventArgs"/>.
    /// </summary>
    [Serializable]
    public class WebServiceException : NokiaException
    {
    }
}
