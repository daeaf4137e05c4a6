using System;
namespace Nokia.Multimedia.Euphoria.CD
{
    /// <summary>
    /// Represents an audio track on a compact disc
    /// </summary>
    public interface ICDAudioTrackData
    {
        /// <summary>
        /// The track number, not zero based
        /// </summary>
        int TrackNumber { get; }

        /// <summary>
        /// The bytes on the track
        /// </summary>
        int TotalBytes { get; }

        /// <summary>
        /// The URI for the track
        /// </summary>
        Uri InternalUri { get; }

        /// <summary>
        /// The start sector of the track. Used with the end
        /// sector to calculate the track duration.
        /// </summary>
        int StartSector { get; }

        /// <summary>
        /// The end sector of the track. Used with the start
        /// sector to calculate the track duration.
        /// </summary>
        int EndSector { get; }

        /// <summary>
        /// The offset of the track
        /// </summary>
        double Ofs { get; }

        /// <summary>
        /// The duration of the track (in seconds)
        /// </summary>
        int Duration { get; }

        /// <summary>
        /// The drive letter of the compact disc
        /// that the track resides on
        /// </summary>
        char CDDriveLetter { get; }
    }
}
