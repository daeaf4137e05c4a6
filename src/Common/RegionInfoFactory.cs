using System;
using System.Globalization;

namespace Nokia.Multimedia.Euphoria.Common
{
    /// <summary>
    /// Factory class to create RegionInfo objects
    /// that support the custom locales and corroborates region names
    /// with the custom CultureInfo objects
    /// </summary>
    public static class RegionInfoFactory
    {
        /// <summary>
        /// Create a regionInfo object, corroborates custom CultureInfo objects
        /// </summary>
        /// <param name="cultureInfo">The CulturalInfo to be associated to the RegionInfo</param>
        /// <returns>The RegionInfo</returns>
        public static RegionInfo CreateRegionInfo(CultureInfo cultureInfo)
        {
            if (cultureInfo == null)
            {
                throw new ArgumentNullException("cultureInfo");
            }
            RegionInfo result;

            if (cultureInfo is TagalogCultureInfo)
            {
                result = new TagalogRegionInfo();
            }
            else if (cultureInfo is LatinAmericanCultureInfo)
            {
                result = new LatinAmericanRegionInfo();
            }
            else
            {
                result = new RegionInfo(cultureInfo.LCID);
            }
            return result;
        }

    }
}
