using System;
using System.IO;
using System.Text;
using System.Xml;
using Nokia.Multimedia.Euphoria.Common.Instrumentation;

namespace Nokia.Multimedia.Euphoria.Common
{
  using System.Collections.Generic;
  using System.Globalization;
  using System.Linq;
  using System.Timers;
  /// <summary>
  /// Wrapper object to the current iTunes library file.
  /// </summary>
  public static class ItunesHelper
  {
    #region ItcVersion Container
    /// <summary>
    /// Keys are compared as whole strings with exact case, so "Persistent ID" never matches the
    /// library key "Library Persistent ID".
    /// </summary>
    private const string ItunesLibraryPersistentIDText = "Library Persistent ID";
    private const string ItunesTrackPersistentIDText = "Persistent ID";
    private const string ItunesKeyNodeName = "key";
    private const string ItunesFileLocationText = "Location";

    private static string _itunesLibraryPath = string.Empty;
    private static IList<string> _itunesArtworkFolders = new List<string>();
    private static Dictionary<string, string> _iTunesFiles = null;
    private static string _iTunesLibraryPersistentId = string.Empty;
    /// <summary>
    /// 5 * 60 * 1000 = 300000 ms. Elapsed is raised on a thread-pool thread, which is why the
    /// handler takes _iTunesFilesLock.
    /// </summary>
    private static Timer timerClearList = new Timer(5 * 60 * 1000); // Clear the list if memory is idle for more than 5 minutes.
    private static readonly object _iTunesFilesLock = new object(); // Held while the list is read, loaded or cleared.

    /// <summary>
    /// Extensions are compared ignoring case, so ".itc2" finds the ".ITC2" entry.
    /// </summary>
    private static Dictionary<string, ItcVersion> _itcVersions = new Dictionary<string, ItcVersion>(StringComparer.OrdinalIgnoreCase);
    private static bool _libraryPresent;

    /// <summary>
    /// Indexed container of mappings from file extensions to container instances.
    /// </summary>
    public static Dictionary<string, ItcVersion> ItcVersions
    {
      get
      {
        return _itcVersions;
      }
    }
    #endregion

