/*
 * Checks how NokiaComException turns COM failure codes and exceptions into the program's own
 * exception types and messages. GetExceptionForHR maps a failure code. WrapException maps a
 * COMException by its message, which may be an XML error document or plain text, and turns any
 * other exception into a generic NokiaException. IsTransferLicensingError tells whether a code
 * belongs to a set of licensing codes. The last test registers a store manager through the factory
 * in a separate application domain and expects the store's connection-error text in place of the
 * default messages.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Nokia.Multimedia.Euphoria.Common.MPlatformExceptions;
using Nokia.Multimedia.Euphoria.Store;
using Xunit;

namespace Nokia.Multimedia.Euphoria.Common.Tests
{
    public class NokiaComExceptionTests
    {
        /// <summary>
        /// The unchecked casts let failure codes with the high bit set fit into int.
        /// </summary>
        private const int FileNotFound = unchecked((int)0x80070002);
        private const int CannotConnect = unchecked((int)0xC00D0006);

        [Fact]
        public void GetExceptionForHRMapsKnownCodes()
        {
            // A known code gives its text and keeps the code in ErrorCode.
            NokiaComException notFound = Assert.IsType<NokiaComException>(NokiaComException.GetExceptionForHR(FileNotFound));
            Assert.Equal("The file cannot be found.", notFound.Message);
            Assert.Equal(FileNotFound, notFound.ErrorCode);

            // This code maps to a .NET exception type instead of NokiaComException.
            Assert.IsType<UnauthorizedAccessException>(NokiaComException.GetExceptionForHR(unchecked((int)0x80070005)));
            // An unknown code gives a generic message with the code as eight upper-case hex
            // digits.
            Assert.Equal("An unexpected error occurred (0x80001234).", NokiaComException.GetExceptionForHR(unchecked((int)0x80001234)).Message);
        }

        [Fact]
        public void WrapExceptionMapsMPlatformMessages()
        {
            COMException denied = new COMException("<error><description>Access is denied.</description><code>5</code></error>", FileNotFound);
            // The description element becomes the message, while ErrorCode keeps the
            // COMException's own code rather than the value in the code element.
            NokiaComException mapped = Assert.IsType<NokiaComException>(NokiaComException.WrapException(denied));
            Assert.Equal("Access is denied.", mapped.Message);
            Assert.Equal(FileNotFound, mapped.ErrorCode);
            Assert.Same(denied, mapped.InnerException);

            COMException aborted = new COMException("Operation aborted");
            // The plain text "Operation aborted" maps to OperationAbortedException around the
            // original, and any other plain text is prefixed with "An error occurred: ".
            Assert.Same(aborted, Assert.IsType<OperationAbortedException>(NokiaComException.WrapException(aborted)).InnerException);
            Assert.Equal("An error occurred: Disk on fire", NokiaComException.WrapException(new COMException("Disk on fire")).Message);

            InvalidOperationException notCom = new InvalidOperationException();
            Exception wrapped = NokiaComException.WrapException(notCom);
            Assert.IsType<NokiaException>(wrapped);
            // A non-COM exception becomes a NokiaException whose message carries the code the
            // runtime gives that exception through Marshal.GetHRForException; a null input gives
            // null.
            Assert.Equal(string.Format("An unexpected error occurred (0x{0:X8}).", Marshal.GetHRForException(notCom)), wrapped.Message);
            Assert.Same(notCom, wrapped.InnerException);
            Assert.Null(NokiaComException.WrapException(null));
        }

        [Fact]
        public void TransferLicensingErrorsAreTold()
        {
            // Both codes shown count as transfer licensing errors, and the file-not-found code
            // does not.
            Assert.True(NokiaComException.IsTransferLicensingError(unchecked((int)0x8004500F)));
            Assert.True(NokiaComException.IsTransferLicensingError(unchecked((int)0xC00D2728)));
            Assert.False(NokiaComException.IsTransferLicensingError(FileNotFound));
        }

        [Fact]
        public void TheMapsTakeTheConnectionErrorFromARegisteredStore()
        {
            // The maps are built once per process: a fresh application domain stands for a fresh process.
            AppDomain domain = AppDomain.CreateDomain("store", null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                // MapWithStore runs inside the new domain, and its results come back as strings
                // through SetData and GetData, because the two domains share no static state.
                domain.DoCallBack(MapWithStore);
                // Both the code path and the wrapped "MTP transfer is busy." message are expected
                // to give the store's PlayerConnectionError text.
                Assert.Equal(StoreManager.ConnectionError, domain.GetData("hr"));
                Assert.Equal(StoreManager.ConnectionError, domain.GetData("message"));
            }
            finally
            {
                // Unloaded in finally, so the domain and its static state go away even when an
                // assertion fails.
                AppDomain.Unload(domain);
            }
        }

        private static void MapWithStore()
        {
            // Registered before the first mapping call, since the maps are built once and must see
            // the store.
            FactoryConfiguration.Register(typeof(IStoreManager), typeof(StoreManager));
            AppDomain.CurrentDomain.SetData("hr", NokiaComException.GetExceptionForHR(CannotConnect).Message);
            AppDomain.CurrentDomain.SetData("message", NokiaComException.WrapException(new COMException("MTP transfer is busy.")).Message);
        }

        /// <summary>
        /// Provides only the strings: StoreStringsProvider returns this instance and
        /// PlayerConnectionError returns ConnectionError, while the events ignore handlers and the
        /// other members return false or null.
        /// </summary>
        public class StoreManager : IStoreManager, IStoreStringProvider
        {
            public const string ConnectionError = "The store cannot be reached.";

            public event PropertyChangedEventHandler PropertyChanged { add { } remove { } }
            public event EventHandler<EventArgs> StoreCheckCompleted { add { } remove { } }

            public void UpdateActiveStore(string userRegion, string preferredLanguage, int daysBetweenChecks) { }
            public void ForceStoreCheckOnStartup() { }
            public bool IsStoreCheckInProgress { get { return false; } }
            public IStoreMetaDataProvider StoreMetaDataProvider { get { return null; } }
            public IArtworkProvider ArtworkProvider { get { return null; } }
            public IHostProvider HostProvider { get { return null; } }
            public IHomeLinkProvider HomeLinkProvider { get { return null; } }
            public ILinkProvider LinkProvider { get { return null; } }
            public IUserInterfaceProvider UserInterfaceProvider { get { return null; } }
            public IRecommendationProvider RecommendationProvider { get { return null; } }
            public IStatisticsReceiver StatisticsReceiver { get { return null; } }
            public IDeviceStatusProvider DeviceStatusProvider { get { return null; } }
            public IBrowserInteraction BrowserInteraction { get { return null; } }
            public IDownloadProvider DownloadProvider { get { return null; } }
            public IStreamingProvider StreamingProvider { get { return null; } }
            public IStoreStringProvider StoreStringsProvider { get { return this; } }
            public IFreeTrackProvider FreeTrackProvider { get { return null; } }
            public IScrobbleProvider ScrobbleProvider { get { return null; } }

            public string PlayerConnectionError { get { return ConnectionError; } }
            public string ShopErrorOnServerDuringPurchase { get { return null; } }
            public string UIEuphoriaCommandsViewShop { get { return null; } }
            public string UISyncConfigReverseAutoSync { get { return null; } }
            public string ShopErrorCommunicatingWithServerDuringPurchase { get { return null; } }
            public string UITTMusicStore { get { return null; } }
            public string BurnCwmTrackNotAllowed { get { return null; } }
            public string DownloadsNotSavedText { get { return null; } }
        }
    }
}
