/*
 * Names three ways a total quantity can depend on other values, each tied to a label and a tooltip
 * resource key through its ResourceKey attribute.
 */
using Sap.Plc.Utilities.Attributes;

namespace Sap.Plc.DataModel.Enums
{
    public enum QuantityDependencyMode
    {
        /// <summary>
        /// Values are implicit, 0 to 2 in declaration order, so reordering members changes any
        /// stored numeric value.
        /// </summary>
        [ResourceKey(xSLTResourcesInSapResourceManager.XLST_TotalQuantityDependsOn_FixQuantity, ResourceToolTipKey = xSLTResourcesInSapResourceManager.XTOL_XSLT_TotalQuantityDependsOn_FixQuantity)]
        FixQuantity,
        [ResourceKey(xSLTResourcesInSapResourceManager.XLST_TotalQuantityDependsOn_DepOnAssemblyQuantity, ResourceToolTipKey = xSLTResourcesInSapResourceManager.XTOL_XSLT_TotalQuantityDependsOn_DepOnAssemblyQuantity)]
        DepOnAssemblyQuantity,
        [ResourceKey(xSLTResourcesInSapResourceManager.XLST_TotalQuantityDependsOn_DepOnLotSize, ResourceToolTipKey = xSLTResourcesInSapResourceManager.XTOL_XSLT_TotalQuantityDependsOn_DepOnLotSize)]
        DepOnLotSize,
    }
}
