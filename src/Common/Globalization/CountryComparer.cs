using System;
using System.Collections;
using System.Globalization;

namespace Nokia.Multimedia.Euphoria.Common.Globalization
{
    /// <summary>
    /// Provides Sort functionality to CulturenInfo by Comparing the Country Names.
    /// </summary>
    public class CountryComparer : IComparer
    {
        /// <summary>
        /// Compares two objects and returns a value indicating whether one is less than, equal to, or greater than the other.
        /// </summary>
        /// <param name="x">A CulturenInfo.</param>
        /// <param name="y">A CulturenInfo.</param>
        public int Compare(object x, object y)
        {
            // Any argument that is not a CultureInfo, including null, compares equal to everything
            // else, so mixed lists keep no defined order.
            CultureInfo a = x as CultureInfo;
            CultureInfo b = y as CultureInfo;
                
            if (a != null && b != null)
            {
                // Both cultures must be specific; RegionInfo rejects a neutral name such as "en"
                // with ArgumentException.
                RegionInfo regionX = new RegionInfo(a.Name);
                RegionInfo regionY = new RegionInfo(b.Name);
                // Compare x with y
                return String.Compare(regionX.DisplayName, regionY.DisplayName, StringComparison.CurrentCultureIgnoreCase);
            }
            return 0;
        }
    }
}
