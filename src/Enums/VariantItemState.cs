using Sap.Plc.Utilities.Attributes;

namespace Sap.Plc.DataModel.Enums
{
    /// <summary>
    /// The Variant ITem State.
    /// </summary>
    public enum VariantItemState
    {
        /// <summary>
        /// Communication Issue backend didnt send Valid VariantstateResponse.
        /// </summary>
        Unknown = -1,

        /// <summary>
        /// Unchanged variant item.
        /// </summary>
        [ResourceKey(xSLTResourcesInSapResourceManager.XLST_VariantItem_State_Unchanged, ResourceToolTipKey = "")]
        Unchanged = 0,

        /// <summary>
        /// New Variant item.
        /// </summary>
        [ResourceKey(xSLTResourcesInSapResourceManager.XLST_VariantItem_State_New, ResourceToolTipKey = xSLTResourcesInSapResourceManager.XTOL_XLST_VariantItem_State_New)]
        New = 1,

        /// <summary>
        /// Updated Variant Item.
        /// </summary>
        [ResourceKey(xSLTResourcesInSapResourceManager.XLST_VariantItem_State_Updated, ResourceToolTipKey = xSLTResourcesInSapResourceManager.XTOL_XLST_VariantItem_State_Updated)]
        Updated = 2,

        /// <summary>
        /// Has New Child Items.
        /// </summary>
        [ResourceKey(xSLTResourcesInSapResourceManager.XLST_VariantItem_State_HasNewChildItems, ResourceToolTipKey = "")]
        HasNewChildItems = 3,

        /// <summary>
        /// Has Updated Child Items.
        /// </summary>
        [ResourceKey(xSLTResourcesInSapResourceManager.XLST_VariantItem_State_HasUpdatedChildItems, ResourceToolTipKey = "")]
        HasUpdatedChildItems = 4,

        /// <summary>
        /// Has Updated And New Child Items.
        /// </summary>
        [ResourceKey(xSLTResourcesInSapResourceManager.XLST_VariantItem_State_HasNewAndUpdatedChildItems, ResourceToolTipKey = "")]
        HasNewAndUpdatedChildItems = 5,
    }
}
