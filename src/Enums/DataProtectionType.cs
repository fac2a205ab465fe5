using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace Sap.Plc.DataModel.Enums {
    /// <summary>
    /// Serialized by name through EnumMember values, so renaming a Value string breaks existing
    /// JSON while renumbering does not.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum DataProtectionType {
        [EnumMember(Value = "User")] User = 100, // We need 100 as default, because in the datacore enums are usually in the range of 0-99
        [EnumMember(Value = "Project")] Project = 200,
        [EnumMember(Value = "Vendor")] Vendor = 300,
        [EnumMember(Value = "Customer")] Customer = 400
    }
}
