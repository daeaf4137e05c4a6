using System;
using System.Runtime.CompilerServices;

namespace Nokia.Multimedia.Euphoria.Store
{
    /// <summary>
    /// This interface provides methods to invoke actions in the web browser
    /// provided by the store
    /// </summary>
    public interface IStoreScript
    {
        /// <summary>
        /// Get or sets a value in store's windows that indicates
        /// whether currently url is secure page
        /// </summary>
        bool IsCurrentPageSecure { get; set; }

        /// <summary>
        /// An event that is fired whenever the close store dialogs is occured.
        /// </summary>
        event EventHandler CloseStoreDialogs;

        /// <summary>
        /// An event that is fired when the navigation action to the Store fails on the WebBrowser.
        /// </summary>
        event EventHandler NavigationError;
    }
}
