using System;

namespace Nokia.Multimedia.Euphoria.Store
{
    /// <summary>
    /// Provides items for downloading
    /// </summary>
    public interface IDownloadProvider
    {
        /// <summary>
        /// Gets a value indicating the URL that should be used for downloading
        /// media from the Store
        /// </summary>
        Uri DownloadUrl { get; }
    }
}
