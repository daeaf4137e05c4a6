using System;
using System.Globalization;

namespace Nokia.Multimedia.Euphoria.Common
{
    /// <summary>
    /// Factory class to create CultureInfo objects
    /// that support custom culture names
    /// </summary>
    public static class CultureInfoFactory
    {

        /// <summary>
        /// Create a CultureInfo object, using the custom cultures where
        /// the name matches one of them
        /// </summary>
        /// <param name="name">Locale name</param>
        /// <returns>CultureInfo</returns>
        public static CultureInfo CreateCultureInfo(string name)
        {
            if (String.Compare(name, TagalogCultureInfo.CultureName, StringComparison.InvariantCultureIgnoreCase) == 0)
            {
                return new TagalogCultureInfo();
            }
            else if (String.Compare(name, LatinAmericanCultureInfo.CultureName, StringComparison.InvariantCultureIgnoreCase) == 0)
            {
                return new LatinAmericanCultureInfo();
            }
            else
            {
                return new CultureInfo(name);
            }
        }

        /// <summary>
        /// Returns an array of cultures that match a specified criteria
        /// </summary>
        /// <param name="cultureTypes">Specific type to search for</param>
        /// <returns>CultureInfo[]</returns>
        public static CultureInfo[] GetCultures(CultureTypes cultureTypes)
        {
            CultureInfo[] cultureInfo = CultureInfo.GetCultures(cultureTypes);
            CultureInfo[] customCulturesInfo = new CultureInfo[cultureInfo.Length + 2];
            cultureInfo.CopyTo(customCulturesInfo, 0);
            customCulturesInfo[cultureInfo.Length] = new TagalogCultureInfo();
            customCulturesInfo[cultureInfo.Length + 1] = new LatinAmericanCultureInfo();
            return customCulturesInfo;
        }

        /// <summary>
        /// Identifies whether a CulturalInfo represents one of the custom cultures
        /// </summary>
        /// <param name="cultureInfo">CulturalInfo to compare with</param>
        /// <returns>true if the cultural info is a Tagalog or Latin American cultural info, false if not</returns>
        public static bool IsNokiaCustomCulture(CultureInfo cultureInfo)
        {
            return (cultureInfo is TagalogCultureInfo || cultureInfo is LatinAmericanCultureInfo);
        }

        /// <summary>
        /// Returns true if the culture info is a special custom culture info
        /// that sohuld not be visible to the user in a culture selection control
        /// </summary>
        /// <param name="cultureInfo">CulturalInfo to compare with</param>
        /// <returns>true if the cultural info is a Latin American cultural info, false if not</returns>
        public static bool IsInvalidCustomLocation(CultureInfo cultureInfo)
        {
            return cultureInfo is LatinAmericanCultureInfo;
        }
    }
}
