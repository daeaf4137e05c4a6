/*
 * Checks FileSystemInfoValidation, which inspects a folder or file path, reports problems as
 * FileSystemInfoValidationIssues flags and records read access, write access and drive type. The
 * tests also cover the texts FileSystemInfoValidationMessages gives for those flags and the static
 * exclusive-access checks. Each test instance creates its own temporary folder in a field
 * initialiser and deletes it with its contents in Dispose. The fixed system paths stand for
 * entries that the process can read but not write.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

namespace Nokia.Multimedia.Euphoria.Common.Tests
{
    public class FileSystemInfoValidationTests : IDisposable
    {
        /// <summary>
        /// Expected to exist and to be readable but not writable for the test process.
        /// </summary>
        private const string Unwritable = "/sys/devices/system/cpu/online";
        /// <summary>
        /// Created in the field initialiser, so it exists before any test body runs.
        /// </summary>
        private readonly string _folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;

        public void Dispose()
        {
            Directory.Delete(_folder, true);
        }

        [Fact]
        public void ValidateFindsNoIssueOnAnExistingFolderOrFile()
        {
            string file = Path.Combine(_folder, "a.mp3");
            File.WriteAllText(file, "x");

            // The bool argument matches the kind of entry: true for the folder and false for the
            // file.
            foreach (FileSystemInfoValidation validation in new[] { new FileSystemInfoValidation(_folder, true), new FileSystemInfoValidation(file, false) })
            {
                Assert.Equal(FileSystemInfoValidationIssues.None, validation.Validate());
                Assert.True(validation.ReadAccess && validation.WriteAccess && validation.HasFilePermissions);
                Assert.Equal(DriveType.Fixed, validation.DriveType);
            }
        }

        [Fact]
        public void ValidateFindsMissingHiddenUnwritableAndInvalidPaths()
        {
            // The results below include both existence and access flags, so this mask covers
            // existence, attribute and access checks.
            const FileSystemInfoValidationIssues issues = FileSystemInfoValidation.AccessAndPermissionValidationIssues;

            const FileSystemInfoValidationIssues noAccess = FileSystemInfoValidationIssues.ReadAccessDenied | FileSystemInfoValidationIssues.WriteAccessDenied;

            // A missing folder reports DoesNotExist together with both access flags.
            Assert.Equal(FileSystemInfoValidationIssues.DoesNotExist | noAccess, new FileSystemInfoValidation(Path.Combine(_folder, "missing"), true).Validate(issues));
            // .NET reports a name that starts with a dot as hidden on Unix, and that alone gives
            // InvalidAttributes.
            Assert.Equal(FileSystemInfoValidationIssues.InvalidAttributes, new FileSystemInfoValidation(Directory.CreateDirectory(Path.Combine(_folder, ".hidden"))).Validate(issues));

            FileSystemInfoValidation unwritable = new FileSystemInfoValidation(Unwritable, false);
            Assert.Equal(FileSystemInfoValidationIssues.WriteAccessDenied, unwritable.Validate(issues));
            Assert.True(unwritable.ReadAccess);
            Assert.False(unwritable.WriteAccess);
            // A readable system folder that cannot be written gives only WriteAccessDenied.
            Assert.Equal(FileSystemInfoValidationIssues.WriteAccessDenied, new FileSystemInfoValidation("/proc/1", true).Validate(issues));

            // A null path does not throw at construction; Validate reports AccessError plus both
            // access flags and keeps the ArgumentNullException in AccessException.
            FileSystemInfoValidation invalid = new FileSystemInfoValidation(null, true);
            Assert.Equal(FileSystemInfoValidationIssues.AccessError | noAccess, invalid.Validate());
            Assert.IsType<ArgumentNullException>(invalid.AccessException);
        }

        [Fact]
        public void GetInvalidFolderMessagesGiveTheResourceTexts()
        {
            FileSystemInfoValidationMessages messages = FileSystemInfoValidationMessages.Default;
            const FileSystemInfoValidationIssues issues = FileSystemInfoValidation.AllValidationIssues;

            // GetInvalidFolderMessage gives one text and GetInvalidFolderMessages a sequence; each
            // invalid case here yields exactly one message.
            Assert.Equal("The folder cannot be found.", messages.GetInvalidFolderMessage(new FileSystemInfoValidation(Path.Combine(_folder, "missing"), true), issues, false));
            Assert.Equal(
                new[] { "This type of folder cannot be selected." },
                messages.GetInvalidFolderMessages(new FileSystemInfoValidation(Directory.CreateDirectory(Path.Combine(_folder, ".hidden"))), issues, false).ToArray());
            Assert.Equal(
                new[] { "Write access to the folder is required." },
                messages.GetInvalidFolderMessages(new FileSystemInfoValidation(Unwritable, false), issues, false).ToArray());
            // A valid folder has no message (null), while passing None as the issues to check
            // throws ArgumentException.
            Assert.Null(messages.GetInvalidFolderMessage(new FileSystemInfoValidation(_folder, true), issues, false));
            Assert.Throws<ArgumentException>(() => messages.GetInvalidFolderMessage(new FileSystemInfoValidation(_folder, true), FileSystemInfoValidationIssues.None, false));
        }

        [Fact]
        public void ExclusiveAccessIsGrantedOnlyForAFreeFile()
        {
            string file = Path.Combine(_folder, "a.mp3");
            File.WriteAllText(file, "x");

            // CheckExclusiveAccess accepts a path string, a Uri or a FileInfo; an object of any
            // other kind, such as an int, gives Unknown.
            Assert.Equal(ExclusiveAccessResult.ExclusiveAccessGranted, FileSystemInfoValidation.CheckExclusiveAccess(file));
            Assert.Equal(ExclusiveAccessResult.ExclusiveAccessGranted, FileSystemInfoValidation.CheckExclusiveAccess(new Uri(file)));
            Assert.True(FileSystemInfoValidation.CheckAndWaitForExclusiveAccess(file, 10, 2));
            Assert.Equal(ExclusiveAccessResult.FileDoesNotExist, FileSystemInfoValidation.CheckExclusiveAccess(new FileInfo(file + ".missing")));
            Assert.Equal(ExclusiveAccessResult.Unknown, FileSystemInfoValidation.CheckExclusiveAccess(42));

            // While this stream holds the file with FileShare.None, the check reports denial and
            // the waiting variant gives up and returns false.
            using (new FileStream(file, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
            {
                Assert.Equal(ExclusiveAccessResult.ExclusiveAccessDenied, FileSystemInfoValidation.CheckExclusiveAccess(file));
                Assert.False(FileSystemInfoValidation.CheckAndWaitForExclusiveAccess(file, 10, 2));
            }
        }
    }
}
