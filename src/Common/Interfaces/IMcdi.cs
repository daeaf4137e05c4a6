using System;

namespace Nokia.Multimedia.Euphoria.CD
{
    /// <summary>
    /// Represents the Media Compact Disc Identification
    /// data retrieved from a music media.
    /// </summary>
    public interface IMcdi
    {
        /// <summary>
        /// Convert the Mcdi object to a hex string.
        /// </summary>
        string ToHexString();

        /// <summary>
        /// Convert the Mcdi object to a decimal string.
        /// </summary>
        string ToDecimalString();
    }
}
