using System;

namespace Nokia.Multimedia.Euphoria.Status
{
    /// <summary> 
    /// Contains event data for the originator , IStatusManager implementations and to the subscribers
    /// when an item to be send up to status management system.
    /// </summary>
    public class StatusEventArgs :EventArgs
    {
        private INotification _item;

        /// <summary>
        /// Constructor to initialize the status item.
        /// </summary>
        /// <param name="item">Status item to process.</param>
        /// <returns>Initializes a new instance of class, StatusEventArgs </returns>
        public StatusEventArgs(INotification item)
        {
            // Stored without a null check, so StatusItem may be null.
            _item = item;
        }
        /// <summary>
        /// Gets the status item to process.
        /// </summary>
        /// <value> The status item to process.</value>
        public INotification StatusItem
        {
            // Read-only, so every subscriber sees the same item reference the originator passed
            // in.
            get { return _item; }
        }
    }

}
