using System;

namespace Sap.Plc.Utilities.Attributes
{
    /// <summary>
    /// The value the server uses for an enum value.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class ServerSideEnumValueAttribute : Attribute
    {
        public ServerSideEnumValueAttribute(string value)
        {
            this.Value = value;
        }

        public string Value { get; }
    }
}
