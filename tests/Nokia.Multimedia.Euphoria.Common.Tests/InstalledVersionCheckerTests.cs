/*
 * Checks that two InstalledVersionChecker classes, aliased as Checker and SourcesChecker, read the
 * same version strings from values under HKEY_LOCAL_MACHINE and return null once those values are
 * gone. The test writes the values itself and runs its assertions inside try. It deletes each
 * value in finally, so the registry is restored even when an assertion fails. The null checks run
 * after that cleanup. RegistryHelper.SafelyGetString is expected to return null for a path under
 * an unknown root.
 */
using Microsoft.Win32;
using Xunit;
using Checker = Nokia.Multimedia.Euphoria.Common.InstalledVersionChecker;
using SourcesChecker = Nokia.Multimedia.Euphoria.InstalledVersionChecker;

namespace Nokia.Multimedia.Euphoria.Common.Tests
{
    public class InstalledVersionCheckerTests
    {
        /// <summary>
        /// Each row holds a subkey path, a value name and the value data, in the order the readers
        /// are checked.
        /// </summary>
        private static readonly string[][] Values =
        {
            new[] { @"SOFTWARE\PC Connectivity Solution", "PCCSVersion", "7.1.180.94" },
            new[] { @"SOFTWARE\PC Connectivity Solution\Configurations\Nokia", "CableDriverVersion", "7.1.27.0" },
            new[] { @"SOFTWARE\Microsoft\Internet Explorer", "Version", "9.0.8112.16421" },
            new[] { @"SOFTWARE\Microsoft\NET Framework Setup\NDP\v3.5", "Version", "3.5.30729.4926" },
            new[] { @"SOFTWARE\Microsoft\NET Framework Setup\NDP\v4\Full", "Version", "4.0.30319" },
        };

        [Fact]
        public void VersionsAreReadFromTheRegistryAndNullWhenMissing()
        {
            foreach (string[] value in Values)
            {
                // CreateSubKey opens the key when it already exists, so keys that are already
                // there are reused.
                using (RegistryKey key = Registry.LocalMachine.CreateSubKey(value[0]))
                {
                    key.SetValue(value[1], value[2]);
                }
            }
            try
            {
                Assert.Equal("7.1.180.94", Checker.PccsDriverVersion);
                Assert.Equal("7.1.27.0", Checker.CableDriverVersion);
                Assert.Equal("9.0.8112.16421", Checker.IeVersion);
                Assert.Equal("3.5.30729.4926", Checker.DotNetVersion(Checker.DotNetVersions.V35));
                Assert.Equal("4.0.30319", Checker.DotNetVersion(Checker.DotNetVersions.V4));
                Assert.Equal("7.1.180.94", SourcesChecker.PccsDriverVersion);
                Assert.Equal("7.1.27.0", SourcesChecker.CableDriverVersion);
                Assert.Equal("9.0.8112.16421", SourcesChecker.IeVersion);
                Assert.Equal("3.5.30729.4926", SourcesChecker.DotNetVersion(SourcesChecker.DotNetVersions.V35));
                Assert.Equal("4.0.30319", SourcesChecker.DotNetVersion(SourcesChecker.DotNetVersions.V4));
            }
            finally
            {
                foreach (string[] value in Values)
                {
                    using (RegistryKey key = Registry.LocalMachine.OpenSubKey(value[0], true))
                    {
                        // Only the value is deleted; the keys stay in place.
                        key.DeleteValue(value[1]);
                    }
                }
            }

            Assert.Null(Checker.PccsDriverVersion);
            Assert.Null(SourcesChecker.DotNetVersion(SourcesChecker.DotNetVersions.V35));
            // A path under a root name that is not a known hive gives null rather than an
            // exception.
            Assert.Null(RegistryHelper.SafelyGetString(@"HKEY_NOWHERE\SOFTWARE", "Version"));
        }
    }
}
