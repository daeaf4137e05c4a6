using System;
using System.IO;
using System.Security;
using System.Threading;

namespace Nokia.Multimedia.Euphoria.Common
{
    /// <summary>
    /// Validates a <see cref="FileSystemInfo"/> object.
    /// </summary>
    public class FileSystemInfoValidation
    {
        /// <summary>
        /// The issues which deal solely with access and file permissions.
        /// </summary>
        public const FileSystemInfoValidationIssues AccessAndPermissionValidationIssues = FileSystemInfoValidationIssues.DoesNotExist | FileSystemInfoValidationIssues.PermissionDenied | FileSystemInfoValidationIssues.ReadAccessDenied |
                                                                                          FileSystemInfoValidationIssues.WriteAccessDenied | FileSystemInfoValidationIssues.InvalidAttributes | FileSystemInfoValidationIssues.AccessError;
        /// <summary>
        /// All possible validation issues.
        /// </summary>
        public const FileSystemInfoValidationIssues AllValidationIssues = FileSystemInfoValidationIssues.DoesNotExist | FileSystemInfoValidationIssues.PermissionDenied | FileSystemInfoValidationIssues.ReadAccessDenied |
                                                                          FileSystemInfoValidationIssues.WriteAccessDenied | FileSystemInfoValidationIssues.InvalidAttributes | FileSystemInfoValidationIssues.NonDiskDrive | FileSystemInfoValidationIssues.NonPermanentDrive |
                                                                          FileSystemInfoValidationIssues.AccessError;
        /// <summary>
        /// The issues which deal solely with access permissions and disk types.
        /// </summary>
        public const FileSystemInfoValidationIssues BasicValidationIssues = FileSystemInfoValidationIssues.DoesNotExist | FileSystemInfoValidationIssues.PermissionDenied | FileSystemInfoValidationIssues.ReadAccessDenied |
                                                                            FileSystemInfoValidationIssues.InvalidAttributes | FileSystemInfoValidationIssues.NonDiskDrive | FileSystemInfoValidationIssues.AccessError;
        /// <summary>
        /// The default invalid attributes to look for when checking for <see cref="FileSystemInfoValidationIssues.InvalidAttributes"/>.
        /// </summary>
        public const FileAttributes DefaultInvalidAttributes = FileAttributes.Hidden | FileAttributes.System | FileAttributes.Temporary | FileAttributes.Offline | FileAttributes.Encrypted;
        /// <summary>
        /// The issues which deal solely with drive type of the disk.
        /// </summary>
        public const FileSystemInfoValidationIssues DriveTypeValidationIssues = FileSystemInfoValidationIssues.NonDiskDrive | FileSystemInfoValidationIssues.NonPermanentDrive;
        /// <summary>
        /// Only the most severe issues, often useful for pre-validating when successive validation will also be performed, such as when user-typing is enabled.
        /// </summary>
        public const FileSystemInfoValidationIssues MinimalValidationIssues = FileSystemInfoValidationIssues.DoesNotExist | FileSystemInfoValidationIssues.PermissionDenied | FileSystemInfoValidationIssues.ReadAccessDenied |
                                                                              FileSystemInfoValidationIssues.NonDiskDrive | FileSystemInfoValidationIssues.AccessError;

        /// <summary>
        /// Occurs when an exception is thrown during an access or permissions check.
        /// </summary>
        private Exception _accessException;
        /// <summary>
        /// The drive type validation cache.
        /// </summary>
        private DriveType? _driveType;
        /// <summary>
        /// The <see cref="System.IO.FileSystemInfo"/> object to validate.
        /// </summary>
        private readonly FileSystemInfo _fileSystemInfo;
        /// <summary>
        /// The file permissions result cache.
        /// </summary>
        private bool? _hasFilePermissions;
        /// <summary>
        /// The file attributes result cache.
        /// </summary>
        private bool? _hasInvalidAttributes;
        /// <summary>
        /// The invalid attributes to look for when checking for <see cref="FileSystemInfoValidationIssues.InvalidAttributes"/>.
        /// </summary>
        private FileAttributes _invalidAttributes = DefaultInvalidAttributes;
        /// <summary>
        /// The can read result cache.
        /// </summary>
        private bool? _readAccess;
        /// <summary>
        /// The can write result cache.
        /// </summary>
        private bool? _writeAccess;

