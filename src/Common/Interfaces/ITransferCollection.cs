using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Collections.Specialized;
using System.Windows;

namespace Nokia.Multimedia.Euphoria.Transfer
{
    /// <summary>
    /// A Euphoria behavioral collection descriptor which exposes events
    /// and properties around the transfer. For example, asking the collection
    /// to return the number of errors or number of successfuly transfers.
    /// </summary>
    public interface ITransferCollection : INotifyPropertyChanged, IEnumerable<ITransferTask>, INotifyCollectionChanged
    {
        /// <summary>
        /// Gets the total count of the items in a batch set.
        /// </summary>
        int TotalCount { get; }

        /// <summary>
        /// Gets a value indicating whether this instance has user initiated transfers pending.
        /// </summary>
        bool HasUserInitiatedTransfers { get; set; }

        /// <summary>
        /// Gets the non pending count.
        /// </summary>
        int NonPendingCount { get; }

        /// <summary>
        /// Resets this instance.
        /// </summary>
        void Reset();

        /// <summary>
        /// Gets the added count, count that the user added to the burn.
        /// </summary>
        int AddedCount { get; }

        /// <summary>
        /// Gets the successful transfer count, count that were successful during transfer process.
        /// </summary>
        int SuccessfulCount { get; }

        /// <summary>
        /// Gets the error count, count that contains an error during the transfer process.
        /// </summary>
        int ErrorCount { get; }

        /// <summary>
        /// Gets the finished count, count for the successful transfers plus error transfers.
        /// </summary>
        int FinishedCount { get; }

        /// <summary>
        /// Gets the in progress count, count for items that are initalized and are transferring.
        /// </summary>
        int InProgressCount { get; }

        /// <summary>
        /// Gets the pending count, count that have been added but are waiting to be processed.
        /// </summary>
        int PendingCount { get; }

        /// <summary>
        /// Gets the remaining count needed in order to complete transfer.
        /// </summary>
        int RemainingCount { get; }

        /// <summary>
        /// This event is fired when a batch or queue of items that is getting transferred is about to begin.
        /// </summary>
        event EventHandler BatchStarted;

        /// <summary>
        /// This event is fired when a batch or queue of items that is getting transferred has completed.
        /// </summary>
        event EventHandler BatchCompleted;

        /// <summary>
        /// This event is fired when a retry is initiated.
        /// </summary>
        event EventHandler TransferRetryInitiated;
    }
}
