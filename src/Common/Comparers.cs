using System;
using System.Collections;
using System.Globalization;

namespace Nokia.Multimedia.Euphoria.Common
{
    /// <summary>
    /// Class that compares strings using the current culture
    /// </summary>
    public class CountryComparer : IComparer
    {
        #region IComparer
        /// <summary>
        /// Compare two objects, using locale specific comparison
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <returns></returns>
        public int Compare(object x, object y)
        {
            CultureInfo c1 = x as CultureInfo;
            CultureInfo c2 = y as CultureInfo;
            if (c1 != null && c2 != null)
            {
                RegionInfo r1 = RegionInfoFactory.CreateRegionInfo(c1);
                RegionInfo r2 = RegionInfoFactory.CreateRegionInfo(c2);
                return String.Compare(r1.DisplayName, r2.DisplayName, StringComparison.CurrentCultureIgnoreCase);
            }
            return 0;
        }
        #endregion
    }
}
