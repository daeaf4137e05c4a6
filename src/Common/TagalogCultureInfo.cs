/*
 * Presents a Tagalog culture named "tl-PH" that is built on es-ES, with its names, LCID and Parent
 * overridden and its number format taken from en-PH. CultureInfoFactory returns it for "tl-PH" in
 * any letter case and appends one instance to GetCultures. RegionInfoFactory pairs it with
 * TagalogRegionInfo. Anything not overridden here, such as date formats and string comparison,
 * keeps the es-ES data.
 */
using System.Globalization;

namespace Nokia.Multimedia.Euphoria.Common
{
    /// <summary>
    /// Custom implementation for Tagalog culture.
    /// </summary>
    public class TagalogCultureInfo : CultureInfo
    {
        internal const string CultureName = "tl-PH";

        #region CultureInfo overrides

        public override string DisplayName
        {
            get
            {
                return "Tagalog (Philippines)";
            }
        }

        public override string TwoLetterISOLanguageName
        {
            get
            {
                return "tl";
            }
        }

        public override string ThreeLetterISOLanguageName
        {
            get
            {
                return "tgl";
            }
        }

        public override int LCID
        {
            get
            {
                return 1124;
            }
        }

        public override string EnglishName
        {
            get
            {
                return "Tagalog (Philippines)";
            }
        }

        /// <summary>
        /// Gets the culture name in languagecode2-country/regioncode2 format.
        /// </summary>
        public override string Name
        {
            get
            {
                return TagalogCultureInfo.CultureName;
            }
        }

        public override string NativeName
        {
            get
            {
                return "Tagalog (Pilipinas)";
            }
        }

        /// <summary>
        /// Returns the invariant culture instead of the es-ES parent, so walking up the Parent
        /// chain from this culture never reaches a Spanish culture.
        /// </summary>
        public override CultureInfo Parent
        {
            get
            {
                return CultureInfo.InvariantCulture;
            }
        }

        public override string ThreeLetterWindowsLanguageName
        {
            get
            {
                return "TLP";
            }
        }
        #endregion

        internal TagalogCultureInfo()
            : base("es-ES") // use spanish language as base
        {
            // Swaps in only the number format. A fresh en-PH culture is built for each instance,
            // so its separators and currency symbol apply while the rest stays es-ES.
            base.NumberFormat = (new CultureInfo("en-PH")).NumberFormat;
        }

        /// <summary>
        /// Returns the tag language name, and the ISO 3166-1 alpha-2 country/region code.
        /// </summary>
        /// <returns>a string containing the language name</returns>
        public override string ToString()
        {
            return TagalogCultureInfo.CultureName;
        }
    }
}
