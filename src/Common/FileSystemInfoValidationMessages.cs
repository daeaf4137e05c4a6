using System;
using System.Collections.Generic;
using Nokia.Multimedia.Euphoria.Resources;

namespace Nokia.Multimedia.Euphoria.Common
{
    /// <summary>
    /// Represents a collection of messages displayed by the <see cref="BrowseForFolderDialog"/> control.
    /// </summary>
    public class FileSystemInfoValidationMessages
    {
        /// <summary>
        /// Only this message is stored without a null check, so AccessDeniedMessage can return null
        /// when null was passed in.
        /// </summary>
        readonly string _accessDeniedMessage;
        /// <summary>
        /// Holds the instance behind Default. It stays null until Default is first read, or after
        /// null is assigned through the setter.
        /// </summary>
        static FileSystemInfoValidationMessages _default;
        readonly string _folderNotFoundMessage;
        readonly string _invalidFolderTypeMessage;
        readonly string _networkDriveNotAllowedMessage;
        readonly string _nonDiskDriveNotAllowedMessage;
        readonly string _nonPermanentDriveNotAllowedMessage;
        readonly string _readAccessRequiredMessage;
        readonly string _readWriteAccessRequiredMessage;
        readonly string _writeAccessRequiredMessage;

        FileSystemInfoValidationMessages()
        {
        }

        /// <summary>
        /// Initializes an instance of <see cref="FileSystemInfoValidationMessages"/> using the specified resource strings.
        /// </summary>
        /// <param name="accessDeniedMessage">The message displayed when folder access is denied.</param>
        /// <param name="folderNotFoundMessage">The message displayed when a folder cannot be found.</param>
        /// <param name="invalidFolderTypeMessage">The message displayed when an invalid folder type is selected.</param>
        /// <param name="networkDriveNotAllowedMessage">The message displayed when a network drive is selected and a network drive is not allowed.</param>
        /// <param name="nonDiskDriveNotAllowedMessage">The message displayed when a non-disk drive is selected.</param>
        /// <param name="nonPermanentDriveNotAllowedMessage">The message displayed when a non-permanent drive is selected.</param>
        /// <param name="readAccessRequiredMessage">The message displayed when read access is required but the drive does not support it.</param>
        /// <param name="readWriteAccessRequiredMessage">The message displayed when read and write access are required but the drive does not support it.</param>
        /// <param name="writeAccessRequiredMessage">The message displayed when write access is required but the drive does not support it.</param>
        public FileSystemInfoValidationMessages(string accessDeniedMessage, string folderNotFoundMessage, string invalidFolderTypeMessage, string networkDriveNotAllowedMessage,
            string nonDiskDriveNotAllowedMessage, string nonPermanentDriveNotAllowedMessage, string readAccessRequiredMessage, string readWriteAccessRequiredMessage, string writeAccessRequiredMessage)
        {
            // The checks run in parameter order, so when several arguments are null the first one
            // checked is the one named in the exception.
            if (folderNotFoundMessage == null)
            {
                throw new ArgumentNullException("folderNotFoundMessage");
            }

            if (invalidFolderTypeMessage == null)
            {
                throw new ArgumentNullException("invalidFolderTypeMessage");
            }

            if (networkDriveNotAllowedMessage == null)
            {
                throw new ArgumentNullException("networkDriveNotAllowedMessage");
            }

            if (nonDiskDriveNotAllowedMessage == null)
            {
                throw new ArgumentNullException("nonDiskDriveNotAllowedMessage");
            }

            if (nonPermanentDriveNotAllowedMessage == null)
            {
                throw new ArgumentNullException("nonPermanentDriveNotAllowedMessage");
            }

            if (readAccessRequiredMessage == null)
            {
                throw new ArgumentNullException("readAccessRequiredMessage");
            }

            if (readWriteAccessRequiredMessage == null)
            {
                throw new ArgumentNullException("readWriteAccessRequiredMessage");
            }

            if (writeAccessRequiredMessage == null)
            {
                throw new ArgumentNullException("writeAccessRequiredMessage");
            }

            // The fields are readonly, so an instance never changes after construction and can be
            // shared through Default.
            _accessDeniedMessage = accessDeniedMessage;
            _folderNotFoundMessage = folderNotFoundMessage;
            _invalidFolderTypeMessage = invalidFolderTypeMessage;
            _networkDriveNotAllowedMessage = networkDriveNotAllowedMessage;
            _nonDiskDriveNotAllowedMessage = nonDiskDriveNotAllowedMessage;
            _nonPermanentDriveNotAllowedMessage = nonPermanentDriveNotAllowedMessage;
            _readAccessRequiredMessage = readAccessRequiredMessage;
            _readWriteAccessRequiredMessage = readWriteAccessRequiredMessage;
            _writeAccessRequiredMessage = writeAccessRequiredMessage;
        }

