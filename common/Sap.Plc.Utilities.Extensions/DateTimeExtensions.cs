using System;

namespace Sap.Plc.Utilities.Extensions
{
    public static class DateTimeExtensions
    {
        public static DateTime? ToUniversalTimeNullable(this DateTime? value)
        {
            return value?.ToUniversalTime();
        }

        /// <summary>
        /// The date part of the value, or null.
        /// </summary>
        public static DateTime? GetDateNullable(this DateTime? value)
        {
            return value?.Date;
        }
    }
}
