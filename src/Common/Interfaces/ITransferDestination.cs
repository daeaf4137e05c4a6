namespace Nokia.Multimedia.Euphoria.Transfer
{
    /// <summary>
    /// Represents the destination for a transfer, such as syncing to a portable media player
    /// or writing to a CD.
    /// </summary>
    public interface ITransferDestination
    {
        /// <summary>
        /// Determines whether this instance can transfer the specified item.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <returns>
        /// 	<c>true</c> if this instance can transfer the specified item; otherwise, <c>false</c>.
        /// </returns>
        bool CanTransferItem(ITransferable item);

        /// <summary>
        /// Gets a task that can be enqueued on this transfer destination.
        /// </summary>
        /// <param name="item">Thet ITransferabel item.</param>
        /// <param name="source">The ITransferSource in which this item is acquired from.</param>
        /// <returns>A ITransferTask item.</returns>
        ITransferTask GetTask(ITransferable item, ITransferSource source);

        /// <summary>
        /// Gets a value indicating whether this instance is currently transferring.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance is currently transferring; otherwise, <c>false</c>.
        /// </value>
        bool IsTransferring { get; }

        /// <summary>
        /// Gets the free space of the transfer destination in bytes
        /// </summary>
        /// <value>The free space in the bytes, or 0 if the space is not known</value>
        long FreeSpace { get; }
    }
}