        /// <summary>
        /// The message displayed when folder access is denied.
        /// </summary>
        public string AccessDeniedMessage
        {
            get { return _accessDeniedMessage; }
        }

        /// <summary>
        /// The default values for <see cref="FileSystemInfoValidationMessages"/>.
        /// </summary>
        public static FileSystemInfoValidationMessages Default
        {
            get
            {
                // Built lazily on first read. If the setter assigned null, the next read rebuilds
                // it from the resource strings.
                if(_default == null)
                {
                    // The resource strings are read only here. Later reads return this same
                    // instance until the setter replaces it.
                    _default = new FileSystemInfoValidationMessages(Resources.Resources.BrowseForFolderAccessDenied, Resources.Resources.BrowseForFolderFolderNotFound,
                        Resources.Resources.BrowseForFolderInvalidFolderType, Resources.Resources.BrowseForFolderNetworkDriveNotAllowed,
                        Resources.Resources.BrowseForFolderNonDiskDriveNotAllowed, Resources.Resources.BrowseForFolderNonPermanentDriveNotAllowed,
                        Resources.Resources.BrowseForFolderReadAccessRequired,Resources.Resources.BrowseForFolderReadWriteAccessRequired,
                        Resources.Resources.BrowseForFolderWriteAccessRequired);
                }

                return _default;
            }
            // The assigned instance is returned to every later caller of Default. Assigning null
            // restores the resource-based instance on the next read.
            set { _default = value; }
        }

        /// <summary>
        /// The message displayed when a folder cannot be found.
        /// </summary>
        public string FolderNotFoundMessage
        {
            get { return _folderNotFoundMessage; }
        }

        /// <summary>
        /// The message displayed when an invalid folder type is selected.
        /// </summary>
        public string InvalidFolderTypeMessage
        {
            get { return _invalidFolderTypeMessage; }
        }

        /// <summary>
        /// The message displayed when a network drive is selected and <see cref="BrowseForFolderDialog.AllowNetwork"/> is set to false.
        /// </summary>
        public string NetworkDriveNotAllowedMessage
        {
            get { return _networkDriveNotAllowedMessage; }
        }

        /// <summary>
        /// The message displayed when a non-disk drive is selected.
        /// </summary>
        public string NonDiskDriveNotAllowedMessage
        {
            get { return _nonDiskDriveNotAllowedMessage; }
        }

        /// <summary>
        /// The message displayed when a non-persistent drive is selected.
        /// </summary>
        public string NonPermanentDriveNotAllowedMessage
        {
            get { return _nonPermanentDriveNotAllowedMessage; }
        }

        /// <summary>
        /// The message displayed when read access is required but the drive does not support it.
        /// </summary>
        public string ReadAccessRequiredMessage
        {
            get { return _readAccessRequiredMessage; }
        }

        /// <summary>
        /// The message displayed when read and write access are required but the drive does not support it.
        /// </summary>
        public string ReadWriteAccessRequiredMessage
        {
            get { return _readWriteAccessRequiredMessage; }
        }

        /// <summary>
        /// The message displayed when write access is required but the drive does not support it.
        /// </summary>
        public string WriteAccessRequiredMessage
        {
            get { return _writeAccessRequiredMessage; }
        }

