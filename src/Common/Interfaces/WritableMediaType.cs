namespace Nokia.Multimedia.Euphoria.CD
{
    /// <summary>
    /// Values match the WDK media constants named on each member, so they are not sequential and
    /// must not be renumbered.
    /// </summary>
    public enum WritableMediaType
    {
        /// <summary>
        /// Zero, the default of an unset field, means the drive cannot write.
        /// </summary>
        NonWritable = 0,

        /// <summary>
        /// WDK: MEDIA_CD_RW
        /// </summary>
        CDRewritable = 10,

        /// <summary>
        /// WDK: MEDIA_CD_R
        /// </summary>
        CDRecordable = 9,

        /// <summary>
        /// WDK: MEDIA_DVDRECORDABLE
        /// </summary>
        DvdRecordable = 17,

        /// <summary>
        /// WDK: MEDIA_DVDREWRITABLE
        /// </summary>
        DvdRewritable = 19,

        /// <summary>
        /// WDK: MEDIA_DVDPLUSRW
        /// </summary>
        DvdPlusRW = 26,

        /// <summary>
        /// WDK: MEDIA_BD_R_RANDOM_RECORDING
        /// </summary>
        BdrRandomWritable = 66,

        /// <summary>
        /// WDK: MEDIA_BD_RE
        /// </summary>
        BDRewritable = 67,

        /// <summary>
        /// WDK: MEDIA_HDDVD_R
        /// </summary>
        HDDvdRecordable = 81
    }

}
