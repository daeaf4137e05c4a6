namespace Nokia.Multimedia.Euphoria.Store
{
    /// <summary>
    /// This interface provides access to the current host in use
    /// </summary>
    public interface IHostProvider
    {
        /// <summary>
        /// Get the current host URL
        /// </summary>
        string Host { get; }
    }
}
