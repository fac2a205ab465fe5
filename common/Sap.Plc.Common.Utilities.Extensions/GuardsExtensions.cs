using System;

namespace Sap.Plc.Common.Utilities.Extensions
{
    /// <summary>
    /// Argument checks.
    /// </summary>
    public static class GuardsExtensions
    {
        /// <summary>
        /// Throws an ArgumentNullException when the value is null.
        /// </summary>
        public static void ThrowIfNull<T>(this T value, string paramName = null)
        {
            if (value == null)
            {
                throw new ArgumentNullException(paramName);
            }
        }

        /// <summary>
        /// Throws an ArgumentNullException when the value is null, and an ArgumentException when
        /// it is empty or white space.
        /// </summary>
        public static void ThrowIfNullOrWhiteSpace(this string value, string paramName = null)
        {
            value.ThrowIfNull(paramName);
            if (string.IsNullOrWhiteSpace(value))
            {
                throw new ArgumentException("The value must not be empty or white space.", paramName);
            }
        }
    }
}
