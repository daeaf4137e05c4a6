/*
 * RegionInfoFactory pairs this region with LatinAmericanCultureInfo. Only its two names are
 * replaced, so currency, ISO codes and all other data come from the Spain region it is built on.
 */
using System.Globalization;

namespace Nokia.Multimedia.Euphoria.Common
{
    public class LatinAmericanRegionInfo : RegionInfo
    {
        #region RegionInfo overrides
      
        public override string DisplayName
        {
            get
            {
                return "Latin America";
            }
        }

        public override string NativeName
        {
            get
            {
                return "América latina";
            }
        }
        #endregion

        internal LatinAmericanRegionInfo()
            : base("ES") // use Spain regionInfo as base
        {
        }
    }
}
