using System.Windows;
namespace Nokia.Multimedia.Euphoria.Transfer
{
    /// <summary>
    /// Represents the source for a transfer, such as sourcing from a local library or a CD.
    /// </summary>
    public interface ITransferSource
    {
        /// <summary>
        /// Gets a task that can be enqueued on this transfer destination.
        /// </summary>
        /// <param name="item">Thet ITransferabel item.</param>
        /// <param name="destination">The ITransferDestination in which this item is going to be deposited to.</param>
        /// <returns>A ITransferTask item.</returns>
        ITransferTask GetTask(ITransferable item, ITransferDestination destination);

        /// <summary>
        /// Gets a value indicating whether this instance is currently transferring.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance is currently transferring; otherwise, <c>false</c>.
        /// </value>
        bool IsTransferring { get; }
    }
}
