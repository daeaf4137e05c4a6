namespace Nokia.Multimedia.Euphoria.Transfer
{
    /// <summary>
    /// The transfer status of an item.
    /// </summary>
    public enum TransferStatus
    {
        /// <summary>
        /// The item is waiting to be transferred.
        /// </summary>
        Pending,

        /// <summary>
        /// The item is being transfered right now.
        /// </summary>
        InProgress,

        /// <summary>
        /// The item has been transfered successfully.
        /// </summary>
        Successful,

        /// <summary>
        /// The transfer failed with an error.
        /// </summary>
        Failed,

        /// <summary>
        /// The transfer was aborted without an error.
        /// </summary>
        Aborted
    }
}
