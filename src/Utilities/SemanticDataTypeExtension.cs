/*
 * Maps a semantic data type to a custom field display type, the inverse of
 * CustomFieldDisplayTypeExtension for the six listed pairs.
 */
using Sap.Plc.DataModel.Enums;
using Sap.Plc.DataModel.Metadata;

namespace Sap.Plc.DataModel.Utilities;

public static class SemanticDataTypeExtension
{
    public static CustomFieldDisplayType ToCustomFieldDisplayType(this SemanticDataType value)
    {
        // Any other semantic type falls back to Text; for example, BooleanInt gives Checkbox,
        // while every unlisted type gives Text.
        return value switch
        {
            SemanticDataType.BooleanInt => CustomFieldDisplayType.Checkbox,
            SemanticDataType.LocalDate => CustomFieldDisplayType.Date,
            SemanticDataType.Decimal => CustomFieldDisplayType.Decimal,
            SemanticDataType.Integer => CustomFieldDisplayType.Integer,
            SemanticDataType.String => CustomFieldDisplayType.Text,
            SemanticDataType.Link => CustomFieldDisplayType.Link,
            _ => CustomFieldDisplayType.Text
        };
    }
}
