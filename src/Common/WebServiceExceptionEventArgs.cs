using System;

namespace Nokia.Multimedia.Euphoria.Common
{
    public class WebServiceExceptionEventArgs : EventArgs
    {
        private WebServiceException exception;

        private WebServiceSource webServiceType;

        /// <summary>
        /// Default constructor
        /// </summary>
        /// <param name="source">Web service that raised the exception</param>
        /// <param name="error">WebServiceException object representing the Exception that was thrown by the web service</param>
        public WebServiceExceptionEventArgs(WebServiceSource source, WebServiceException error)
        {
            this.exception = error;
            this.webServiceType = source;
        }

        /// <summary>
        /// Property representing the exception to send to the listener
        /// </summary>
        public WebServiceException Error
        {
            get
            {
                return this.exception;
            }
        }

        public WebServiceSource Source
        {
            get
            {
                return this.webServiceType;
            }
            set
            {
                this.webServiceType = value;
            }
        }
    }

    /// <summary>
    /// Enum used to idenfity with web service to connect to
    /// </summary>
    public enum WebServiceSource
    {
        Recommendations,
        Prices,
        Downloads,
        Statistics
    }
}
