namespace Nokia.Multimedia.Euphoria.Common
{
    /// <summary>
    /// Represents a recommendation
    /// </summary>
    public interface IRecommendation
    {
        /// <summary>
        /// Get or sets the artist name
        /// </summary>
        string ArtistName { get; set; }

        /// <summary>
        /// Gets or sets the album title
        /// </summary>
        string AlbumTitle { get; set; }

        /// <summary>
        /// Gets or sets a URL to the image
        /// </summary>
        string ImageUrl { get; set; }

        /// <summary>
        /// Gets the cover art if it has been loaded or downloaded
        /// </summary>
        object Art { get; }
        
        /// <summary>
        /// Gets or sets the catalog number
        /// </summary>
        string CatNo { get; set; }

        /// <summary>
        /// Gets or sets the product URL
        /// </summary>
        string ProductLink { get; set; }
    }
}
