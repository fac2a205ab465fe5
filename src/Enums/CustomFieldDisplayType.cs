/*
 * Lists six display types for custom fields, numbered 0 to 5. Each member carries a ResourceKey
 * whose tooltip key is the main key with the prefix XTOL_ added.
 */
using Sap.Plc.Utilities.Attributes;

namespace Sap.Plc.DataModel.Enums {
    /// <summary>
    /// Checkbox is 0, so a default-initialized CustomFieldDisplayType reads as Checkbox, not as an
    /// empty or unknown type.
    /// </summary>
    public enum CustomFieldDisplayType {

        [ResourceKey("XLST_CustomFieldDataType_Checkbox",
            ResourceToolTipKey = "XTOL_XLST_CustomFieldDataType_Checkbox")]
        Checkbox = 0,

        [ResourceKey("XLST_CustomFieldDataType_Decimal",
            ResourceToolTipKey = "XTOL_XLST_CustomFieldDataType_Decimal")]
        Decimal = 1,

        [ResourceKey("XLST_CustomFieldDataType_Integer",
            ResourceToolTipKey = "XTOL_XLST_CustomFieldDataType_Integer")]
        Integer = 2,

        [ResourceKey("XLST_CustomFieldDataType_Text",
            ResourceToolTipKey = "XTOL_XLST_CustomFieldDataType_Text")]
        Text = 3,

        [ResourceKey("XLST_CustomFieldDataType_Date",
           ResourceToolTipKey = "XTOL_XLST_CustomFieldDataType_Date")]
        Date = 4,

        [ResourceKey("XLST_CustomFieldDataType_Link",
            ResourceToolTipKey = "XTOL_XLST_CustomFieldDataType_Link")]
        Link = 5
    }
}
