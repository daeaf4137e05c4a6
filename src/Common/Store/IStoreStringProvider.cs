namespace Nokia.Multimedia.Euphoria.Store
{
    /// <summary>
    /// An interface provides the access to strings from the store
    /// </summary>
    public interface IStoreStringProvider
    {
        /// <summary>
        /// Gets Sorry, we lost the connection with the Ovi Store during your purchase
        /// </summary>
        string ShopErrorOnServerDuringPurchase { get; }

        /// <summary>
        /// Gets View in shop
        /// </summary>
        string UIEuphoriaCommandsViewShop { get; }

        /// <summary>
        /// Gets Music library: Reverse sync.
        /// </summary>
        string UISyncConfigReverseAutoSync { get; }

        /// <summary>
        /// Gets The connection to the Nokia service failed.
        /// </summary>
        string PlayerConnectionError { get; }

        /// <summary>
        /// Gets there was an error communicating with the server, please check your Internet connection and try again, or try later.
        /// </summary>
        string ShopErrorCommunicatingWithServerDuringPurchase { get; }

        /// <summary>
        /// Gets Ovi Music Store
        /// </summary>
        string UITTMusicStore { get; }

        /// <summary>
        /// Gets You can not burn [localized cwm string] tracks to an audio cd
        /// </summary>
        string BurnCwmTrackNotAllowed { get; }

        /// <summary>
        /// Gets Downloads aren’t stored c1 on your device.
        /// </summary>
        string DownloadsNotSavedText { get; }
    }
}
