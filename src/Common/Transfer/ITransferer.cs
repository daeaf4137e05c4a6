namespace Nokia.Multimedia.Euphoria.Transfer
{
    /// <summary>
    /// Transfers an item from a source to a destination.
    /// </summary>
    public interface ITransferer
    {
        /// <summary>
        /// Adds a transfer task.
        /// </summary>
        /// <param name="task">The transfer task to add.</param>
        void Add(ITransferTask task);

        /// <summary>
        /// Gets a task for an item.
        /// </summary>
        /// <param name="item">The item to transfer.</param>
        /// <param name="source">The source from which to transfer the file.</param>
        /// <param name="destination">The destination of the item to transfer.</param>
        /// <returns>The transfer task, or null if not found.</returns>
        ITransferTask GetTask(ITransferable item, ITransferSource source, ITransferDestination destination);

        /// <summary>
        /// Enqueues an item for transfer.
        /// </summary>
        /// <param name="item">The item to transfer.</param>
        /// <param name="source">The source from which to transfer the file.</param>
        /// <param name="destination">The destination of the item to transfer.</param>
        /// <returns>The transfer task for the item.</returns>
        ITransferTask Enqueue(ITransferable item, ITransferSource source,
            ITransferDestination destination);
    }
}
