namespace Nokia.Multimedia.Euphoria.Common
{
    /// <summary>
    /// The result from an Exclusive Access check
    /// </summary>
    public enum ExclusiveAccessResult
    {
        /// <summary>
        /// The status is not known
        /// </summary>
        Unknown,

        /// <summary>
        /// Exclusive access was granted
        /// </summary>
        ExclusiveAccessGranted,

        /// <summary>
        /// Access was denied for exclusive use
        /// </summary>
        ExclusiveAccessDenied,

        /// <summary>
        /// The file does not exist
        /// </summary>
        FileDoesNotExist,

        /// <summary>
        /// The file is invalid for exclusive access check
        /// </summary>
        InvalidFile,

        /// <summary>
        /// The file is not of type file and cannot be exclusive access checked
        /// </summary>
        InvalidNotFile
    }

}
