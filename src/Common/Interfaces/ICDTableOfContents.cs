using System.Collections.ObjectModel;

namespace Nokia.Multimedia.Euphoria.CD
{
    /// <summary>
    /// The table of contents for some physical media
    /// such as a compact disc
    /// </summary>
    public interface ICDTableOfContents
    {
        /// <summary>
        /// Returns a collection of audio tracks on the 
        /// table of contents
        /// </summary>
        Collection<ICDAudioTrackData> AudioTracks { get; }

        /// <summary>
        /// The total number of seconds of all the audio contents.
        /// </summary>
        int TotalNumberOfSeconds { get; }

        /// <summary>
        /// The total number of frames of all the audio contents.
        /// </summary>
        int TotalNumberOfFrames { get; }

        /// <summary>
        /// The drive letter for the physical media.
        /// </summary>
        char CDDriveLetter { get; }

        /// <summary>
        /// The Media Compact Disc Identification data if found on the media.
        /// </summary>
        IMcdi Mcdi { get; }
    }
}
