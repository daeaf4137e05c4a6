using System;

namespace Nokia.Multimedia.Euphoria.Transfer
{
    /// <summary>
    /// The data of the <see cref="ITransferTask.Started"/> and <see cref="ITransferTask.Completed"/> events.
    /// </summary>
    public class TransferEventArgs : EventArgs
    {
    }

    /// <summary>
    /// The data of the <see cref="ITransferTask.StatusChanged"/> event.
    /// </summary>
    public class TransferStatusChangedEventArgs : EventArgs
    {
    }
}
