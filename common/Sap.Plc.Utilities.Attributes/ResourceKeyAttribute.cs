using System;

namespace Sap.Plc.Utilities.Attributes
{
    /// <summary>
    /// Names the resource text, and optionally the tool tip text, shown for an enum value.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class ResourceKeyAttribute : Attribute
    {
        public ResourceKeyAttribute(string resourceKey)
        {
            this.ResourceKey = resourceKey;
        }

        public string ResourceKey { get; }

        public string ResourceToolTipKey { get; set; }
    }
}
