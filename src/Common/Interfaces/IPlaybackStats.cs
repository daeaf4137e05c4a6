using System;
namespace Nokia.Multimedia.Euphoria.Common
{
    /// <summary>
    /// Playback statistics log
    /// </summary>
    public interface IPlaybackStats : IDisposable
    {
        /// <summary>
        /// Minimum amount of time in seconds that content has played back so it counts
        /// towards its playcount
        /// </summary>
        int MinimumPlaybackSeconds { get; }

        /// <summary>
        /// Number of CD tracks played back
        /// </summary>
        int TracksPlayedCD { get; set; }

        /// <summary>
        /// Number of local files played, non-protected and WMDRM files
        /// </summary>
        int TracksPlayedPC{ get; set; }

        /// <summary>
        ///  Number of promo files played
        /// </summary>
        int TrackPromos { get; set; }

        /// <summary>
        ///  Number of downloaded and streamed files played
        /// </summary>
        int TracksStreamed { get; set; }
                
        /// <summary>
        /// Sets the current player media item
        /// </summary>
        /// <param name="oviEntityId">Ovi Entity ID of item</param>
        /// <param name="shopTrackId">Shop Track ID of item</param>
        /// <param name="trackUri">Full URI of media item</param>
        /// <param name="artist">Artist of item or null if not know</param>
        /// <param name="albumTitle">Album of track as know by player or null is not known</param>
        /// <param name="title">Track name or empty if not known</param>
        void SetCurrentCWMTrack(string oviEntityId, string shopTrackId, Uri trackUri, string artist, string albumTitle, string title);
    }
}
