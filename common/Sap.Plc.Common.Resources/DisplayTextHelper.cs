namespace Sap.Plc.Common.Resources
{
    public static class DisplayTextHelper
    {
        /// <summary>
        /// Gets the text stored under the key in the resources, or the key itself when there is
        /// no such text.
        /// </summary>
        public static string GetStringResourceByKey(string key)
        {
            return string.IsNullOrEmpty(key) ? key : Resource.ResourceManager.GetString(key, Resource.Culture) ?? key;
        }
    }
}
