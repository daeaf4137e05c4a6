using System;
using Microsoft.Win32;
using System.Globalization;

namespace Nokia.Multimedia.Euphoria.Common
{
    /// <summary>
    /// Registry helper to access Windows registry.
    /// </summary>
    public sealed class RegistryHelper
    {
        private RegistryHelper()
        { }

        /// <summary>
        /// Returns the value as a string (if it exists), or null (otherwise)
        /// </summary>
        /// <param name="key">Registry key to check</param>
        /// <param name="value">Value to check in Registry key</param>
        /// <returns>Requested value</returns>
        public static string SafelyGetString(string key, string value)
        {
            string stringValue = null;

            // Every exception is swallowed, so null means either a missing key or value, or a key
            // that could not be read.
            try
            {
                object objValue = Registry.GetValue(key, value, null);
                if (objValue != null)
                {
                    // Invariant culture keeps numeric values formatted the same whatever the
                    // current culture is.
                    stringValue = Convert.ToString(objValue, CultureInfo.InvariantCulture);
                }
            }
            catch
            {
                // Do nothing - will return null.
            }

            return stringValue;
        }
    }
}