        /// <summary>
        /// Returns the first message GetInvalidFolderMessages would produce, or null when it
        /// produces none. None is rejected before null, so passing both gives an ArgumentException.
        /// </summary>
        public string GetInvalidFolderMessage(FileSystemInfoValidation fileSystemInfoValidation, FileSystemInfoValidationIssues issuesToLookFor, bool allowNetworkDrive)
        {
            if(issuesToLookFor == FileSystemInfoValidationIssues.None)
            {
                throw new ArgumentException(string.Empty, "issuesToLookFor");
            }

            if(fileSystemInfoValidation == null)
            {
                throw new ArgumentNullException("fileSystemInfoValidation");
            }

            string invalidFolderMessage = null;

            // Disposing the enumerator after one MoveNext ends the iterator, so the checks after
            // the first message found are never evaluated.
            using(IEnumerator<string> invalidFolderMessages = GetInvalidFolderMessages(fileSystemInfoValidation, issuesToLookFor, allowNetworkDrive).GetEnumerator())
            {
                if(invalidFolderMessages.MoveNext())
                {
                    invalidFolderMessage = invalidFolderMessages.Current;
                }
            }

            return invalidFolderMessage;
        }

        /// <summary>
        /// Because this is an iterator, the argument checks and Validate run only when enumeration
        /// starts, not when this method is called. Each new enumeration validates again. Messages
        /// come in a fixed order, and the first one is what GetInvalidFolderMessage reports.
        /// </summary>
        public IEnumerable<string> GetInvalidFolderMessages(FileSystemInfoValidation fileSystemInfoValidation, FileSystemInfoValidationIssues issuesToLookFor, bool allowNetworkDrive)
        {
            if(issuesToLookFor == FileSystemInfoValidationIssues.None)
            {
                throw new ArgumentException(string.Empty, "issuesToLookFor");
            }

            if(fileSystemInfoValidation == null)
            {
                throw new ArgumentNullException("fileSystemInfoValidation");
            }

            FileSystemInfoValidationIssues issuesFound = fileSystemInfoValidation.Validate(issuesToLookFor);

            // check for issues
            if(issuesFound != FileSystemInfoValidationIssues.None)
            {
                // check drive type
                if(FileSystemInfoValidation.IsIssue(issuesFound, FileSystemInfoValidationIssues.NonDiskDrive))
                {
                    yield return NonDiskDriveNotAllowedMessage;
                }

                // Network drives skip this message; whether they are accepted is decided by the
                // network check at the end instead.
                if(FileSystemInfoValidation.IsIssue(issuesFound, FileSystemInfoValidationIssues.NonPermanentDrive) && fileSystemInfoValidation.DriveType != System.IO.DriveType.Network)
                {
                    yield return NonPermanentDriveNotAllowedMessage;
                }

                if(FileSystemInfoValidation.IsIssue(issuesFound, FileSystemInfoValidationIssues.DoesNotExist))
                {
                    yield return FolderNotFoundMessage;
                }

                // Both the flag and HasInvalidAttributes must hold for this message.
                if(FileSystemInfoValidation.IsIssue(issuesFound, FileSystemInfoValidationIssues.InvalidAttributes) && fileSystemInfoValidation.HasInvalidAttributes)
                {
                    yield return InvalidFolderTypeMessage;
                }

                // Because of the OR, missing file permissions yield this message even without the
                // AccessError flag, but only when some issue was found.
                if(FileSystemInfoValidation.IsIssue(issuesFound, FileSystemInfoValidationIssues.AccessError) || !fileSystemInfoValidation.HasFilePermissions)
                {
                    yield return AccessDeniedMessage;
                }

                // The else-if chain yields at most one of the three access messages, and the
                // combined case is tried first.
                if(FileSystemInfoValidation.IsIssue(issuesFound, FileSystemInfoValidationIssues.ReadAccessDenied | FileSystemInfoValidationIssues.WriteAccessDenied))
                {
                    yield return ReadWriteAccessRequiredMessage;
                }
                else if(FileSystemInfoValidation.IsIssue(issuesFound, FileSystemInfoValidationIssues.ReadAccessDenied))
                {
                    yield return ReadAccessRequiredMessage;
                }
                else if(FileSystemInfoValidation.IsIssue(issuesFound, FileSystemInfoValidationIssues.WriteAccessDenied))
                {
                    yield return WriteAccessRequiredMessage;
                }
            }

            // check network status
            if(!allowNetworkDrive && fileSystemInfoValidation.DriveType == System.IO.DriveType.Network)
            {
                yield return NetworkDriveNotAllowedMessage;
            }
        }
    }
}
