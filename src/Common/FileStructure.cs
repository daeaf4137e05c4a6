using System;
using Nokia.Multimedia.Euphoria.Common.Threading;
using System.Collections.Generic;

namespace Nokia.Multimedia.Euphoria.Common
{
    /// <summary>
    /// Builds a tree of folders and files based on the values of file paths.
    /// </summary>
    /// <remarks>
    /// Any file path can be added to the tree, consisting of folder
    /// names separated by slashes, and an optional file name at the end.
    /// For example, the file path "mydocs/pics/orange_tabby.jpg" is loaded into a tree
    /// structure with root folder node "mydocs",  with subfolder "pics",  containing a
    /// file called "orange_tabby.jpg" stored with the path as the file value.
    /// <para />
    /// The FileStructure initially just has a root folder defined.  Each time a file
    /// path is added to the structure, its individual nodes (folders and the file name)
    /// are added to the tree *if they don't already exist*.  For paths that have already
    /// been added, nothing is updated, and the file value is not updated.
    /// <para />
    /// Once the structure is fully populated, it can be used to test for the existence of
    /// a file path, or to retrieve the value of a file.  It is much more efficient than 
    /// testing for a file on storage media, difference uppercase/lowercase and UNC
    /// folders and files, making it ideal for caches.
    /// </remarks>
    public class FileStructure
    {
        /// <summary>
        /// The root's name serves only ToString; lookups start from its Subfolders.
        /// </summary>
        private Folder rootFolder = new Folder("ROOT:");

        /// <summary>
        /// Adds a file, an optional value, and its folders to the tree structure, if the
        /// elements don't already exist.
        /// </summary>
        /// <param name="uri">The full path to a file, folders separated
        /// by forward slashes, and an optional file name at the end.  Example:
        /// "mydocs/pics/orange_tabby.jpg"</param>
        /// <param name="value">The value of the file</param>
        public void AddFile(Uri uri, string value)
        {
            if (uri == null)
            {
                throw new ArgumentNullException("uri");
            }

            string[] directories = uri.Segments;
            directories[0] = uri.Host + directories[0];
            Folder currentFolder = rootFolder;
            Folder nextFolder = null;

            // Start at beginning of path folder array, but don't go all the way to the end
            // which is reserved for the file value
            for (int i = 0; i < directories.Length - 1; i++)
            {
                string curDirectoryName = directories[i];

                // Only one folder is locked at a time, and it is released before descending.
                // Additions in different branches do not block each other.
                lock (currentFolder.SyncRoot)
                {
                    if (!currentFolder.Subfolders.TryGetValue(curDirectoryName, out nextFolder))
                    {
                        nextFolder = new Folder(curDirectoryName);
                        currentFolder.Subfolders.Add(curDirectoryName, nextFolder);
                    }

                    currentFolder = nextFolder;
                }
            }

            // Now add the file name and value to the current folder
            string fileName = directories[directories.Length - 1];
            lock (currentFolder.SyncRoot)
            {
                // An existing file keeps its first value; adding the same path again changes
                // nothing.
                if (!currentFolder.Files.ContainsKey(fileName))
                {
                    // The value may be null. Such a file is then reported as absent by FileExists.
                    currentFolder.Files.Add(fileName, value);
                }
            }
        }

        /// <summary>
        /// Test if a file exists in the tree structure. Fast nad always uppercase/lowercase insensitive
        /// </summary>
        /// <param name="uri">The full path to a file, folders separated
        /// by forward slashes, and an optional file name at the end.  Example:
        /// "mydocs/pics/orange_tabby.jpg"</param>
        /// <returns>True if the file (including folders) is in the tree structure</returns>
        public bool FileExists(Uri uri)
        {
            // A file stored with a null value counts as not existing.
            return this.GetFileValue(uri) != null;
        }

        /// <summary>
        /// Retrieves the value of a file if it exists in the tree structure.
        /// </summary>
        /// <param name="uri">The full path to a file, folders separated
        /// by forward slashes, and an optional file name at the end.  Example:
        /// "mydocs/pics/orange_tabby.jpg"</param>
        /// <returns>Returns the file value if the file (including folders) is in the
        /// tree structure, or null if neither the folders nor file are in the tree.</returns>
        public string GetFileValue(Uri uri)
        {
            if (uri == null)
            {
                throw new ArgumentNullException("uri");
            }

            string[] directories = uri.Segments;
            directories[0] = uri.Host + directories[0];
            Folder currentFolder = rootFolder;

            // Start at beginning of path folder array, but don't go all the way to the end
            // which is reserved for the file value
            for (int i = 0; i < directories.Length - 1; i++)
            {
                string curDirectoryName = directories[i];
                lock (currentFolder.SyncRoot)
                {
                    // On a miss, TryGetValue leaves currentFolder null, which is why the method
                    // returns at once.
                    if (!currentFolder.Subfolders.TryGetValue(curDirectoryName, out currentFolder))
                    {
                        return null;
                    }
                }
            }

            // Now see if the file name and value exists in that folder
            string fileName = directories[directories.Length - 1];
            string returnValue;
            lock (currentFolder.SyncRoot)
            {
                if (currentFolder.Files.TryGetValue(fileName, out returnValue))
                {
                    return returnValue;
                }
            }
            return null;
        }

