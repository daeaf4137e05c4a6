namespace Nokia.Multimedia.Euphoria.Store
{
    /// <summary>
    /// Only the negative members have explicit values. From SignedOut on, members take implicit
    /// values 0 to 4, so inserting one shifts every later value.
    /// </summary>
    public enum ScrobbleStates
    {
        Disabled = -2,
        Unknown = -1,
        /// <summary>
        /// Zero is the default of an unset field, so an uninitialised state reads as signed out
        /// rather than Unknown.
        /// </summary>
        SignedOut,
        SigningIn,
        Online,
        AuthenticationError,
        ConnectionError
    }

    /// <summary>
    /// Provides scrobbling of played tracks to the sounds service
    /// </summary>
    public interface IScrobbleProvider
    {
        /// <summary>
        /// Gets the current scrobble state
        /// </summary>
        ScrobbleStates ScrobbleState { get; }

        /// <summary>
        /// Signs in to the sounds service
        /// </summary>
        /// <param name="username">User name</param>
        /// <param name="password">Password</param>
        void SoundsSignIn(string username, string password);

        /// <summary>
        /// Signs out of the sounds service
        /// </summary>
        void SoundsSignOut();

        /// <summary>
        /// Scrobbles a played track
        /// </summary>
        /// <param name="artist">Artist name</param>
        /// <param name="title">Track title</param>
        /// <param name="album">Album title</param>
        /// <param name="length">Track length</param>
        /// <param name="entityId">Entity ID of the track</param>
        /// <param name="deviceId">Device ID</param>
        /// <param name="offset">Offset</param>
        /// <param name="timeStamp">Time stamp</param>
        void Scrobble(string artist, string title, string album, int length, int entityId, string deviceId, int offset, int timeStamp);
    }
}
