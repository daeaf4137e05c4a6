/*
 * Turns COM failures and raw HRESULT codes into exceptions carrying user-facing messages, using
 * two lookup tables built once when the type is first used. WrapException takes a COMException,
 * pulls the text of a description element out of its message, and matches that text against the
 * string table. GetExceptionForHR matches a bare HRESULT against the integer table instead. Each
 * table entry is either a resource string, which becomes the message of a new NokiaComException,
 * or an exception type, which is instantiated directly. Codes or texts missing from the tables
 * fall back to a generic formatted message that includes the code or text.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Xml;
using Nokia.Multimedia.Euphoria.Common.MPlatformExceptions;
using Nokia.Multimedia.Euphoria.Store;

namespace Nokia.Multimedia.Euphoria.Common
{
    using Nokia.Multimedia.Euphoria.Resources;
    [Serializable]
    public class NokiaComException : NokiaException
    {
        #region Constants

        /// <summary>
        /// HRESULTs with the high bit set exceed int.MaxValue, so each one is cast with unchecked
        /// to get the signed value that COM interop reports in COMException.ErrorCode and
        /// Exception.HResult.
        /// </summary>
        private const int VFW_E_CANNOT_CONNECT = unchecked((int)0x80040217);
        private const int VFW_E_CANNOT_RENDER = unchecked((int)0x80040218);
        private const int VFW_E_CANNOT_LOAD_SOURCE_FILTER = unchecked((int)0x80040241);
        private const int VFW_E_INVALID_FILE_FORMAT = unchecked((int)0x8004022F);
        private const int VFW_E_TIMEOUT = unchecked((int)0x8004022E);
        private const int VFW_E_UNSUPPORTED_AUDIO = unchecked((int)0x8004025C);
        private const int NS_E_DRM_NEEDS_INDIVIDUALIZATION = unchecked((int)0xC00D2728);
        private const int NS_E_DRM_UNABLE_TO_GET_DEVICE_CERT = unchecked((int)0xC00D2772);
        private const int NS_E_DRM_RIV_TOO_SMALL = unchecked((int)0xC00D28B7);
        private const int NS_E_LICENSE_REQUIRED = unchecked((int)0xC00D0BBE);
        private const int NS_E_DRM_LICENSE_NOTACQUIRED = unchecked((int)0xC00D2759);
        private const int NS_E_CANNOT_CONNECT = unchecked((int)0xC00D0006);
        private const int ERROR_USER_NOT_LOGGED_IN = unchecked((int)0xC00D2EEA);
        private const int ERROR_FILE_NOT_FOUND = unchecked((int)0x80070002);
        private const int ERROR_PATH_NOT_FOUND = unchecked((int)0x80070003);
        private const int VFW_E_NOT_FOUND = unchecked((int)0x80040216);
        private const int NS_E_FILE_OPEN_FAILED = unchecked((int)0xC00D001D);
        private const int VFW_E_NO_AUDIO_HARDWARE = unchecked((int)0x80040256);
        private const int ERROR_ACCESS_DENIED = unchecked((int)0x80070005);
        private const int E_MEDIA_CHANGED = unchecked((int)0x80070456);
        private const int ERROR_CRC = unchecked((int)0x80070017);
        private const int ERROR_SHARING_VIOLATION = unchecked((int)0x80070020);
        private const int ERROR_NOT_READY = unchecked((int)0x80070015);
        private const int REGDB_E_CLASSNOTREG = unchecked((int)0x80040154);
        private const int NS_E_UNRECOGNIZED_STREAM_TYPE = unchecked((int)0xC00D0026);
        private const int NS_E_CONNECT_TIMEOUT = unchecked((int)0xC00D2F06);
        private const int ASF_E_INVALIDHEADER = unchecked((int)0xC00D07E2);
        private const int NS_E_DRM_UNABLE_TO_OPEN_DATA_STORE = unchecked((int)0xC00D2782);
        private const int VFW_E_INVALIDMEDIATYPE = unchecked((int)0x80040200);
        private const int NS_E_DRM_KEY_ERROR = unchecked((int)0xC00D2721);
        private const int NS_E_DRM_ENCRYPT_ERROR = unchecked((int)0xC00D2722);
        private const int NS_E_DRM_ENUM_LICENSE_FAILED = unchecked((int)0xC00D271B);
        private const int NS_E_DRM_SECURE_STORE_UNLOCK_ERROR = unchecked((int)0xC00D2715);
        private const int NS_E_DRM_INVALID_APPLICATION = unchecked((int)0xC00D2711);
        private const int NS_E_SERVER_NOT_FOUND = unchecked((int)0xC00D0035);
        private const int NS_E_NETWORK_SERVICE_FAILURE = unchecked((int)0xC00D0027);
        private const int NS_E_NETWORK_RESOURCE_FAILURE = unchecked((int)0xC00D0028);
        private const int NS_E_CONNECTION_FAILURE = unchecked((int)0xC00D0029);
        private const int NS_E_INVALID_DATA = unchecked((int)0xC00D002F);
        private const int MTP_NO_LICENSE_HRESULT = unchecked((int)0x8004500F);
        private const int NS_E_DRM_INVALID_SECURESTORE_PASSWORD = unchecked((int)0xC00D2751);
        private const int NS_E_DRM_DATASTORE_CORRUPT = unchecked((int)0xC00D2783);
        private const int NS_E_DRM_SECURITY_COMPONENT_SIGNATURE_INVALID = unchecked((int)0xC00D2760);
        private const int NS_E_DRM_UNABLE_TO_LOAD_HARDWARE_ID = unchecked((int)0xC00D2781);
        private const int NETWORK_LOCATION_CANNOT_BE_REACHED = unchecked((int)0x800704CF);
        private const int NS_E_DRM_NO_RIGHTS = unchecked((int)0xC00D2720);
        #endregion

        #region Contructors and Destructors

        /// <summary>
        /// The constructors are protected, so outside code gets instances only through
        /// GetExceptionForHR, WrapException or a subclass; the hr overloads store the code in
        /// HResult, which ErrorCode then returns.
        /// </summary>
        protected NokiaComException(String message, int hr)
            : base(message)
        {
            HResult = hr;
        }

        protected NokiaComException(String message, int hr, Exception innerException)
            : base(message, innerException)
        {
            HResult = hr;
        }

        protected NokiaComException()
        {
        }

        protected NokiaComException(string message)
            : base(message)
        {
        }

        protected NokiaComException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Lets the exception be rebuilt from serialized data, which the Serializable attribute
        /// relies on.
        /// </summary>
        protected NokiaComException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        #endregion Contructors and Destructors

        #region Methods

        /// <summary>
        /// Returns a new instance on every call and never returns null; for example,
        /// ERROR_ACCESS_DENIED maps to a type and yields a new UnauthorizedAccessException with its
        /// default message and no HResult copied from hr.
        /// </summary>
        public static Exception GetExceptionForHR(int hr)
        {
            var message = String.Empty;
            if (hrMap.ContainsKey(hr))
            {
                // An entry that is a Type is used only if it derives from Exception, and it needs
                // a public parameterless constructor, otherwise Activator throws.
                var exceptionType = hrMap[hr] as Type;
                if (exceptionType != null && typeof(Exception).IsAssignableFrom(exceptionType))
                {
                    return Activator.CreateInstance(exceptionType) as Exception;
                }

                // Any entry that is not an exception type is read as the display text itself, such
                // as a resource string.
                message = hrMap[hr].ToString();
            }

            // This covers codes missing from the table, and also mapped entries whose text is
            // empty, so the caller always gets a message that includes the code.
            if (String.IsNullOrEmpty(message))
            {
                message = String.Format(CultureInfo.CurrentCulture, Resources.PlayerUnexpectedError, hr);
            }

            return new NokiaComException(message, hr);
        }
        
        /// <summary>
        /// Unlike GetExceptionForHR, this looks up COM errors by their description text and not by
        /// HRESULT, so two COM errors with the same code can still map to different messages.
        /// </summary>
        public static Exception WrapException(Exception ex)
        {
            if (ex == null)
            {
                return null;
            }

            string message;

            COMException comException = ex as COMException;
            if (comException != null)
            {
                message = ParseMPlatformException(comException);
                return LookupException(comException, message);
            }

            // For a non-COM exception the table is skipped entirely, and the original exception is
            // kept as the inner exception, under a generic message that shows its HRESULT.
            var errorCode = Marshal.GetHRForException(ex);

            message = String.Format(CultureInfo.CurrentCulture, Resources.PlayerUnexpectedError, errorCode);
            return new NokiaException(message, ex);
        }

        /// <summary>
        /// Determines whether the data transfer exception is transfer licensing error.
        /// </summary>
        /// <param name="hResult"></param>
        /// <returns>
        ///   <c>true</c> if data transfer exception is transfer licensing error; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsTransferLicensingError(int hResult)
        {
            // Nine codes count as licensing failures during transfer; every one except
            // MTP_NO_LICENSE_HRESULT is also listed in the HRESULT table, so callers can test this
            // first and still get a message from GetExceptionForHR.
            switch (hResult)
            {
                case MTP_NO_LICENSE_HRESULT:
                case NS_E_DRM_INVALID_SECURESTORE_PASSWORD:
                case NS_E_DRM_NEEDS_INDIVIDUALIZATION:
                case NS_E_DRM_SECURITY_COMPONENT_SIGNATURE_INVALID:
                case NS_E_DRM_UNABLE_TO_GET_DEVICE_CERT:
                case NS_E_DRM_UNABLE_TO_LOAD_HARDWARE_ID:
                case NS_E_DRM_UNABLE_TO_OPEN_DATA_STORE:
                case NS_E_DRM_DATASTORE_CORRUPT:
                case NS_E_DRM_RIV_TOO_SMALL:
                    return true;
            }

            return false;
        }

        #endregion Methods

        #region Properties

        public int ErrorCode
        {
            get
            {
                return HResult;
            }
        }

        #endregion

        #region Private Helper Methods And Properties

        #region MPlatform
        /// <summary>
        /// Static initializers run once, in this order, when the type is first touched; because
        /// both builders ask Factory for the store manager at that moment, a store registered later
        /// never changes the connection-error text.
        /// </summary>
        static Dictionary<string, object> errorMap = CreateErrorMap();
        static Dictionary<int, object> hrMap = CreateHResultMap();

        /// <summary>
        /// Messages from the media layer may be XML fragments; for example
        /// "&lt;error&gt;&lt;description&gt;Access is denied.&lt;/description&gt;&lt;/error&gt;"
        /// yields "Access is denied.", while plain text that fails to parse as XML is returned
        /// unchanged.
        /// </summary>
        static string ParseMPlatformException(COMException ex)
        {
            var description = ex.Message;
            try
            {
                if (!String.IsNullOrEmpty(description)) // parse description from MPlatform
                {
                    var context = new XmlParserContext(null, null, null, XmlSpace.None);
                    // Parsing as an element fragment lets a message with several top-level
                    // elements be read without a single root element.
                    var reader = new XmlTextReader(ex.Message, XmlNodeType.Element, context);
                    // With no resolver, parsing does not fetch external entities or DTDs.
                    reader.XmlResolver = null;
                    // Scanning stops at the first node that is not a start element, such as
                    // leading text, so a description appearing after that point is not found and
                    // the whole message is kept.
                    while (reader.Read() && reader.IsStartElement())
                    {
                        if (String.Compare(reader.LocalName, "description", StringComparison.InvariantCultureIgnoreCase) == 0)
                        {
                            description = reader.ReadElementContentAsString();
                            break;
                        }
                    }

                    reader.Close();
                }
            }
            catch { } // fall back to the full message from the exception

            return description;
        }

        /// <summary>
        /// The message is the parsed description, and it is matched case-insensitively; for
        /// example, "permission denied" still maps to UIAccessDenied.
        /// </summary>
        static Exception LookupException(COMException source, string message)
        {
            var errorDisplayMessage = String.Empty;
            if (errorMap.ContainsKey(message))
            {
                var exceptionType = errorMap[message] as Type;
                if (exceptionType != null && exceptionType.IsSubclassOf(typeof(Exception)))
                {
                    // An exception type named in the string table must have a constructor taking
                    // the message string and the COMException, or Activator throws instead of
                    // returning an exception.
                    return Activator.CreateInstance(exceptionType, new object[] { message, source }) as Exception;
                }

                errorDisplayMessage = errorMap[message].ToString();
            }

            if (String.IsNullOrEmpty(errorDisplayMessage))
            {
                errorDisplayMessage = String.Format(CultureInfo.CurrentCulture, Resources.UIGenericError, message);
            }

            // The COM error code is carried over as HResult and the COMException is kept as the
            // inner exception, so callers can still inspect ErrorCode or the original failure.
            return new NokiaComException(errorDisplayMessage, source.ErrorCode, source);
        }

        static Dictionary<string, object> CreateErrorMap()
        {
            // The method assigns the static field itself and returns the same instance; keys use
            // an invariant case-insensitive comparer, and because Add throws on a duplicate key,
            // any repeated entry would make type initialization fail.
            errorMap = new Dictionary<string, object>(StringComparer.InvariantCultureIgnoreCase);

            errorMap.Add("Access is denied.", Resources.UIAccessDenied);

            errorMap.Add("File is corrupt.", Resources.PlayerInvalidFileFormatError);

            errorMap.Add("Unable to format error message from error number -1072889818", Resources.PlayerInvalidFileFormatError);

            errorMap.Add("Unable to format error message from error number -1072889831", Resources.PlayerInvalidFileFormatError);

            errorMap.Add("Unable to format error message from error number -1072887838", Resources.PlayerInvalidFileFormatError);

            errorMap.Add("Database operation timeout. Database was locked.", Resources.MPlatformTimeoutLocked);
            errorMap.Add("Invalid pointer", Resources.MPlatformInvalidPointer);

            IStoreManager store = null;
            // If no store manager is registered, store stays null and the generic resource string
            // below is used.
            Factory.TryGetInstance<IStoreManager>(out store);
            if (store != null && store.StoreStringsProvider != null)
            {
                errorMap.Add("MTP transfer is busy.", store.StoreStringsProvider.PlayerConnectionError);
            }
            else
            {
                errorMap.Add("MTP transfer is busy.", Resources.PlayerConnectionError);
            }

            // This is the only type entry in the string table; every other entry is display text.
            errorMap.Add("Operation aborted", typeof(OperationAbortedException));
            errorMap.Add("Permission denied", Resources.UIAccessDenied);
            errorMap.Add("Not accepted type.", Resources.PlayerInvalidFileFormatError);

            return errorMap;
        }

        private static Dictionary<int, object> CreateHResultMap()
        {
            // Several codes share one message, such as the file-format and DRM-failure groups;
            // each key may appear only once, because Add throws on a duplicate while the type
            // initializer is running.
            hrMap = new Dictionary<int, object>();
            hrMap.Add(VFW_E_CANNOT_CONNECT, Resources.PlayerInvalidFileFormatError);
            hrMap.Add(VFW_E_CANNOT_RENDER, Resources.PlayerInvalidFileFormatError);
            hrMap.Add(VFW_E_CANNOT_LOAD_SOURCE_FILTER, Resources.PlayerInvalidFileFormatError);
            hrMap.Add(VFW_E_INVALID_FILE_FORMAT, Resources.PlayerInvalidFileFormatError);
            hrMap.Add(VFW_E_INVALIDMEDIATYPE, Resources.PlayerInvalidFileFormatError);
            hrMap.Add(VFW_E_TIMEOUT, Resources.PlayerDeviceTransferError);
            hrMap.Add(NS_E_DRM_NEEDS_INDIVIDUALIZATION, Resources.PlayerIndividualisationError);
            hrMap.Add(NS_E_DRM_UNABLE_TO_GET_DEVICE_CERT, Resources.PlayerIndividualisationError);
            hrMap.Add(NS_E_DRM_RIV_TOO_SMALL, Resources.PlayerIndividualisationError);
            hrMap.Add(NS_E_LICENSE_REQUIRED, Resources.PlayerLicenseError);
            hrMap.Add(NS_E_DRM_LICENSE_NOTACQUIRED, Resources.PlayerLicenseError);

            IStoreManager store = null;
            Factory.TryGetInstance<IStoreManager>(out store);
            if (store != null && store.StoreStringsProvider != null)
            {
                hrMap.Add(NS_E_CANNOT_CONNECT, store.StoreStringsProvider.PlayerConnectionError);
            }
            else
            {
                hrMap.Add(NS_E_CANNOT_CONNECT, Resources.PlayerConnectionError);
            }
            hrMap.Add(ERROR_FILE_NOT_FOUND, Resources.PlayerFileNotFound);
            hrMap.Add(ERROR_PATH_NOT_FOUND, Resources.PlayerFileNotFound);
            hrMap.Add(VFW_E_NOT_FOUND, Resources.PlayerFileNotFound);
            hrMap.Add(NS_E_FILE_OPEN_FAILED, Resources.PlayerFileOpenFailed);
            hrMap.Add(VFW_E_NO_AUDIO_HARDWARE, Resources.PlayerNoAudioHardware);
            // Mapped to a type rather than text, so GetExceptionForHR returns a plain
            // UnauthorizedAccessException for this code and not a NokiaComException.
            hrMap.Add(ERROR_ACCESS_DENIED, typeof(UnauthorizedAccessException));
            hrMap.Add(E_MEDIA_CHANGED, Resources.RipErrorMediaUnreadable);
            hrMap.Add(ERROR_NOT_READY, Resources.RipErrorMediaUnreadable);
            hrMap.Add(ERROR_CRC, Resources.RipErrorMediaUnreadable);
            hrMap.Add(ERROR_SHARING_VIOLATION, Resources.UIErrorSharingViolation);
            hrMap.Add(REGDB_E_CLASSNOTREG, Resources.AppReinstallRequired);
            hrMap.Add(NS_E_UNRECOGNIZED_STREAM_TYPE, Resources.PlayerInvalidFileFormatError);
            hrMap.Add(NS_E_CONNECT_TIMEOUT, Resources.PlayerServerUnavailableError);
            hrMap.Add(ASF_E_INVALIDHEADER, Resources.PlayerInvalidFileFormatError);
            hrMap.Add(NS_E_DRM_UNABLE_TO_OPEN_DATA_STORE, Resources.PlayerIndividualisationPermissionsError);
            hrMap.Add(NS_E_DRM_KEY_ERROR, Resources.DRMSystemFailure);
            hrMap.Add(NS_E_DRM_ENCRYPT_ERROR, Resources.DRMSystemFailure);
            hrMap.Add(NS_E_DRM_ENUM_LICENSE_FAILED, Resources.DRMSystemFailure);
            hrMap.Add(NS_E_DRM_SECURE_STORE_UNLOCK_ERROR, Resources.DRMSystemFailure);
            hrMap.Add(NS_E_DRM_INVALID_APPLICATION, Resources.DRMSystemFailure);
            hrMap.Add(NS_E_SERVER_NOT_FOUND, Resources.UINetworkError);
            hrMap.Add(NS_E_NETWORK_SERVICE_FAILURE, Resources.UINetworkError);
            hrMap.Add(NS_E_NETWORK_RESOURCE_FAILURE, Resources.UINetworkError);
            hrMap.Add(NS_E_CONNECTION_FAILURE, Resources.UINetworkError);
            hrMap.Add(ERROR_USER_NOT_LOGGED_IN, Resources.LoginRequiredForStreaming);
            hrMap.Add(NS_E_INVALID_DATA, Resources.PlayerFileOpenFailed);
            hrMap.Add(VFW_E_UNSUPPORTED_AUDIO, Resources.PlayerInvalidFileFormatError);
            hrMap.Add(NS_E_DRM_INVALID_SECURESTORE_PASSWORD, Resources.DRMSystemFailure);
            hrMap.Add(NS_E_DRM_DATASTORE_CORRUPT, Resources.DRMSystemFailure);
            hrMap.Add(NS_E_DRM_SECURITY_COMPONENT_SIGNATURE_INVALID, Resources.DRMSystemFailure);
            hrMap.Add(NS_E_DRM_UNABLE_TO_LOAD_HARDWARE_ID, Resources.DRMSystemFailure);
            hrMap.Add(NETWORK_LOCATION_CANNOT_BE_REACHED, Resources.PlayerFileNotFound);
            hrMap.Add(NS_E_DRM_NO_RIGHTS, Resources.DRMNoRights);

            return hrMap;
        }

        #endregion
        #endregion
    }
}