        /// <summary>
        /// Initializes a new instance of <see cref="FileSystemInfoValidation"/> with the specified file path.
        /// </summary>
        /// <param name="path">A path to a directory or file.</param>
        /// <param name="isDirectory">true if the specified path represents a directory; otherwise, false for a file.</param>
        public FileSystemInfoValidation(string path, bool isDirectory)
        {
            // Every exception is captured rather than thrown, so this constructor never fails. On
            // failure _fileSystemInfo stays null, later checks report AccessError, and
            // AccessException holds the cause.
            try
            {
                if(isDirectory)
                {
                    _fileSystemInfo = new DirectoryInfo(path);
                }
                else
                {
                    _fileSystemInfo = new FileInfo(path);
                }
            }
            catch(ArgumentNullException ane)
            {
                _accessException = ane;
            }
            catch(SecurityException se)
            {
                _accessException = se;
            }
            catch(ArgumentException ae)
            {
                _accessException = ae;
            }
            catch(PathTooLongException ptle)
            {
                _accessException = ptle;
            }
            catch(Exception ex)
            {
                _accessException = ex;
            }
        }

        /// <summary>
        /// Initializes a new instance of <see cref="FileSystemInfoValidation"/> with the specified <see cref="System.IO.FileSystemInfo"/> object.
        /// </summary>
        /// <param name="fileSystemInfo">The <see cref="System.IO.FileSystemInfo"/> object to validate.</param>
        public FileSystemInfoValidation(FileSystemInfo fileSystemInfo)
        {
            // Unlike the path overload, this one throws instead of capturing the error.
            if(fileSystemInfo == null)
            {
                throw new ArgumentNullException("fileSystemInfo");
            }

            _fileSystemInfo = fileSystemInfo;
        }

        /// <summary>
        /// Occurs when an exception is thrown during an access or permissions check.
        /// </summary>
        public Exception AccessException
        {
            get { return _accessException; }
        }

        /// <summary>
        /// The drive type of the folder.
        /// </summary>
        public DriveType DriveType
        {
            get
            {
                if(!_driveType.HasValue)
                {
                    // CheckDriveType always assigns _driveType, starting from Unknown, so Value
                    // below cannot throw. The result stays cached until Validate runs the drive
                    // check again.
                    CheckDriveType();
                }

                return _driveType.Value;
            }
        }

        /// <summary>
        /// Gets the <see cref="System.IO.FileSystemInfo"/> object to validate.
        /// </summary>
        public FileSystemInfo FileSystemInfo
        {
            get { return _fileSystemInfo; }
        }

        /// <summary>
        /// Determines if the user has sufficient read and write access to the folder.
        /// </summary>
        public bool HasFilePermissions
        {
            get
            {
                if(!_hasFilePermissions.HasValue)
                {
                    // A PermissionDenied-only request still always assigns _hasFilePermissions. It
                    // is false only when UnauthorizedAccessException was caught.
                    CheckPermissions(FileSystemInfoValidationIssues.PermissionDenied);
                }

                return _hasFilePermissions.Value;
            }
        }

        /// <summary>
        /// Determines if the folder has any of the <see cref="InvalidAttributes"/>.
        /// </summary>
        public bool HasInvalidAttributes
        {
            get
            {
                if(!_hasInvalidAttributes.HasValue)
                {
                    // CheckPermissions assigns _hasInvalidAttributes on every path for this
                    // request. It is forced to false when the item is missing or a check failed.
                    CheckPermissions(FileSystemInfoValidationIssues.InvalidAttributes);
                }

                return _hasInvalidAttributes.Value;
            }
        }

        /// <summary>
        /// The invalid attributes to look for when checking for <see cref="FileSystemInfoValidationIssues.InvalidAttributes"/>.
        /// </summary>
        public FileAttributes InvalidAttributes
        {
            get { return _invalidAttributes; }
            // Setting this does not clear a cached HasInvalidAttributes result. Only a later check
            // for InvalidAttributes recomputes it.
            set { _invalidAttributes = value; }
        }

