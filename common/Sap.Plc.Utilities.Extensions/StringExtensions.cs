namespace Sap.Plc.Utilities.Extensions
{
    public static class StringExtensions
    {
        /// <summary>
        /// The value, or the fallback when the value is null or empty.
        /// </summary>
        public static string IfNullOrEmpty(this string value, string fallback)
        {
            return string.IsNullOrEmpty(value) ? fallback : value;
        }
    }
}
