using System;
using System.Collections.Generic;
using System.IO;
using System.Security;

namespace Nokia.Multimedia.Euphoria.Common
{
    /// <summary>
    /// Determines the current user's access to files and folders.
    /// </summary>
    public static class PathUtils
    {
        /// <summary>
        /// Determines whether the current user can read the specified file or folder: a file is opened for reading, a folder is listed.
        /// </summary>
        /// <param name="fileSystemInfo">The file or folder to check.</param>
        /// <returns>true if the file or folder can be read; otherwise, false.</returns>
        public static bool GetReadPermission(FileSystemInfo fileSystemInfo)
        {
            return GetPermission(fileSystemInfo, FileAccess.Read);
        }

        /// <summary>
        /// Determines whether the current user can write the specified file or folder, without changing it: a file is opened
        /// for writing and closed untouched, a folder is writable when the file system does not mark it read-only.
        /// </summary>
        /// <param name="fileSystemInfo">The file or folder to check.</param>
        /// <returns>true if the file or folder can be written; otherwise, false.</returns>
        public static bool GetWritePermission(FileSystemInfo fileSystemInfo)
        {
            return GetPermission(fileSystemInfo, FileAccess.Write);
        }

        /// <summary>
        /// Only access-denied and security failures turn into false. Any other exception, such as a
        /// missing path or another I/O error, reaches the caller.
        /// </summary>
        private static bool GetPermission(FileSystemInfo fileSystemInfo, FileAccess access)
        {
            try
            {
                DirectoryInfo directoryInfo = fileSystemInfo as DirectoryInfo;

                if(directoryInfo == null)
                {
                    // Allowing others to read, write and delete keeps this open from clashing with
                    // handles other processes already hold on the file. A sharing clash would
                    // otherwise raise an I/O error rather than return false.
                    using(new FileStream(fileSystemInfo.FullName, FileMode.Open, access, FileShare.ReadWrite | FileShare.Delete))
                    {
                    }
                }
                else if(access == FileAccess.Read)
                {
                    using(IEnumerator<FileSystemInfo> entries = directoryInfo.EnumerateFileSystemInfos().GetEnumerator())
                    {
                        // Reading one entry is enough for a denied listing to throw. An empty
                        // folder still counts as readable.
                        entries.MoveNext();
                    }
                }
                else
                {
                    // Only the read-only attribute is consulted here. Folder access rules are not
                    // checked.
                    return (directoryInfo.Attributes & FileAttributes.ReadOnly) == 0;
                }

                return true;
            }
            catch(UnauthorizedAccessException)
            {
                return false;
            }
            catch(SecurityException)
            {
                return false;
            }
        }
    }
}
