using System.Windows;

namespace Nokia.Multimedia.Euphoria.Status
{
    /// <summary>
    /// The type of status that this instance conveys.
    /// </summary>
    public enum StatusType
    {
        /// <summary>
        /// Indicates that the status is simply for information
        /// </summary>
        Information,

        /// <summary>
        /// Indicates that the status is a warning to the user
        /// </summary>
        Warning,

        /// <summary>
        /// Indicates that this status has to do with an error
        /// </summary>
        Error
    }

    /// <summary>
    /// The function of the this status instance.
    /// </summary>
    public enum StatusFunction
    {
        /// <summary>
        /// This status is part of a generic operation.
        /// </summary>
        Generic,

        /// <summary>
        /// This status is part of a rip operations such as ripping a
        /// track from a compact disc to the library or another
        /// physical media.
        /// </summary>
        Rip,

        /// <summary>
        /// This status is part of a burn operations such as burning
        /// content to a compact disc or another physical media.
        /// </summary>
        Burn,

        /// <summary>
        /// This status is part of a transfer operation.
        /// </summary>
        Transfer,

        /// <summary>
        /// This status is part of a store operation.
        /// </summary>
        Shop,

        /// <summary>
        /// This status is part of a library operation.
        /// </summary>
        Library,

        /// <summary>
        /// This status is part of a playback operation.
        /// </summary>
        Playback
    }
}
