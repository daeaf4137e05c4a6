using System.Collections.Generic;
using System.IO;

namespace Nokia.Multimedia.Euphoria.Common
{
    /// <summary>
    /// Handles loading and saving via a pre-defined directional mechanism called the stream factory.
    /// </summary>
    public interface IStreamPersist
    {
        /// <summary>
        /// Saves this object to open write-enabled streams from a factory.
        /// </summary>
        /// <param name="streamFactory">An schema-based object that can populate this object</param>
        void Save(IStreamFactory streamFactory);

        /// <summary>
        /// Loads this object from open read-enabled streams.
        /// </summary>
        /// <param name="streams">An enumerable that respects a schema as defined inside the object.</param>
        void Load(IEnumerable<Stream> streams);
    }
}
