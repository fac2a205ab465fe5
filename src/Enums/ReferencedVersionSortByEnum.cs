/*
 * Sort orders for a list of referenced versions, by last modification, project or calculation,
 * each ascending or descending, with a resource key for its label.
 */
using Sap.Plc.Utilities.Attributes;

namespace Sap.Plc.DataModel.Enums
{
    public enum ReferencedVersionSortByEnum
    {
        /// <summary>
        /// Members come in ascending then descending pairs, and their implicit values run 0 to 5 in
        /// this order.
        /// </summary>
        [ResourceKey(xSLTResourcesInSapResourceManager.XLST_ReferenceDialogSortBy_LastAsc)]
        LastModifiedAsc,
        [ResourceKey(xSLTResourcesInSapResourceManager.XLST_ReferenceDialogSortBy_LastDesc)]
        LastModifiedDesc,
        [ResourceKey(xSLTResourcesInSapResourceManager.XLST_ReferenceDialogSortBy_ProjectAsc)]
        ProjectAsc,
        [ResourceKey(xSLTResourcesInSapResourceManager.XLST_ReferenceDialogSortBy_ProjectDesc)]
        ProjectDesc,
        [ResourceKey(xSLTResourcesInSapResourceManager.XLST_ReferenceDialogSortBy_CalcAsc)]
        CalculationAsc,
        [ResourceKey(xSLTResourcesInSapResourceManager.XLST_ReferenceDialogSortBy_CalcDesc)]
        CalculationDesc
    }
}
