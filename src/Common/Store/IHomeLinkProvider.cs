using System;

namespace Nokia.Multimedia.Euphoria.Store
{
    /// <summary>
    /// Provices the home link of the current store
    /// </summary>
    public interface IHomeLinkProvider
    {
        /// <summary>
        /// Gets URI of the home page
        /// </summary>
        Uri HomePage { get; }
    }
}