        /// <summary>
        /// Determines if the user has read access to the folder.
        /// </summary>
        public bool ReadAccess
        {
            get
            {
                if(!_readAccess.HasValue)
                {
                    // A missing item or a failed check caches false here, so ReadAccess is false
                    // rather than throwing. WriteAccess behaves the same.
                    CheckPermissions(FileSystemInfoValidationIssues.ReadAccessDenied);
                }

                return _readAccess.Value;
            }
        }

        /// <summary>
        /// Determines if the user has write access to the folder.
        /// </summary>
        public bool WriteAccess
        {
            get
            {
                if(!_writeAccess.HasValue)
                {
                    CheckPermissions(FileSystemInfoValidationIssues.WriteAccessDenied);
                }

                return _writeAccess.Value;
            }
        }

        /// <summary>
        /// Caches the drive type and maps it to issues. Network and removable drives give
        /// NonPermanentDrive, and RAM disks give NonDiskDrive and NonPermanentDrive. Anything else
        /// that is not Fixed, including CDRom, gives NonDiskDrive.
        /// </summary>
        private FileSystemInfoValidationIssues CheckDriveType()
        {
            FileSystemInfoValidationIssues issuesFound = FileSystemInfoValidationIssues.None;
            // This is set before anything can throw, so the DriveType property always has a value.
            _driveType = DriveType.Unknown;

            try
            {
                if(_fileSystemInfo == null)
                {
                    issuesFound = FileSystemInfoValidationIssues.AccessError;
                }
                else
                {
                    // A name that cannot form a Uri throws UriFormatException, which the general
                    // catch reports as AccessError.
                    Uri uri = new Uri(_fileSystemInfo.FullName);

                    // UNC paths count as network drives without querying DriveInfo.
                    if(uri.IsFile)
                    {
                        // check for unc path
                        if(!uri.IsUnc)
                        {
                            // get drive type
                            try
                            {
                                // A DriveInfo failure is swallowed and leaves Unknown, which maps
                                // to NonDiskDrive.
                                DriveInfo driveInfo = new DriveInfo(_fileSystemInfo.FullName);

                                if(driveInfo != null)
                                {
                                    _driveType = driveInfo.DriveType;
                                }
                            }
                            catch
                            {
                            }
                        }
                        else
                        {
                            _driveType = DriveType.Network;
                        }
                    }

                    switch(_driveType.Value)
                    {
                        case DriveType.Fixed:
                            issuesFound = FileSystemInfoValidationIssues.None;
                            break;

                        case DriveType.Network:
                            issuesFound = FileSystemInfoValidationIssues.NonPermanentDrive;
                            break;

                        case DriveType.Ram:
                            issuesFound = FileSystemInfoValidationIssues.NonDiskDrive | FileSystemInfoValidationIssues.NonPermanentDrive;
                            break;

                        case DriveType.Removable:
                            issuesFound = FileSystemInfoValidationIssues.NonPermanentDrive;
                            break;

                        case DriveType.Unknown:
                        case DriveType.NoRootDirectory:
                        default:
                            issuesFound = FileSystemInfoValidationIssues.NonDiskDrive;
                            break;
                    }
                }
            }
            catch(NotSupportedException nse)
            {
                issuesFound = FileSystemInfoValidationIssues.AccessError;
                _accessException = nse;
            }
            catch(UnauthorizedAccessException)
            {
                // No exception is recorded for denied access; only PermissionDenied is returned.
                issuesFound = FileSystemInfoValidationIssues.PermissionDenied;
            }
            catch(Exception ex)
            {
                issuesFound = FileSystemInfoValidationIssues.AccessError;
                _accessException = ex;
            }

            return issuesFound;
        }

