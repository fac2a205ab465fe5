using System;

namespace Sap.Plc.Utilities.Attributes
{
    /// <summary>
    /// The resource texts of the title and message shown for an error code.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class DefaultErrorResourceAttribute : Attribute
    {
        public DefaultErrorResourceAttribute(string titleKey, string messageKey)
        {
            this.TitleKey = titleKey;
            this.MessageKey = messageKey;
        }

        public string TitleKey { get; }

        public string MessageKey { get; }
    }
}
