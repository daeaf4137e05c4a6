// Stand-in for Windows' culture store (the sysglobl assembly of .NET Framework), which Mono does not have.
// It holds only the members that LatinAmericanBuilder and TagalogBuilder call. Register records a culture's
// definition, its name and the values set on the builder, as "Name=value" lines in a file of that name in a
// folder of its own: $SYSGLOBL_STORE, else "sysglobl" in the user's local application data folder.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace System.Globalization
{
    /// <summary>
    /// How a culture defined by <see cref="CultureAndRegionInfoBuilder"/> relates to the existing cultures.
    /// </summary>
    public enum CultureAndRegionModifiers
    {
        /// <summary>
        /// A new culture, not a replacement of an existing one.
        /// </summary>
        None = 0
    }

    /// <summary>
    /// Defines a custom culture and registers it in the culture store.
    /// </summary>
    public sealed class CultureAndRegionInfoBuilder
    {
        private readonly string _cultureName;
        private readonly SortedDictionary<string, string> _values = new SortedDictionary<string, string>(StringComparer.Ordinal);

        /// <summary>
        /// Starts the definition of the named culture.
        /// </summary>
        public CultureAndRegionInfoBuilder(string cultureName, CultureAndRegionModifiers flags)
        {
            _cultureName = cultureName;
        }

        public string CultureEnglishName { set { _values["CultureEnglishName"] = value; } }

        public string CultureNativeName { set { _values["CultureNativeName"] = value; } }

        public string TwoLetterISOLanguageName { set { _values["TwoLetterISOLanguageName"] = value; } }

        public string ThreeLetterISOLanguageName { set { _values["ThreeLetterISOLanguageName"] = value; } }

        public string ThreeLetterWindowsLanguageName { set { _values["ThreeLetterWindowsLanguageName"] = value; } }

        public string RegionEnglishName { set { _values["RegionEnglishName"] = value; } }

        public string RegionNativeName { set { _values["RegionNativeName"] = value; } }

        public string TwoLetterISORegionName { set { _values["TwoLetterISORegionName"] = value; } }

        public string ThreeLetterISORegionName { set { _values["ThreeLetterISORegionName"] = value; } }

        public string ThreeLetterWindowsRegionName { set { _values["ThreeLetterWindowsRegionName"] = value; } }

        public string CurrencyNativeName { set { _values["CurrencyNativeName"] = value; } }

        /// <summary>
        /// Copies the culture's names from an existing culture.
        /// </summary>
        public void LoadDataFromCultureInfo(CultureInfo cultureInfo)
        {
            CultureEnglishName = cultureInfo.EnglishName;
            CultureNativeName = cultureInfo.NativeName;
            TwoLetterISOLanguageName = cultureInfo.TwoLetterISOLanguageName;
            ThreeLetterISOLanguageName = cultureInfo.ThreeLetterISOLanguageName;
            ThreeLetterWindowsLanguageName = cultureInfo.ThreeLetterWindowsLanguageName;
        }

        /// <summary>
        /// Copies the region's names from an existing region.
        /// </summary>
        public void LoadDataFromRegionInfo(RegionInfo regionInfo)
        {
            RegionEnglishName = regionInfo.EnglishName;
            RegionNativeName = regionInfo.NativeName;
            TwoLetterISORegionName = regionInfo.TwoLetterISORegionName;
            ThreeLetterISORegionName = regionInfo.ThreeLetterISORegionName;
            ThreeLetterWindowsRegionName = regionInfo.ThreeLetterWindowsRegionName;
            CurrencyNativeName = regionInfo.CurrencyNativeName;
        }

        /// <summary>
        /// Records the culture in the store.
        /// </summary>
        /// <exception cref="InvalidOperationException">The culture is already registered.</exception>
        public void Register()
        {
            string path = GetPath(_cultureName);
            if (File.Exists(path))
            {
                throw new InvalidOperationException("The culture " + _cultureName + " is already registered.");
            }

            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllLines(path, new[] { "Name=" + _cultureName }.Concat(_values.Select(value => value.Key + "=" + value.Value)));
        }

        /// <summary>
        /// Removes the named culture from the store.
        /// </summary>
        /// <exception cref="ArgumentException">The culture is not registered.</exception>
        public static void Unregister(string cultureName)
        {
            string path = GetPath(cultureName);
            if (!File.Exists(path))
            {
                throw new ArgumentException("The culture " + cultureName + " is not registered.", "cultureName");
            }

            File.Delete(path);
        }

        private static string GetPath(string cultureName)
        {
            string store = Environment.GetEnvironmentVariable("SYSGLOBL_STORE");
            if (string.IsNullOrEmpty(store))
            {
                store = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "sysglobl");
            }

            return Path.Combine(store, cultureName);
        }
    }
}
