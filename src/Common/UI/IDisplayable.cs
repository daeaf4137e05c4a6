namespace Nokia.Multimedia.Euphoria.UI
{
    /// <summary>
    /// An object that can be displayed within the UI.
    /// </summary>
    public interface IDisplayable
    {
        /// <summary>
        /// The name to display.
        /// </summary>
        string DisplayName { get; }
    }
}
