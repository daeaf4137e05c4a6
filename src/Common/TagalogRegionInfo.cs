/*
 * RegionInfoFactory pairs this region with TagalogCultureInfo. It is built on the Philippines
 * region, and only three names are replaced, so the ISO codes and currency symbol come from that
 * base.
 */
using System.Globalization;

namespace Nokia.Multimedia.Euphoria.Common
{
    public class TagalogRegionInfo : RegionInfo
    {
        #region RegionInfo overrides
        public override string CurrencyNativeName
        {
            get
            {
                return "Piso ng Pilipinas";
            }
        }

        /// <summary>
        /// CountryComparer sorts cultures by this name, so the Tagalog culture is ordered under
        /// "Republic of the Philippines".
        /// </summary>
        public override string DisplayName
        {
            get
            {
                return "Republic of the Philippines";
            }
        }

        public override string NativeName
        {
            get
            {
                return "Pilipinas";
            }
        }
        #endregion

        internal TagalogRegionInfo()
            : base("PH") // use Philippines regionInfo as base
        {
        }
    }
}