        /// <summary>
        /// Runs only the requested read, write and attribute checks and caches their results. The
        /// return value is masked to issuesToCheck.
        /// </summary>
        private FileSystemInfoValidationIssues CheckPermissions(FileSystemInfoValidationIssues issuesToCheck)
        {
            bool resultsDetermined = false;
            // IsIssue needs every bit, so with a single flag each test is true whenever
            // issuesToCheck includes that flag.
            bool checkRead = IsIssue(issuesToCheck, FileSystemInfoValidationIssues.ReadAccessDenied);
            bool checkWrite = IsIssue(issuesToCheck, FileSystemInfoValidationIssues.WriteAccessDenied);
            bool checkInvalidAttributes = IsIssue(issuesToCheck, FileSystemInfoValidationIssues.InvalidAttributes);
            FileSystemInfoValidationIssues issuesFound = FileSystemInfoValidationIssues.None;

            try
            {
                if(_fileSystemInfo == null)
                {
                    // With no item, or a missing one, none of the individual checks run.
                    // resultsDetermined then forces all three cached results to false below.
                    resultsDetermined = true;
                    issuesFound = FileSystemInfoValidationIssues.AccessError;
                }
                else if(!_fileSystemInfo.Exists)
                {
                    resultsDetermined = true;
                    issuesFound |= FileSystemInfoValidationIssues.DoesNotExist;
                }
                else
                {
                    // check the user's permissions
                    if(checkRead)
                    {
                        _readAccess = PathUtils.GetReadPermission(_fileSystemInfo);
                    }

                    if(checkWrite)
                    {
                        _writeAccess = PathUtils.GetWritePermission(_fileSystemInfo);
                    }

                    // determine if the folder is invalid
                    if(checkInvalidAttributes)
                    {
                        // Only a directory without a parent, that is a root, is exempt; files are
                        // always checked.
                        DirectoryInfo directoryInfo = _fileSystemInfo as DirectoryInfo;

                        // make sure that the directory is not the root folder so that we can filter hidden attributes
                        if(directoryInfo == null || directoryInfo.Parent != null)
                        {
                            // Any one listed attribute makes the item invalid. With the default
                            // set, ReadOnly|Hidden is invalid and ReadOnly alone is not.
                            _hasInvalidAttributes = ((_fileSystemInfo.Attributes & InvalidAttributes) > 0);
                        }
                        else
                        {
                            _hasInvalidAttributes = false;
                        }
                    }
                }
            }
            catch(NotSupportedException nse)
            {
                resultsDetermined = true;
                issuesFound |= FileSystemInfoValidationIssues.AccessError;
                _accessException = nse;
            }
            catch(UnauthorizedAccessException)
            {
                resultsDetermined = true;
                issuesFound |= FileSystemInfoValidationIssues.PermissionDenied;
            }
            catch(Exception exception)
            {
                resultsDetermined = true;
                issuesFound |= FileSystemInfoValidationIssues.AccessError;
                _accessException = exception;
            }

            // Example: for a missing path, the steps below add ReadAccessDenied and
            // WriteAccessDenied to DoesNotExist. A check for AllValidationIssues therefore reports
            // all three from this method.
            if(resultsDetermined)
            {
                _readAccess = false;
                _writeAccess = false;
                _hasInvalidAttributes = false;
            }

            // This is false only after a caught UnauthorizedAccessException, which already set
            // PermissionDenied.
            _hasFilePermissions = !IsIssue(issuesFound, FileSystemInfoValidationIssues.PermissionDenied);

            // Cached results from earlier calls also feed in here, but the final mask removes
            // flags that were not requested.
            if(_readAccess.HasValue && !_readAccess.Value)
            {
                issuesFound |= FileSystemInfoValidationIssues.ReadAccessDenied;
            }

            if(_writeAccess.HasValue && !_writeAccess.Value)
            {
                issuesFound |= FileSystemInfoValidationIssues.WriteAccessDenied;
            }

            if(_hasFilePermissions.HasValue && !_hasFilePermissions.Value)
            {
                issuesFound |= FileSystemInfoValidationIssues.PermissionDenied;
            }

            if(_hasInvalidAttributes.HasValue && _hasInvalidAttributes.Value)
            {
                issuesFound |= FileSystemInfoValidationIssues.InvalidAttributes;
            }

            return issuesFound & issuesToCheck;
        }