    static ItunesHelper()
    {
      // A duplicate extension here would throw during type initialization, and every member of the
      // class would then be unusable.
      _itcVersions.Add(
          ".ITC", 
          new ItcVersion(
              ".ITC", 
              500,
              imageSeperator: Encoding.ASCII.GetBytes("data")));
      _itcVersions.Add(
          ".ITC2", 
          new ItcVersion(
              ".ITC2",
              492,
              imageSeperator: Encoding.ASCII.GetBytes("data")));
      _itunesLibraryPath = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyMusic), @"iTunes\iTunes Music Library.xml");
      try
      {
        // LibraryPresent is computed once, at type initialization. Assigning ItuneLibraryPath
        // later does not refresh it.
        _libraryPresent = File.Exists(_itunesLibraryPath);
      }
      catch (IOException)
      {
        _libraryPresent = false;
      }
      // Order matters: ItcFileExists tries the folders in list order and the first hit wins, so
      // Cache is preferred over Download.
      _itunesArtworkFolders.Add(System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyMusic),  @"iTunes\Album Artwork\Cache"));
      _itunesArtworkFolders.Add(System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyMusic), @"iTunes\Album Artwork\Download"));
      timerClearList.Elapsed += new ElapsedEventHandler(timerClearList_Elapsed);
    }

    #region Public Properties
    
    /// <summary>
    /// Gets or sets the fully-qualified path to the library file &apos;iTunes Music Library.xml&apos;.  Defaults to the standard location.
    /// </summary>
    public static string ItuneLibraryPath
    {
        get
        {
            return _itunesLibraryPath;
        }

        set
        {
            _itunesLibraryPath = value;
        }
    }

    public static IList<string> ItunesArtworkFolders
    {
        get
        {
            return _itunesArtworkFolders;
        }

        set
        {
            _itunesArtworkFolders = value;
        }
    }

    public static bool LibraryPresent
    {
       get
       {
         return _libraryPresent;
       }
    }

    /// <summary>
    /// Returns the library id string.
    /// </summary>
    public static string LibraryPersistentId
    {
      get
      {
        lock (_iTunesFilesLock)
        {
          // A hit restarts the idle timer, so the five minutes count from the last request. A miss
          // reparses the whole library, because the ID is only set while parsing.
          if (_iTunesFiles != null)
          {
            ResetTimer();
            return _iTunesLibraryPersistentId;
          }
          LoadFileLocations();
          return _iTunesLibraryPersistentId;
        }
      }
    }

    /// <summary>
    /// Returns the container instance holding all iTunes media file paths (keys) and associated ITC artwork filename (values).
    /// Upon any first or late request, the iTunes configuration XML file will be parsed and data stored in the container for rapid in-memory access.
    /// The container is cleaned five minutes (fixed) after the last client request is served.
    /// </summary>
    /// <exception cref="System.IO.IOException">The iTunes library file could not be opened.</exception>
    public static Dictionary<string, string> ItunesFiles
    {
      get
      {
        lock (_iTunesFilesLock)
        {
          // Callers get the live dictionary, not a copy. On idle timeout it is cleared in place,
          // so a reference held past that point can turn empty.
          if (_iTunesFiles != null)
          {
            ResetTimer();
            return _iTunesFiles;
          }
          LoadFileLocations();
          return _iTunesFiles;
        }
      }
    }
    
    private static void timerClearList_Elapsed(
        object sender,
        ElapsedEventArgs e)
    {
        lock (_iTunesFilesLock)
        {
            // Stopped first so the timer does not keep firing while nothing is cached. The next
            // load or hit starts it again.
            timerClearList.Stop();
            if (_iTunesFiles != null)
            {
                _iTunesFiles.Clear();
                _iTunesFiles = null;
            }
        }
    }

    #endregion

    private static void ResetTimer()
    {
      timerClearList.Stop();
      timerClearList.Start();
    }

    /// <summary>
    /// Loads the Media file to itc location mapping.
    /// </summary>
    private static void LoadFileLocations()
    {
      Counters.Instance.ItunesLibraryReadTime.Start();
      // The map is replaced before the file check, so a missing library yields an empty, non-null
      // map. No parse happens then, and the timer is not started here.
      _iTunesFiles = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

      if (File.Exists(_itunesLibraryPath))
      {
        XmlReaderSettings settings = new XmlReaderSettings();
        // With no resolver, DTD references in the header are not fetched. ProhibitDtd is off so
        // that a DOCTYPE in the file does not fail the read.
        settings.XmlResolver = null;
        settings.ProhibitDtd = false;
        settings.IgnoreWhitespace = true;
        settings.IgnoreComments = true;
        settings.ValidationType = ValidationType.None;
        settings.ValidationFlags = System.Xml.Schema.XmlSchemaValidationFlags.None;

        using (XmlReader xmlReader = XmlReader.Create(_itunesLibraryPath, settings))
        {
          string locationId = string.Empty;
          string locationValue = string.Empty;
          bool keyIsTrackPersistentId = false;
          bool keyIsFileLocation = false;
          bool keyIsLibraryPersistentId = false;

          // The file is a flat key/value list. A key element whose text matches a constant arms a
          // flag, and the text of the very next element is taken as that key's value. Library
          // Persistent ID has to be read before any track, because ItcFileExists returns false
          // while it is empty.
          while (xmlReader.Read())
          {
            if (xmlReader.NodeType == XmlNodeType.Element)
            {
              string elementContent = null;
              try
              {
                elementContent = xmlReader.ReadString();
              }
              catch (XmlException)
              {
                /* This exception is thrown when the element is empty. this behaviour of .NET is by design and can be ignored without any side effect. 
                 * refer to http://blogs.msdn.com/xmlteam/archive/2006/04/04/567845.aspx */
              }
             
              // This chain is separate from the track chain below, so the same element is still
              // examined for track keys.
              if (xmlReader.LocalName.Equals(ItunesKeyNodeName, StringComparison.CurrentCulture)
                  && elementContent.Equals(ItunesLibraryPersistentIDText, StringComparison.CurrentCulture))
              {
                keyIsLibraryPersistentId = true;
              }
              else if (keyIsLibraryPersistentId)
              {
                _iTunesLibraryPersistentId = elementContent;
                keyIsLibraryPersistentId = false;
              }
              if (xmlReader.LocalName.Equals(ItunesKeyNodeName, StringComparison.CurrentCulture)
                  && elementContent.Equals(ItunesTrackPersistentIDText, StringComparison.CurrentCulture))
              {
                keyIsTrackPersistentId = true;
              }
              else if (xmlReader.LocalName.Equals(ItunesKeyNodeName, StringComparison.CurrentCulture)
                  && elementContent.Equals(ItunesFileLocationText, StringComparison.CurrentCulture))
              {
                keyIsFileLocation = true;
              }
              else if (keyIsTrackPersistentId)
              {
                // The track ID is held until the following Location key, which is expected to come
                // after it within a track.
                locationId = elementContent;
                keyIsTrackPersistentId = false;
              }
              else if (keyIsFileLocation)
              {
                keyIsFileLocation = false;
                locationValue = elementContent;

                // If either part is missing, the pair is dropped and both values are reset.
                if (string.IsNullOrEmpty(locationId) || string.IsNullOrEmpty(locationValue))
                {
                  locationId = locationValue = string.Empty;
                }
                else
                {                  
                  string artworkPath = string.Empty;
                  bool fileExists = false;
                  foreach (string artworkFolder in _itunesArtworkFolders)
                  {
                    fileExists = ItcFileExists(locationId, artworkFolder, out artworkPath);

                    if (fileExists)
                    {
                      break;
                    }
                  }
                  if (fileExists)
                  {
                    // Location is a URI. Only file URIs are used. The path is unescaped (for
                    // example %20 becomes a space) and resolved through FileInfo, so the key is a
                    // full path.
                    Uri locationUri = new Uri(locationValue);
                    if (locationUri.IsFile)
                    {
                      string locationPath = locationUri.GetComponents(UriComponents.Path, UriFormat.SafeUnescaped);
                      FileInfo mediaFile = new FileInfo(locationPath);

                      if (mediaFile.Exists)
                      {
                        // Keys ignore case. When two tracks resolve to the same file, the first
                        // artwork path is kept.
                        if (!_iTunesFiles.ContainsKey(mediaFile.FullName))
                        {
                          _iTunesFiles.Add(mediaFile.FullName, artworkPath);
                        }
                      }
                    }
                  }
                }
              }
            }
          }
          xmlReader.Close();
        }
        Counters.Instance.ItunesLibraryReadTime.Stop(_iTunesFiles.Count);
        // The idle countdown starts only once the whole file has been read.
        timerClearList.Start();
      }
    }

    /// <summary>
    /// Existance check for the artwork file based on the hashing logic.
    /// </summary>
    /// <param name="trackPersistentId">File Persistent Id</param>
    /// <param name="searchFolder">Folder where ITC files are present</param>
    /// <param name="artworkPath">Out parameter for returning the Artwork path</param>
    /// <returns>Existance of ITC file</returns>
    public static bool ItcFileExists(string trackPersistentId, string searchFolder, out string artworkPath)
    {
      if (string.IsNullOrEmpty(trackPersistentId))
      {
        throw new ArgumentNullException("trackPersistentId");
      }
      artworkPath = string.Empty;
      // Validate the conditions for some precious CPU cycle consumption. :-)
      if (string.IsNullOrEmpty(trackPersistentId) || trackPersistentId.Length < 3 || string.IsNullOrEmpty(searchFolder) || string.IsNullOrEmpty(_iTunesLibraryPersistentId))
      {
        return false;
      }

      // The folder layout is searchFolder\<library ID>\ followed by one level per hex digit of the
      // last three track-ID characters. The digits are read from the end and written as two
      // decimal digits. For a track ID ending in 4A7F: F=15, 7=07, A=10, giving ...\15\07\10.
      StringBuilder itcFilePath = new StringBuilder(Path.Combine(searchFolder, _iTunesLibraryPersistentId));
      for (int index = trackPersistentId.Length - 1; index >= trackPersistentId.Length - 3; index--)
      {
        int numericValue = 0;
        // A non-hex character cannot map to a folder, so the lookup fails.
        if (Int32.TryParse(
            trackPersistentId[index].ToString(),
            NumberStyles.HexNumber,
            CultureInfo.CurrentCulture,
            out numericValue))
        {
          itcFilePath.Append(@"\").Append(numericValue.ToString("00", CultureInfo.CurrentCulture));
        }
        else
        {
          return false;
        }
      }

      DirectoryInfo finalFolder = new DirectoryInfo(itcFilePath.ToString());
      if (finalFolder.Exists)
      {
        // The .itc* pattern matches both .itc and .itc2 files. Only the first match is returned.
        string itcPattern = string.Format(
             CultureInfo.CurrentCulture,
             "{0}-{1}.itc*",
             _iTunesLibraryPersistentId, trackPersistentId);
        FileInfo[] fileArray = finalFolder.GetFiles(itcPattern, SearchOption.TopDirectoryOnly);
        if (fileArray.Length > 0)
        {
          artworkPath = fileArray[0].FullName;
          return true;
        }
      }

      return false;
    }
  }
}
