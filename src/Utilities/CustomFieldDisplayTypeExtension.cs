/*
 * Maps a custom field display type to the semantic data type used in metadata;
 * SemanticDataTypeExtension performs the reverse mapping.
 */
using Sap.Plc.DataModel.Enums;
using Sap.Plc.DataModel.Metadata;

namespace Sap.Plc.DataModel.Utilities;

public static class CustomFieldDisplayTypeExtension
{
    public static SemanticDataType ToSemanticDataType(this CustomFieldDisplayType value)
    {
        // Any unlisted display type falls back to String, which maps back to Text, so such values
        // do not round-trip.
        return value switch
        {
            CustomFieldDisplayType.Checkbox => SemanticDataType.BooleanInt,
            CustomFieldDisplayType.Date => SemanticDataType.LocalDate,
            CustomFieldDisplayType.Decimal => SemanticDataType.Decimal,
            CustomFieldDisplayType.Integer => SemanticDataType.Integer,
            CustomFieldDisplayType.Text => SemanticDataType.String,
            CustomFieldDisplayType.Link => SemanticDataType.Link,
            _ => SemanticDataType.String
        };
    }
}