        /// <summary>
        /// Removes a file path node from the tree structure, but preserves the folder
        /// nodes.
        /// </summary>
        /// <param name="uri">The full path to a file, folders separated
        /// by forward slashes, and an optional file name at the end.  Example:
        /// "mydocs/pics/orange_tabby.jpg"</param>
        public void RemoveFile(Uri uri)
        {
            if (uri == null)
            {
                throw new ArgumentNullException("uri");
            }

            string[] directories = uri.Segments;
            directories[0] = uri.Host + directories[0];
            Folder currentFolder = rootFolder;

            // Start at beginning of path folder array, but don't go all the way to the end
            // which is reserved for the file value
            for (int i = 0; i < directories.Length - 1; i++)
            {
                string curDirectoryName = directories[i];
                lock (currentFolder.SyncRoot)
                {
                    if (!currentFolder.Subfolders.TryGetValue(curDirectoryName, out currentFolder))
                    {
                        // Unlike GetFileValue, a missing folder or file throws here.
                        throw new InvalidOperationException("The specified file does not exist in the FileStructure.");
                    }
                }
            }

            string fileName = directories[directories.Length - 1];
            lock (currentFolder.SyncRoot)
            {
                if (currentFolder.Files.ContainsKey(fileName))
                {
                    // Emptied folders stay in the tree; only Clear removes them.
                    currentFolder.Files.Remove(fileName);
                }
                else
                {
                    throw new InvalidOperationException("The specified file does not exist in the FileStructure.");
                }
            }
        }

        /// <summary>
        /// Adds a file, an optional value, and its folders to the tree structure, if the
        /// elements don't already exist.
        /// </summary>
        /// <param name="fileName">The full path to a file, folders separated
        /// by forward slashes, and an optional file name at the end.  Example:
        /// "mydocs/pics/orange_tabby.jpg"</param>
        /// <param name="value">The value of the file</param>
        public void AddFile(string fileName, string value)
        {
            // The string is parsed by StringToUri, so a malformed path throws UriFormatException
            // unless it can be read as a UNC path.
            this.AddFile(this.StringToUri(fileName), value);
        }

        /// <summary>
        /// Test if a file exists in the tree structure. Fast nad always uppercase/lowercase insensitive
        /// </summary>
        /// <param name="fileName">The full path to a file, folders separated
        /// by forward slashes, and an optional file name at the end.  Example:
        /// "mydocs/pics/orange_tabby.jpg"</param>
        /// <returns>True if the file (including folders) is in the tree structure</returns>
        public bool FileExists(string fileName)
        {
            return this.FileExists(this.StringToUri(fileName));
        }

        /// <summary>
        /// Retrieves the value of a file if it exists in the tree structure.
        /// </summary>
        /// <param name="fileName">The full path to a file, folders separated
        /// by forward slashes, and an optional file name at the end.  Example:
        /// "mydocs/pics/orange_tabby.jpg"</param>
        /// <returns>Returns the file value if the file (including folders) is in the
        /// tree structure, or null if neither the folders nor file are in the tree.</returns>
        public string GetFileValue(string fileName)
        {
            return this.GetFileValue(this.StringToUri(fileName));
        }

        /// <summary>
        /// Removes a file path node from the tree structure, but preserves the folder
        /// nodes.
        /// </summary>
        /// <param name="fileName">The full path to a file, folders separated
        /// by forward slashes, and an optional file name at the end.  Example:
        /// "mydocs/pics/orange_tabby.jpg"</param>
        public void RemoveFile(string fileName)
        {
            this.RemoveFile(this.StringToUri(fileName));
        }

        private event EventHandler _invalidUncPathEncountered;

        /// <summary>
        /// Triggered when an invalid UNC path is passed to the file structure.       
        /// </summary>
        public event EventHandler InvalidUncPathEncountered
        {
            add
            {
                this._invalidUncPathEncountered += value;
            }
            remove
            {
                this._invalidUncPathEncountered -= value;
            }
        }
        private Uri StringToUri(string fileName)
        {
            Uri uri = null;

            try
            {
                // A null fileName makes the Uri constructor throw ArgumentNullException, which is
                // not caught here.
                uri = new Uri(fileName);
            }
            catch (UriFormatException)
            {
                // A path with a single leading backslash, such as "\srv\share\a.mp3", is retried
                // as the UNC path "\\srv\share\a.mp3" and reported through
                // InvalidUncPathEncountered. Any other malformed path, including one already
                // starting with "\\", rethrows.
                if (!String.IsNullOrEmpty(fileName) && fileName.StartsWith("\\") && !fileName.StartsWith("\\\\"))
                {
                    // A failure of this second parse is not caught.
                    uri = new Uri("\\" + fileName);

                    if (this._invalidUncPathEncountered != null)
                    {
                        // The sender is this FileStructure.
                        this._invalidUncPathEncountered(this, EventArgs.Empty);
                    }
                }
                else
                {
                    throw;
                }
            }

            return uri;
        }

        private class Folder
        {
            private string _name;
            private object _syncRoot = new object();

            /// <summary>
            /// Folder and file names match case-insensitively under the invariant culture, so
            /// "Music/" and "MUSIC/" are one folder.
            /// </summary>
            private Dictionary<string, Folder> _subfolders
                = new Dictionary<string, Folder>(StringComparer.InvariantCultureIgnoreCase);
            private Dictionary<string, string> _files
                = new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase);

            public Folder(string name)
            {
                _name = name;
            }

            public Dictionary<string, string> Files
            {
                get { return _files; }
            }

            public string Name
            {
                get { return _name; }
            }

            public Dictionary<string, Folder> Subfolders
            {
                get { return _subfolders; }
            }

            public override string ToString()
            {
                return this.Name;
            }

            public object SyncRoot
            {
                get
                {
                    return _syncRoot;
                } 
            }
        }

        /// <summary>
        /// Clears the file cache.
        /// </summary>
        public void Clear()
        {
            // Removes every folder under the root together with all its files, while the root
            // itself stays. Only the root is locked.
            lock (this.rootFolder.SyncRoot)
            {
                this.rootFolder.Subfolders.Clear();
            }
        }
    }
}
