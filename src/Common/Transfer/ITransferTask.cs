using System.ComponentModel;

namespace Nokia.Multimedia.Euphoria.Transfer
{
    /// <summary>
    /// A task that can be started. Represents the transferring of an item from a source to a
    /// destination.
    /// </summary>
    public interface ITransferTask : INotifyPropertyChanged
    {
        /// <summary>
        /// Occurs when the transfer has been successfully completed.
        /// </summary>
        event System.EventHandler<TransferEventArgs> Completed;

        /// <summary>
        /// Occurs when the task acquires the resources necessary to start transferring.
        /// </summary>
        event System.EventHandler<TransferEventArgs> Started;

        /// <summary>
        /// The source of the item to transfer.
        /// </summary>
        ITransferSource Source { get; }

        /// <summary>
        /// The destination of the item to transfer.
        /// </summary>
        ITransferDestination Destination { get; }

        /// <summary>
        /// Gets the transferred progress.
        /// </summary>
        int Progress { get; }

        /// <summary>
        /// The current status of the transfer.
        /// </summary>
        TransferStatus Status { get; }

        /// <summary>
        /// The total size in bytes of the transfer.
        /// </summary>
        long Size { get; }

        /// <summary>
        /// Occurs when the transfer's status has been changed.
        /// </summary>
        event System.EventHandler<TransferStatusChangedEventArgs> StatusChanged;

        /// <summary>
        /// The transferable item of this task.
        /// </summary>
        ITransferable Item { get; }

        /// <summary>
        /// Starts the transfer task.
        /// </summary>
        void Start();
    }
}
