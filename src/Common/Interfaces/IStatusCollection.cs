using System;
using System.Collections.Generic;
using System.Collections.Specialized;

namespace Nokia.Multimedia.Euphoria.Status
{
    /// <summary>
    /// A status instance is something we can render in the popup or keep in the notifications area.
    /// </summary>
    public interface IStatusCollection : IEnumerable<INotification>, INotifyCollectionChanged
    {
        /// <summary>
        /// Occurs when a status has been added to this collection.
        /// This can be used to show or display a message when a an operation such as burn has been initiated.
        /// </summary>
        event EventHandler<StatusEventArgs> StatusAdded;

        /// <summary>
        /// Occurs when a status has been explicity hidden from this collection.
        /// This can be used to hide a message when status of operation is completed such as the burn was complete.
        /// </summary>
        event EventHandler<StatusEventArgs> StatusHidden;

        /// <summary>
        /// Adds the specified status to this collection.
        /// </summary>
        /// <param name="item">A message instance.</param>
        void AddStatus(INotification item);

        /// <summary>
        /// Hides the specified status to this collection.
        /// </summary>
        /// <param name="item">A message instance.</param>
        void HideStatus(INotification item);
    }
}