        /// <summary>
        /// Determines whether the issues found contain any of the issues to check for.
        /// </summary>
        /// <param name="issuesFound">The issues to compare.</param>
        /// <param name="issuesToCheck">The issues to look for.</param>
        /// <returns>true if any of the issues to look for are contained within the issues found.</returns>
        public static bool HasIssue(FileSystemInfoValidationIssues issuesFound, FileSystemInfoValidationIssues issuesToCheck)
        {
            // True if any flag overlaps. Example: DoesNotExist checked against
            // DoesNotExist|PermissionDenied gives true here but false from IsIssue.
            return ((issuesFound & issuesToCheck) != FileSystemInfoValidationIssues.None);
        }

        /// <summary>
        /// Determines whether the issues found contain all of the issues to check for.
        /// </summary>
        /// <param name="issuesFound">The issues to compare.</param>
        /// <param name="issuesToCheck">The issues to look for.</param>
        /// <returns>true if all of the issues to look for are contained within the issues found.</returns>
        public static bool IsIssue(FileSystemInfoValidationIssues issuesFound, FileSystemInfoValidationIssues issuesToCheck)
        {
            // With None as issuesToCheck, this is always true.
            return ((issuesFound & issuesToCheck) == issuesToCheck);
        }

        /// <summary>
        /// Performs a validation check for accessibility and access permissions and returns the issues found.
        /// </summary>
        /// <returns>A combination of the values of <see cref="FileSystemInfoValidationIssues"/> indicating the issues found.</returns>
        public FileSystemInfoValidationIssues Validate()
        {
            return Validate(AllValidationIssues);
        }

        /// <summary>
        /// Performs a validation check for the specified issues and returns the issues found.
        /// </summary>
        /// <param name="issuesToCheck">The issues to check for.</param>
        /// <returns>A combination of the values of <see cref="FileSystemInfoValidationIssues"/> indicating the issues found.</returns>
        public FileSystemInfoValidationIssues Validate(FileSystemInfoValidationIssues issuesToCheck)
        {
            // At least one flag must be requested.
            if(issuesToCheck == FileSystemInfoValidationIssues.None)
            {
                throw new InvalidOperationException();
            }

            FileSystemInfoValidationIssues issuesFound = FileSystemInfoValidationIssues.None;

            // Permissions are checked before the drive type. Each call recomputes the requested
            // results instead of reusing the caches.
            if(HasIssue(issuesToCheck, AccessAndPermissionValidationIssues))
            {
                issuesFound |= CheckPermissions(issuesToCheck);
            }

            if(HasIssue(issuesToCheck, DriveTypeValidationIssues))
            {
                issuesFound |= CheckDriveType();
            }

            // Drops drive issues that were not asked for, such as NonPermanentDrive when only
            // NonDiskDrive was requested.
            return issuesFound & issuesToCheck;
        }

        /// <summary>
        /// Checks whether a file has exclusive access, attempting for the specified iterations with the specified timeout.
        /// </summary>
        /// <param name="filePath">The file to check access on.</param>
        /// <param name="timeout">The number of milliseconds to wait between tries.</param>
        /// <param name="numberOfIterations">The number of times to try when receiving an ExclusiveAccessDenied response.</param>
        /// <returns>A value indicating if the task was successful.</returns>
        public static bool CheckAndWaitForExclusiveAccess(string filePath, int timeout, int numberOfIterations)
        {
            // Non-positive counts still make one attempt, and non-positive timeouts become 100 ms.
            if(numberOfIterations <= 0)
            {
                numberOfIterations = 1;
            }

            if(timeout <= 0)
            {
                timeout = 100;
            }

            // Example: 3 iterations at 100 ms make at most three checks and two sleeps, about 200
            // ms, with no sleep after the last check. Every result other than granted is retried,
            // including FileDoesNotExist. The cast to object picks the overload that turns
            // exceptions into results.
            ExclusiveAccessResult accessResult = ExclusiveAccessResult.Unknown;

            // perform enough attempts to wait out any other threads that have exclusive access
            for(int i = 1; (accessResult = CheckExclusiveAccess((object)filePath)) != ExclusiveAccessResult.ExclusiveAccessGranted; i++)
            {
                // give up after the specified iterations
                if(i >= numberOfIterations)
                {
                    break;
                }

                // wait respecting the timeout
                Thread.Sleep(timeout);
            }

            return (accessResult == ExclusiveAccessResult.ExclusiveAccessGranted);
        }

