namespace Nokia.Multimedia.Euphoria.CD
{
    /// <summary>
    /// Represents a compact disc drive.
    /// </summary>
    public interface ICDDrive
    {
        /// <summary>
        /// Media type that the drive is able to write to.
        /// </summary>
        WritableMediaType WritableMediaType { get; }

        /// <summary>
        /// Whether the drive can write to the current media.
        /// </summary>
        bool IsWriteable { get; }

        /// <summary>
        /// The drive name.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// The table of contents for this drive.
        /// </summary>
        ICDTableOfContents TableOfContents { get; }

        /// <summary>
        /// Ejects the drive
        /// </summary>
        /// <returns>True when eject was successful, otherwise false.</returns>
        bool Eject();
    }
}
