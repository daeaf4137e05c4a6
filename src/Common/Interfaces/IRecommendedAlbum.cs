namespace Nokia.Multimedia.Euphoria.Common
{
    /// <summary>
    /// The interface for defining the methods needed in an albums recommendation
    /// </summary>
    public interface IRecommendedAlbum
    {
        /// <summary>
        /// Artist name
        /// </summary>
        string ArtistName { get; set; }

        /// <summary>
        /// Album name
        /// </summary>
        string AlbumTitle { get; set; }

        /// <summary>
        /// ImageName URL
        /// </summary>
        string ImageUrl { get; set; }

        /// <summary>
        /// The actual JPEG image
        /// </summary>
        object Art { get; }

        /// <summary>
        /// Catalogue number
        /// </summary>
        string CatNo { get; set; }

        /// <summary>
        /// ProductLink URL
        /// </summary>
        string ProductLink { get; set; }
    }
}
