using System;

namespace Nokia.Multimedia.Euphoria.Status
{
    /// <summary>
    /// A notification instance is something we can render in the popup or keep in the notifications section.
    /// </summary>
    public interface INotification
    {
        /// <summary>
        /// Occurs when the status is clicked. This is typically only used when
        /// the status is actionable.
        /// </summary>
        event EventHandler NotificationClicked;

        /// <summary>
        /// Gets the type of this notification, information, warning or error.
        /// </summary>
        StatusType Type { get; }

        /// <summary>
        /// Gets the progress of this notification.
        /// </summary>
        IProgress Progress { get; }

        /// <summary>
        /// Indicate whether this is a one time message.
        /// </summary>
        bool IsOneTimeMessage { get; set; }

        /// <summary>
        /// The primary localized message, this can be the primary body of information for information status 
        /// and such as "Checking for updates".
        /// This is typically the large font entry in the status message.
        /// </summary>
        string Message { get; set; }

        /// <summary>
        /// Additional description or supporting information
        /// This is typically the smaller font entry in the status message.
        /// </summary>
        string Description { get; set; }

        /// <summary>
        /// Gets the function of the this status or the page it belongs to.
        /// For example: <see cref="StatusFunction.Library"/>or <see cref="StatusFunction.Rip"/>.
        /// </summary>
        StatusFunction Function { get; set; }
    }
}
