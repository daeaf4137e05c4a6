/*
 * Presents a Spanish culture named "es-005" that derives from es-ES and overrides only its names
 * and LCID, so its formats and other data still come from es-ES. CultureInfoFactory returns it for
 * "es-005" in any letter case and appends one instance to GetCultures. IsInvalidCustomLocation
 * marks it to be kept out of user culture selection, and RegionInfoFactory pairs it with
 * LatinAmericanRegionInfo.
 */
using System.Globalization;

namespace Nokia.Multimedia.Euphoria.Common
{
    public class LatinAmericanCultureInfo : CultureInfo
    {
        internal const string CultureName = "es-005";

        #region CultureInfo overrides

        public override string DisplayName
        {
            get
            {
                return "Spanish (Latin America)";
            }
        }

        public override string TwoLetterISOLanguageName
        {
            get
            {
                return "es";
            }
        }

        public override string ThreeLetterISOLanguageName
        {
            get
            {
                return "spa";
            }
        }

        /// <summary>
        /// A fixed value rather than one looked up from the name. RegionInfoFactory does not read
        /// it for this type, because it chooses the region by type first.
        /// </summary>
        public override int LCID
        {
            get
            {
                return 3082;
            }
        }

        public override string EnglishName
        {
            get
            {
                return "Spanish (Latin America)";
            }
        }

        /// <summary>
        /// Gets the culture name in languagecode2-country/regioncode2 format.
        /// </summary>
        public override string Name
        {
            get
            {
                return CultureName;
            }
        }

        public override string NativeName
        {
            get
            {
                return "Español (América latina)";
            }
        }
        #endregion

        /// <summary>
        /// Internal, so instances are created only by code in this assembly, such as
        /// CultureInfoFactory.
        /// </summary>
        internal LatinAmericanCultureInfo()
            : base("es-ES") // use spanish language as base
        {
        }

        /// <summary>
        /// Returns the tag language name, and the ISO 3166-1 alpha-2 country/region code.
        /// </summary>
        /// <returns>a string containing the language name</returns>
        public override string ToString()
        {
            return LatinAmericanCultureInfo.CultureName;
        }
    }
}
