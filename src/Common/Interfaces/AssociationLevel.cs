namespace Nokia.Multimedia.Euphoria.Common
{
    /// <summary>
    /// <para>
    /// This enumeration specifies the level of file or protocol association.
    /// </para>
    /// <para>
    ///  * AL_MACHINE - This is equal to the definition of AL_EFFECTIVE but only takes HKCU into account if it is associated with something, which is usually only done in CUSTOMDESTINATION folders.
    /// </para>
    /// <para>
    ///  * AL_EFFECTIVE - The current user, if there is one.
    /// </para>
    /// <para>
    ///  * AL_USER - The logged-on user, undefined while at the logon screen.
    /// </para>
    /// </summary>
    public enum AssociationLevel
    {
        /// <summary>
        /// The equivalent of AL_EFFECTIVE but does not look at the HKCU value.
        /// </summary>
        AL_MACHINE,

        /// <summary>
        /// The current user, if there is one.
        /// </summary>
        AL_EFFECTIVE,

        /// <summary>
        /// The logged-on user, undefined while at the logon screen.
        /// </summary>
        AL_USER
    }

    /// <summary>
    /// This enumeration specifies the type of registered item to inspect.
    /// </summary>
    public enum AssociationType
    {
        /// <summary>
        /// A file extension (such as .mp3).
        /// </summary>
        AT_FILEEXTENSION,

        /// <summary>
        /// A URL: protocol (such as zune:)
        /// </summary>
        AT_URLPROTOCOL,

        /// <summary>
        /// A Start Menu internet client (such as Firefox)
        /// </summary>
        AT_STARTMENUCLIENT,

        /// <summary>
        /// Class's MIME type.
        /// </summary>
        AT_MIMETYPE
    }
}
