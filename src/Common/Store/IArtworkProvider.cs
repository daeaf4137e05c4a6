using System.Drawing;
using Nokia.Multimedia.Euphoria.CD;

namespace Nokia.Multimedia.Euphoria.Store
{
    /// <summary>
    /// This service is responsible for returning store-specific artwork. This includes
    /// image URLs and images.
    /// </summary>
    public interface IArtworkProvider
    {
        /// <summary>
        /// Attempts to discover the packshot by communicating with the Ovi store.
        /// </summary>
        /// <param name="obj">The item to find the packshot for.</param>
        /// <returns>An bitmap resource.</returns>
        System.Drawing.Image GetPackShotFromStore(object obj);
    }
}
