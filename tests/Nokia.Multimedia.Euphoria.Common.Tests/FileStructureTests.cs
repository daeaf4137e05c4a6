/*
 * Checks FileStructure, which holds a value for each file path. Lookups ignore case and accept
 * plain paths, file URIs and UNC paths. Removing an entry that is not there throws, and Clear
 * empties the structure. A UNC path with a single leading backslash is mended to two backslashes
 * and reported through InvalidUncPathEncountered.
 */
using System;
using Xunit;

namespace Nokia.Multimedia.Euphoria.Common.Tests
{
    public class FileStructureTests
    {
        [Fact]
        public void FilesAreFoundIgnoringCaseUntilRemovedOrCleared()
        {
            FileStructure files = new FileStructure();
            files.AddFile("/Music/Artist/Song.mp3", "first");
            // The same path in another case does not throw, and the first value is kept, as the
            // later lookup still returns "first".
            files.AddFile("/music/artist/song.mp3", "second");
            files.AddFile(@"\\Server\Share\Song.mp3", "shared");

            Assert.True(files.FileExists("/MUSIC/artist/SONG.MP3"));
            Assert.Equal("first", files.GetFileValue(new Uri("file:///music/ARTIST/song.mp3")));
            Assert.Equal("shared", files.GetFileValue(@"\\server\share\song.mp3"));
            Assert.False(files.FileExists(@"\\Other\Share\Song.mp3"));
            // Only whole paths match, so the file name under the parent folder is not found.
            Assert.False(files.FileExists("/Music/Song.mp3"));

            files.RemoveFile("/Music/Artist/Song.mp3");
            Assert.False(files.FileExists("/Music/Artist/Song.mp3"));
            // Removing a path twice, or one never added, throws InvalidOperationException.
            Assert.Throws<InvalidOperationException>(() => files.RemoveFile("/Music/Artist/Song.mp3"));
            Assert.Throws<InvalidOperationException>(() => files.RemoveFile("/Videos/Song.mp4"));

            files.Clear();
            Assert.False(files.FileExists(@"\\Server\Share\Song.mp3"));
        }

        [Fact]
        public void AUncPathMissingABackslashIsMendedAndReported()
        {
            FileStructure files = new FileStructure();
            int reported = 0;
            files.InvalidUncPathEncountered += delegate { reported++; };

            // A single leading backslash makes the event fire once, and the file is then found
            // under the double-backslash path.
            files.AddFile(@"\Server\Share\Song.mp3", "shared");

            Assert.Equal(1, reported);
            Assert.True(files.FileExists(@"\\Server\Share\Song.mp3"));
            // A relative name is rejected with UriFormatException.
            Assert.Throws<UriFormatException>(() => files.AddFile("Song.mp3", "relative"));
        }
    }
}
