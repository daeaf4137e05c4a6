namespace Nokia.Multimedia.Euphoria.Common.Globalization
{
    /// <summary>
    /// Provides a custom culture that can be registered with the system.
    /// </summary>
    public interface ICustomCultureProvider
    {
        /// <summary>
        /// Registers the custom culture.
        /// </summary>
        void Register();

        /// <summary>
        /// Unregisters the custom culture.
        /// </summary>
        void Unregister();
    }
}
