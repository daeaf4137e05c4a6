namespace Nokia.Multimedia.Euphoria.Store
{
    /// <summary>
    /// Service license update for streaming files and update the 
    /// item with the token
    /// </summary>
    public interface IStreamingProvider
    {
        /// <summary>
        /// Update the item with license and token
        /// </summary>
        /// <param name="item">Item  to acquire a license</param>
        /// <returns>Return true if license and token were updated successfully, otherwise false</returns>
        bool UpdateItemToken(object item);
    }
}
