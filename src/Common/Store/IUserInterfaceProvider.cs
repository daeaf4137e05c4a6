using System.Windows.Data;

namespace Nokia.Multimedia.Euphoria.Store
{
    /// <summary>
    /// This object provides access to the userinterface of the store, such as
    /// page structure and menus.
    /// </summary>
    public interface IUserInterfaceProvider
    {
        /// <summary>
        /// Gets the chrome definition for the current loaded store
        /// </summary>
        XmlDataProvider ChromeDefinition { get; }

        /// <summary>
        /// Gets the menu definition for the loaded store
        /// </summary>
        XmlDataProvider MenuDefinition { get; }
    }
}
