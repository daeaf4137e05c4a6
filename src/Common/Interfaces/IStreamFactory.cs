using System.IO;
namespace Nokia.Multimedia.Euphoria.Common
{
    /// <summary>
    /// Generates streams from or to a schema, where the schema is
    /// defined by the persister.
    /// </summary>
    public interface IStreamFactory
    {
        /// <summary>
        /// Get a new or existing stream based on a schema from the persister
        /// </summary>
        /// <param name="key">streamID pair</param>
        /// <returns>unopened stream</returns>
        Stream GetStream(string key);
    }
}
