using System.Runtime.Serialization;

namespace Nokia.Multimedia.Euphoria.Common
{
    /// <summary>
    /// Represents a statistic item
    /// </summary>
    public interface IStatistic
    {
        /// <summary>
        /// Gets a dictionary containing additional, unknown state that was loaded in
        /// from the serialization stream.
        /// </summary>
        ExtensionDataObject ExtensionData { get; set; }

        /// <summary>
        /// Gets or sets the name of the statistic item
        /// </summary>
        string Name { get; set; }

        /// <summary>
        /// Get or set the value of the statistic item
        /// </summary>
        object Value { get; set; }
    }
}
