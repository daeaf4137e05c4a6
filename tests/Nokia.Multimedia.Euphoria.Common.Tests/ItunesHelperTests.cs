/*
 * Checks ItunesHelper, which reads a library XML file in plist format and maps each track whose
 * media file exists to the artwork file found for it in the artwork folders. It also checks the
 * ItcVersion descriptions of the two artwork formats. The library path and artwork folders are
 * static settable properties, so each test instance saves them when built and restores them in
 * Dispose, then deletes its temporary folder. An artwork file is named from the library persistent
 * id and the track's persistent id, and its subfolders come from the track id's last hex digits.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Xunit;

namespace Nokia.Multimedia.Euphoria.Common.Tests
{
    public class ItunesHelperTests : IDisposable
    {
        /// <summary>
        /// Written into the library file and expected back from LibraryPersistentId; artwork file
        /// names start with it.
        /// </summary>
        private const string LibraryId = "ABCDEF0123456789";
        private readonly string _folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
        private readonly string _libraryPath = ItunesHelper.ItuneLibraryPath;
        private readonly IList<string> _artworkFolders = ItunesHelper.ItunesArtworkFolders;

        public void Dispose()
        {
            ItunesHelper.ItuneLibraryPath = _libraryPath;
            ItunesHelper.ItunesArtworkFolders = _artworkFolders;
            Directory.Delete(_folder, true);
        }

        /// <summary>
        /// Builds one plist track entry carrying the persistent id and location that the test
        /// varies.
        /// </summary>
        private static string Track(string persistentId, string location)
        {
            return "<key>" + persistentId + "</key><dict><key>Track ID</key><integer>1</integer><key>Persistent ID</key><string>" + persistentId +
                "</string><key>Location</key><string>" + location + "</string></dict>";
        }

        [Fact]
        public void ItunesFilesMapsEachExistingMediaFileToItsArtwork()
        {
            CountersTests.NullCounters();
            string cache = Path.Combine(_folder, "Cache");
            string download = Path.Combine(_folder, "Download");
            string media = Path.Combine(_folder, "a b.mp3");
            File.WriteAllText(media, "x");
            // the artwork of track ...4FED lies under <library id>\13\14\15: the last three hex digits, last first
            string artwork = Path.Combine(Directory.CreateDirectory(Path.Combine(download, LibraryId + @"\13\14\15")).FullName, LibraryId + "-0000111122224FED.itc2");
            File.WriteAllText(artwork, "itc");
            // By the same rule, the id ending in EFEE gives F, E, E, so the folder is 14\14\15.
            // This artwork exists, but its track's media file does not.
            File.WriteAllText(Path.Combine(Directory.CreateDirectory(Path.Combine(cache, LibraryId + @"\14\14\15")).FullName, LibraryId + "-000011112222EFEE.itc"), "itc");
            // The library file lives in the test folder, and both artwork folders are given; the
            // expected artwork for the existing track is the .itc2 file under Download.
            ItunesHelper.ItuneLibraryPath = Path.Combine(_folder, "iTunes Music Library.xml");
            ItunesHelper.ItunesArtworkFolders = new List<string> { cache, download };
            File.WriteAllText(ItunesHelper.ItuneLibraryPath,
                "<?xml version=\"1.0\" encoding=\"UTF-8\"?><plist version=\"1.0\"><dict><key>Library Persistent ID</key><string>" + LibraryId + "</string>" +
                "<key>Tracks</key><dict>" +
                Track("0000111122224FED", new Uri(media).AbsoluteUri.Replace("file://", "file://localhost")) +
                Track("000011112222EFEE", "file://localhost" + _folder + "/missing.mp3") +
                Track("0000111122221111", "file://localhost" + _folder + "/a.mp3") +
                "</dict></dict></plist>");

            Dictionary<string, string> files;
            string currentDirectory = Environment.CurrentDirectory;
            try
            {
                // Locations read as Windows paths ("C:/Music/a.mp3"): on this system they resolve from the root.
                Environment.CurrentDirectory = "/";
                files = ItunesHelper.ItunesFiles;
            }
            finally
            {
                // Restored in finally because the current directory is process-wide.
                Environment.CurrentDirectory = currentDirectory;
            }

            // Of the three tracks, only the one whose media file exists ends up in the map, keyed
            // by the media path with the artwork path as its value.
            Assert.Equal(new Dictionary<string, string> { { media, artwork } }, files);
            Assert.Equal(LibraryId, ItunesHelper.LibraryPersistentId);

            string found;
            // ItcFileExists searches a single folder: the EFEE artwork lies only under Cache, and
            // when nothing is found the out value is the empty string.
            Assert.True(ItunesHelper.ItcFileExists("000011112222EFEE", cache, out found));
            Assert.False(ItunesHelper.ItcFileExists("000011112222EFEE", download, out found));
            Assert.Equal(string.Empty, found);
            // An id that is too short, or one with a non-hex digit, gives false; the null id
            // throws ArgumentNullException.
            Assert.False(ItunesHelper.ItcFileExists("ED", cache, out found));
            Assert.False(ItunesHelper.ItcFileExists("00001111222211XZ", cache, out found));
            Assert.Throws<ArgumentNullException>(() => ItunesHelper.ItcFileExists(null, cache, out found));
        }

        [Fact]
        public void ItcVersionsKnowBothArtworkFormats()
        {
            // Lookups ignore the case of the extension.
            ItcVersion itc = ItunesHelper.ItcVersions[".itc"];
            ItcVersion itc2 = ItunesHelper.ItcVersions[".ITC2"];

            Assert.Equal(500, itc.HeaderLength);
            Assert.Equal(492, itc2.HeaderLength);
            // Equality ignores the case of the extension but compares the header length and the
            // bytes, which must match in both content and length.
            Assert.True(itc == new ItcVersion(".Itc", 500, Encoding.ASCII.GetBytes("data")));
            Assert.True(itc.Equals(new ItcVersion(".ITC", 500, Encoding.ASCII.GetBytes("data"))));
            Assert.True(itc != itc2);
            Assert.True(itc != new ItcVersion(".ITC", 500, Encoding.ASCII.GetBytes("dat4")));
            Assert.True(itc != new ItcVersion(".ITC", 500, Encoding.ASCII.GetBytes("dat")));
        }
    }
}
