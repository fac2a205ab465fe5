/*
 * Lists eleven item category templates numbered 0 to 10 without gaps, grouped into two regions:
 * CalculationVersion and Document under Level 1, the rest under the second region. Each member
 * carries a ResourceKey plus a tooltip key formed by adding the prefix XTOL_ to it.
 */
using Sap.Plc.Utilities.Attributes;

namespace Sap.Plc.DataModel.Enums {
    /// <summary>
    /// Ein Enum welches verschiedene Vorlagen für das fachliche Geschäft repräsentiert
    /// </summary>
    public enum ItemCategoryTemplate {

        #region Level 1

        /// <summary>
        /// CalculationVersion is 0, so a default-initialized ItemCategoryTemplate value is
        /// CalculationVersion.
        /// </summary>
        [ResourceKey("XLST_ItemCategories_CalculationVersion",
            ResourceToolTipKey = "XTOL_XLST_ItemCategories_CalculationVersion")]
        CalculationVersion = 0,

        [ResourceKey("XLST_ItemCategories_Document",
            ResourceToolTipKey = "XTOL_XLST_ItemCategories_Document")]
        Document = 1,

        #endregion


        #region Level not 2 or 3

        /// <summary>
        /// The second region continues the numbering at 2 directly after Document, so values stay
        /// contiguous across both regions.
        /// </summary>
        [ResourceKey("XLST_ItemCategories_Material",
            ResourceToolTipKey = "XTOL_XLST_ItemCategories_Material")]
        Material = 2,

        [ResourceKey("XLST_ItemCategories_InternalActivity",
            ResourceToolTipKey = "XTOL_XLST_ItemCategories_InternalActivity")]
        InternalActivity = 3,

        [ResourceKey("XLST_ItemCategories_ExternalActivity",
            ResourceToolTipKey = "XTOL_XLST_ItemCategories_ExternalActivity")]
        ExternalActivity = 4,

        [ResourceKey("XLST_ItemCategories_Process",
            ResourceToolTipKey = "XTOL_XLST_ItemCategories_Process")]
        Process = 5,

        [ResourceKey("XLST_ItemCategories_Subcontracting",
            ResourceToolTipKey = "XTOL_XLST_ItemCategories_Subcontracting")]
        Subcontracting = 6,

        [ResourceKey("XLST_ItemCategories_ResourcesAndTools",
            ResourceToolTipKey = "XTOL_XLST_ItemCategories_ResourcesAndTools")]
        ResourcesAndTools = 7,

        [ResourceKey("XLST_ItemCategories_VariableItem",
            ResourceToolTipKey = "XTOL_XLST_ItemCategories_VariableItem")]
        VariableItem = 8,

        [ResourceKey("XLST_ItemCategories_TextItem",
            ResourceToolTipKey = "XTOL_XLST_ItemCategories_TextItem")]
        TextItem = 9,
        /// <summary>
        /// ReferencedVersion is the only member whose key suffix, Reference, differs from the
        /// member name.
        /// </summary>
        [ResourceKey("XLST_ItemCategories_Reference",
            ResourceToolTipKey = "XTOL_XLST_ItemCategories_Reference")]
        ReferencedVersion = 10

        #endregion
    }
}
