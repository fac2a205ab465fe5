/*
 * Ways a custom field's values can be rolled up, each mapped to a label resource key; all but
 * NoRollup and CalculationEngineComputed also carry a tooltip key.
 */
using Sap.Plc.Utilities.Attributes;

namespace Sap.Plc.DataModel.Enums
{
    public enum RollupType
    {
        /// <summary>
        /// Explicit values 0 to 5 keep each member's number fixed even if members are reordered.
        /// </summary>
        [ResourceKey(xSLTResourcesInSapResourceManager.XLST_CustomFieldDataRollUpType_NoRollup)]
        NoRollup = 0,

        [ResourceKey(xSLTResourcesInSapResourceManager.XLST_CustomFieldDataRollUpType_Sum, ResourceToolTipKey = xSLTResourcesInSapResourceManager.XTOL_XSLT_CustomFields_Rollup_Sum)]
        Sum = 1,

        [ResourceKey(xSLTResourcesInSapResourceManager.XLST_CustomFieldDataRollUpType_Minimum, ResourceToolTipKey = xSLTResourcesInSapResourceManager.XTOL_XSLT_CustomFields_Rollup_Min)]
        Minimum = 2,

        [ResourceKey(xSLTResourcesInSapResourceManager.XLST_CustomFieldDataRollUpType_Maximum, ResourceToolTipKey = xSLTResourcesInSapResourceManager.XTOL_XSLT_CustomFields_Rollup_Max)]
        Maximum = 3,

        [ResourceKey(xSLTResourcesInSapResourceManager.XLST_CustomFieldDataRollUpType_Average, ResourceToolTipKey = xSLTResourcesInSapResourceManager.XTOL_XSLT_CustomFields_Rollup_Avg)]
        Average = 4,

        [ResourceKey(xSLTResourcesInSapResourceManager.XLST_CustomFieldDataRollUpType_Count, ResourceToolTipKey = xSLTResourcesInSapResourceManager.XTOL_XSLT_CustomFields_Rollup_Count)]
        Count = 5,

        /// <summary>
        /// Set apart at 100, outside the 0 to 5 aggregation range, and has no tooltip key.
        /// </summary>
        [ResourceKey(xSLTResourcesInSapResourceManager.XLST_CustomFieldDataRollUpType_CalculationEngineComputed)]
        CalculationEngineComputed = 100,
    }
}
