using System.ComponentModel;

namespace Nokia.Multimedia.Euphoria.Store
{
    /// <summary>
    /// This service provides access to a currently signed store user
    /// </summary>
    public interface IStoreUser : INotifyPropertyChanged
    {
        /// <summary>
        /// Gets a value indicating whether the user is logged in
        /// </summary>
        bool IsLoggedIn { get; }

        /// <summary>
        /// Gets the user shopper Id
        /// </summary>
        string ShopperId { get; }

        /// <summary>
        /// Gets or sets a value indicating whether its a CWM Account
        /// </summary>
        bool IsComesWithMusicAccount { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether is streaming allowed
        /// </summary>
        bool IsStreamingAllowed { get; set; }

        /// <summary>
        /// Gets user token
        /// </summary>
        string Token { get; }

        /// <summary>
        /// Gets or sets a value indicating whether device is registered
        /// </summary>
        bool IsDeviceRegistered { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to proceed to next action after the user successfully logged-in
        /// </summary>
        bool IsWaitingForAutoLogin { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the page is the right valid activation page
        /// </summary>
        bool IsComesWithMusicPage { get; set; }
        
        /// <summary>
        /// Gets or sets a value indicating the user's current credits
        /// </summary>
        string UserCredits { get; set; }

        /// <summary>
        /// Gets the user name
        /// </summary>
        string UserName { get; }

        /// <summary>
        /// Gets or sets a value indicating whether there's a forced login
        /// </summary>
        bool IsForcingLogin { get; set; }
        
        /// <summary>
        /// Gets or sets a value indicating whether we are waiting for a secure page
        /// </summary>
        bool IsWaitingForSecurePage { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether we are waiting for a stream purchase
        /// </summary>
        bool IsWaitingForStreamPurchase { get; set; }
                        
        /// <summary>
        /// Force a user to login before adding the track
        /// </summary>
        /// <param name="forStreaming">True if streaming purchase, otherwise false</param>
        void ForceLogin(bool forStreaming);

        /// <summary>
        /// Suggest the user then focus to store browser
        /// </summary>
        void SuggestStreamingPurchase();

        /// <summary>
        /// Notify the activation of a cwm account in order
        /// to update the cwm account tracking property
        /// </summary>
        void CwmAccountActivationOccurred();

        /// <summary>
        /// Update store user details
        /// </summary>
        /// <param name="userName">User name</param>
        /// <param name="shopperId">Shopper Id</param>
        /// <param name="freeStreamingAllowed">Streaming is allowed or not</param>
        /// <param name="host">Store host</param>
        /// <param name="webserviceHost">Service host</param>
        /// <param name="shid">SHID</param>
        /// <param name="token">User token</param>
        /// <param name="isCurrentPageSecure">Identify whether the page is secure. Must be true to proceed with logging-in</param>
        /// <param name="isComesWithMusicPage">Identify whether the page is a music page. Must be true to proceed with account activation</param>
        /// <param name="isComesWithMusicAccount">Identify whether its a CWM account</param>
        /// <param name="isDeviceRegistered">Identify whether device is registered</param>
        void UpdateUserDetails(
            string userName,
            string shopperId,
            bool freeStreamingAllowed,
            string host,
            string webserviceHost,
            string shid,
            string token,
            bool isCurrentPageSecure,
            bool isComesWithMusicPage,
            bool isComesWithMusicAccount,
            bool isDeviceRegistered);

        /// <summary>
        /// Update User name and credits
        /// </summary>
        /// <param name="userName">User name</param>
        /// <param name="credits">Credit</param>
        void UpdateUserDetails(string userName, string credits);
    }
}
