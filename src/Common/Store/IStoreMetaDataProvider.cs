namespace Nokia.Multimedia.Euphoria.Store
{
    /// <summary>
    /// The type of ID that the method should return.
    /// </summary>
    public enum StoreMetaDataIdType
    {
        /// <summary>
        /// The ID is unknown.
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// The ID is track type.
        /// </summary>
        Track = 1,

        /// <summary>
        /// The ID is artist type.
        /// </summary>
        Artist = 2,

        /// <summary>
        /// The ID is album type.
        /// </summary>
        Album = 3,

        /// <summary>
        /// The ID is genre type.
        /// </summary>
        Genre = 4
    }

    /// <summary>
    /// This service is responsible for packaging and returning metadata for a given instance.
    /// </summary>
    public interface IStoreMetaDataProvider
    {
        /// <summary>
        /// Gets a value indicating whether this instance can lookup art work.
        /// </summary>
        /// <value>
        /// A value indicating whether this instance can lookup art work.
        /// </value>
        bool CanLookupArtWork { get; }

        /// <summary>
        /// Gets the store meta data id number.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <param name="storeMetaDataIdType">The type of ID to return.</param>
        /// <returns>Store meta data id number.</returns>
        string GetStoreMetaDataId(object item, StoreMetaDataIdType storeMetaDataIdType);
    }
}