        /// <summary>
        /// Checks whether a file has exclusive access.
        /// </summary>
        /// <param name="filePath">The file to check access on.</param>
        /// <returns>The result of the check.</returns>
        public static ExclusiveAccessResult CheckExclusiveAccess(object filePath)
        {
            // Dispatches on the runtime type; null or any other type returns Unknown without
            // trying.
            Uri uri = filePath as Uri;
            FileInfo file = filePath as FileInfo;
            string filePathString = filePath as string;
            ExclusiveAccessResult result = ExclusiveAccessResult.Unknown;

            try
            {
                if(uri != null)
                {
                    result = CheckExclusiveAccess(uri);
                }
                else if(file != null)
                {
                    result = CheckExclusiveAccess(file);
                }
                else if(filePathString != null)
                {
                    result = CheckExclusiveAccess(filePathString);
                }
                else
                {
                    return ExclusiveAccessResult.Unknown;
                }
            }
            catch(PathTooLongException)
            {
                result = ExclusiveAccessResult.InvalidFile;
            }
            catch(SecurityException)
            {
                result = ExclusiveAccessResult.InvalidFile;
            }
            catch(FileNotFoundException)
            {
                result = ExclusiveAccessResult.FileDoesNotExist;
            }
            catch(ArgumentNullException)
            {
                result = ExclusiveAccessResult.InvalidFile;
            }
            catch(ArgumentException)
            {
                result = ExclusiveAccessResult.InvalidFile;
            }
            catch(UnauthorizedAccessException)
            {
                result = ExclusiveAccessResult.InvalidFile;
            }
            catch(DirectoryNotFoundException)
            {
                result = ExclusiveAccessResult.InvalidFile;
            }
            catch(IOException)
            {
                // FileNotFoundException, DirectoryNotFoundException and PathTooLongException
                // derive from IOException, so they must be caught before it. Any remaining
                // IOException counts as ExclusiveAccessDenied.
                result = ExclusiveAccessResult.ExclusiveAccessDenied;
            }

            return result;
        }

        /// <summary>
        /// Checks whether a file has exclusive access.
        /// </summary>
        /// <param name="uri">The file to check access on.</param>
        /// <returns>The result of the check.</returns>
        static ExclusiveAccessResult CheckExclusiveAccess(Uri uri)
        {
            if(uri == null)
            {
                return ExclusiveAccessResult.InvalidFile;
            }

            // LocalPath turns a file URI into a local or UNC path.
            return CheckExclusiveAccess(uri.LocalPath);
        }

        /// <summary>
        /// Checks whether a file has exclusive access.
        /// </summary>
        /// <param name="path">The file to check access on.</param>
        /// <returns>The result of the check.</returns>
        static ExclusiveAccessResult CheckExclusiveAccess(string path)
        {
            // Null or empty input returns InvalidFile before FileInfo can throw.
            if(string.IsNullOrEmpty(path))
            {
                return ExclusiveAccessResult.InvalidFile;
            }

            FileInfo file = new FileInfo(path);
            return CheckExclusiveAccess(file);
        }

        /// <summary>
        /// Checks whether a file has exclusive access.
        /// </summary>
        /// <param name="file">The file to check access on.</param>
        /// <returns>The result of the check.</returns>
        static ExclusiveAccessResult CheckExclusiveAccess(FileInfo file) 
        {
            // A directory does not exist as a file, so it reports FileDoesNotExist.
            if(!file.Exists)
            {
                return ExclusiveAccessResult.FileDoesNotExist;
            }

            // The handle is closed at once, so the result holds only at the moment of the call.
            // Exceptions from Open reach the object overload, which maps them to results.
            using(file.Open(FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
            }

            return ExclusiveAccessResult.ExclusiveAccessGranted;
        }
    }
}
