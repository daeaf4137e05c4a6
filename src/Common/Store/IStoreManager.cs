using System;
using System.ComponentModel;

namespace Nokia.Multimedia.Euphoria.Store
{
    /// <summary>
    /// Central control for the Ovi store state represents the store in use
    /// </summary>
    public interface IStoreManager : INotifyPropertyChanged
    {
        /// <summary>
        /// Updates the metadata provider
        /// </summary>
        /// <param name="userRegion">The user's region.</param>
        /// <param name="preferredLanguage">Preferred language of the user.</param>
        /// <param name="daysBetweenChecks">The days between checks.</param>
        void UpdateActiveStore(string userRegion, string preferredLanguage, int daysBetweenChecks);

        /// <summary>
        /// Indicates whether store check is in progress
        /// </summary>
        bool IsStoreCheckInProgress { get; }

        /// <summary>
        /// Provides store-specific meta data to euphoria
        /// </summary>
        IStoreMetaDataProvider StoreMetaDataProvider { get; }

        /// <summary>
        /// Force the store check on startup.
        /// </summary>
        void ForceStoreCheckOnStartup();

        /// <summary>
        /// Provides store-specific artwork to euphoria
        /// </summary>
        IArtworkProvider ArtworkProvider { get; }

        /// <summary>
        /// Provides store-specific host to euphoria
        /// </summary>
        IHostProvider HostProvider { get; }

        /// <summary>
        /// Provides store-specific store home link to euphoria
        /// </summary>
        IHomeLinkProvider HomeLinkProvider { get; }

        /// <summary>
        /// Provides store-specific links to euphoria
        /// </summary>
        ILinkProvider LinkProvider { get; }

        /// <summary>
        /// Provides store-specific user interface definitions to euphoria
        /// </summary>
        IUserInterfaceProvider UserInterfaceProvider { get; }

        /// <summary>
        /// Provides store-specific system recommendations to euphoria
        /// </summary>
        IRecommendationProvider RecommendationProvider { get; }

        /// <summary>
        /// Provides store-specific receiver service to euphoria
        /// </summary>
        IStatisticsReceiver StatisticsReceiver { get; }

        /// <summary>
        /// Provides store-specific device signature id to euphoria
        /// </summary>
        IDeviceStatusProvider DeviceStatusProvider { get; }

        /// <summary>
        /// Provides store-specific interaction methods to euphoria
        /// </summary>
        IBrowserInteraction BrowserInteraction { get; }

        /// <summary>
        /// Provides the download URL to euphoria
        /// </summary>
        IDownloadProvider DownloadProvider { get; }

        /// <summary>
        /// Provides store-specific streaming provider
        /// </summary>
        IStreamingProvider StreamingProvider { get; }

        /// <summary>
        /// Provides store-specific strings
        /// </summary>
        IStoreStringProvider StoreStringsProvider { get; }

        /// <summary>
        /// Provides store-specific free track provider.
        /// </summary>
        IFreeTrackProvider FreeTrackProvider { get; }

        /// <summary>
        /// Provides store scrobbling provider specific methods to euphoria
        /// </summary>
        IScrobbleProvider ScrobbleProvider { get; }

        /// <summary>
        /// Event handler that fires when store check was completed.
        /// </summary>
        event EventHandler<EventArgs> StoreCheckCompleted;
    }
}
