namespace Nokia.Multimedia.Euphoria.Store
{
    /// <summary>
    /// This service contains references for controlling and interacting
    /// with the browser for the store
    /// </summary>
    public interface IBrowserInteraction
    {
        /// <summary>
        /// Gets a store script instance for this browser
        /// </summary>
        IStoreScript StoreScript { get; }

        /// <summary>
        /// Gets a store user instance for the currnetly logged in user
        /// </summary>
        IStoreUser StoreUser { get; }
    }
}
