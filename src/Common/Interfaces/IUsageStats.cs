using System;
using System.Diagnostics.CodeAnalysis;
using Nokia.Multimedia.Euphoria.Store;

namespace Nokia.Multimedia.Euphoria.Common
{
    /// <summary>
    /// Usage statistics log
    /// </summary>
    public interface IUsageStats : IDisposable
    {
        /// <summary>
        /// Number of applications that were closed cleanly, not crashed
        /// </summary>
        int NumberOfCleanExits { get; }

        /// <summary>
        /// Total session time
        /// </summary>
        TimeSpan TotalSessionTime { get; }

        /// <summary>
        /// Number of tag edits to local media
        /// </summary>
        int TagEdits { get; set; } 

        /// <summary>
        /// Indicates whether usage reporting is enabled
        /// </summary>
        bool ReportingEnabled{get; set;}

        /// <summary>
        /// Records cultural locales entered by user
        /// </summary>
        string UserEntries { get; }

        /// <summary>
        /// The devices that have been connected
        /// </summary>
        string DevicesConnected { get; }

        /// <summary>
        /// Number of update checks
        /// </summary>
        int UpdateChecks {get; set;}

        /// <summary>
        /// Number of successful update checks
        /// </summary>
        int UpdateSuccessfulChecks {get; set;}

        /// <summary>
        /// Number of times the application has been started.
        /// </summary>
        int NumberOfStarts {get; set;}

        /// <summary>
        /// Indicates device has connected at least once
        /// </summary>
        void DeviceConnected(string serialNumber);

        /// <summary>
        /// Number of tracks succesfully ripped from local media
        /// </summary>
        int TracksRipped{get; set;}

        /// <summary>
        /// Number of tracks burned to CD that were Ovi protected
        /// </summary>
        int ProtectedTracksBurned{get; set;}

        /// <summary>
        /// Number of tracks burned to CD that were unprotected
        /// </summary>
        int UnprotectedTracksBurned{get; set;}

        /// <summary>
        /// Number of intelligent auto-syncs of media content tp portable devices
        /// </summary>
        int AutoSyncs{get; set;}

        /// <summary>
        /// Number of user-initiated syncs
        /// </summary>
        int ManualSyncs{get; set;}

        /// <summary>
        /// Number of actual tag changes, does not count selects
        /// </summary>
        int MetaDataEdits{get; set;}

        /// <summary>
        /// Number of metadata retrievals overall
        /// </summary>
        int MetaDataRetrievals{get; set;}

        /// <summary>
        /// Number of successful metadata retrievals
        /// </summary>
        int MetaDataSuccessfulRetrievals{get; set;}

        /// <summary>
        /// Record the user ID of an Ovi user
        /// </summary>
        /// <param name="user">Store user object</param>
        void UpdateStoreUserIsLoggedIn(Nokia.Multimedia.Euphoria.Store.IStoreUser user);

        /// <summary>
        /// Number of initial redemptions of CWM activations.
        /// </summary>
        int CWMActivations { get; set; }

        /// <summary>
        /// The total number of times, the user clicked on auto recommendation
        /// during the session.
        /// </summary>
        [SuppressMessage(
            "Microsoft.Naming", 
            "CA1720:IdentifiersShouldNotContainTypeNames", 
            MessageId = "int", 
            Justification = "Used 'Auto' instead of 'Integer'.")]
        int TotalAutoRecommendationClicked { get; set; }

        /// <summary>
        /// The number of times, the user changes the auto recommendation track.
        /// </summary>
        int AutoRecommendationChanged { get; set; }

        /// <summary>
        /// Indicates if a download request has finished
        /// </summary>
        /// <param name="userId">Ovi user ID</param>
        /// <param name="isCwmTrack">Whether the download is a CWM track</param>
        void DownloadRequestCompleted(string userId, bool isCwmTrack);
    }
}
