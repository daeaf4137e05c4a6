using System;
using System.ComponentModel;

namespace Nokia.Multimedia.Euphoria.Common
{
    /// <summary>
    /// Provides general helper methods for Enums. Usually to find an Enum's Custom Attributes.
    /// </summary>
    public static class EnumHelper
    {
        /// <summary>
        /// Gets the Enum's Description for the given Enum by finding it's custom Attribute.
        /// </summary>
        /// <param name="enumVal">The enum value field to find the Description attribute.</param>
        /// <returns>The enums Description.</returns>
        public static string GetEnumDescription(object enumVal)
        {
            if (enumVal == null) return string.Empty;

            string desc = string.Empty;
            // Only a value that matches a single named member has a field. A combined flags value
            // or an undefined number such as 5 finds no field and returns an empty string.
            var enumField = enumVal.GetType().GetField(enumVal.ToString());
            if (enumField == null) return desc;

            // Only the first DescriptionAttribute is used.
            object[] attribArr = enumField.GetCustomAttributes(typeof(DescriptionAttribute), false);
            if (attribArr.Length > 0)
            {
                DescriptionAttribute attrib = (DescriptionAttribute)attribArr[0];
                desc = attrib.Description;
            }
            return desc;
        }
    }
}
