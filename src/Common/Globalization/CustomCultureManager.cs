using System;
using System.Collections.Generic;
using System.Globalization;

namespace Nokia.Multimedia.Euphoria.Common.Globalization
{
    /// <summary>
    /// Manages all custom cultures.
    /// </summary>
    public sealed class CustomCultureManager
    {
        /// <summary>
        /// Gets the collection of custom cultures.
        /// </summary>
        public static IEnumerable<ICustomCultureProvider> CustomCultures
        {
            get
            {
                return new List<ICustomCultureProvider>(2)
                {
                    new TagalogBuilder(),
                    new LatinAmericanBuilder(),
                };
            }
        }

        /// <summary>
        /// Gets a value indicating whether the specified <see cref="CultureInfo"/> is a Nokia custom culture or not.
        /// </summary>
        /// <param name="cultureInfo">The <see cref="CultureInfo"/> to check.</param>
        /// <returns>true if it is a Nokia custom culture; otherwise, false if otherwise.</returns>
        public static bool IsNokiaCustomCulture(CultureInfo cultureInfo)
        {
            if (cultureInfo == null)
            {
                throw new ArgumentNullException(nameof(cultureInfo));
            }

            return (cultureInfo.Name == "tl-PH-Nokia" ||
                    cultureInfo.Name == "es-005-Nokia");
        }

        /// <summary>
        /// Gets a value indicating whether the specified <see cref="CultureInfo"/> is an invalid Nokia custom culture or not.
        /// </summary>
        /// <remarks>
        /// For example, es-005 (Latin-American) is invalid because there is no specific country. We only use this culture in our
        /// culture selection preferences.
        /// </remarks>
        /// <param name="cultureInfo">The <see cref="CultureInfo"/> to check.</param>
        /// <returns>true if it is an invalid custom culture; otherwise, false if otherwise.</returns>
        public static bool IsInvalidCustomLocation(CultureInfo cultureInfo)
        {
            if (cultureInfo == null)
            {
                throw new ArgumentNullException(nameof(cultureInfo));
            }

            return (cultureInfo.Name == "es-005-Nokia");
        }

        /// <summary>
        /// Gets a <see cref="CultureInfo"/> with the specified LCID.
        /// </summary>
        /// <param name="lcid">A LCID.</param>
        /// <returns>A <see cref="CultureInfo"/>, which embodies both real-cultures or custom-cultures (Nokia custom cultures only).</returns>
        public static CultureInfo GetCultureInfo(int lcid)
        {
            switch (lcid)
            {
                // I do need to use this Hex-numbers, since it should matched the value exactly from the SA.
                case 0x0464: // lgid="1124" (Filipino, Philippines)
                    return new CultureInfo("tl-PH-Nokia");

                case 0xE40A: // lgid="58378" (es-005, Latin-American)
                    return new CultureInfo("es-005-Nokia");
            }

            return CultureInfo.GetCultureInfo(lcid);
        }

        private CustomCultureManager()
        {
            // Disable instantiation.
        }
    }
}
