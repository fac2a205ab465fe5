/*
 * Surcharge strategies, each carrying a label and tooltip resource key plus a separate string
 * given in its ServerSideEnumValue attribute.
 */
using Sap.Plc.Utilities.Attributes;

namespace Sap.Plc.DataModel.Enums
{
    public enum SurchargeStrategy
    {
        /// <summary>
        /// The numbers 0 to 3 and the ServerSideEnumValue strings are independent, so renumbering a
        /// member leaves its string alone, and changing a string leaves its number alone.
        /// </summary>
        [ResourceKey(xSLTResourcesInSapResourceManager.XLST_SurchargeStrategy_NoSurcharge, ResourceToolTipKey = xSLTResourcesInSapResourceManager.XTOL_XLST_SurchargeStrategy_NoSurcharge)]
        [ServerSideEnumValue("NO_SURCHARGES")]
        NoSurcharge = 0,

        [ResourceKey(xSLTResourcesInSapResourceManager.XLST_SurchargeStrategy_AfterPriceDetermination, ResourceToolTipKey = xSLTResourcesInSapResourceManager.XTOL_XLST_SurchargeStrategy_AfterPriceDetermination)]
        [ServerSideEnumValue("WITH_PRICE_DETERMINATION")]
        AfterPriceDetermination = 1,

        [ResourceKey(xSLTResourcesInSapResourceManager.XLST_SurchargeStrategy_NoPriceDetermination, ResourceToolTipKey = xSLTResourcesInSapResourceManager.XTOL_XLST_SurchargeStrategy_NoPriceDetermination)]
        [ServerSideEnumValue("WITHOUT_PRICE_DETERMINATION")]
        NoPriceDetermination = 2,

        [ResourceKey(xSLTResourcesInSapResourceManager.XLST_SurchargeStrategy_WhenNoPriceFound, ResourceToolTipKey = xSLTResourcesInSapResourceManager.XTOL_XLST_SurchargeStrategy_WhenNoPriceFound)]
        [ServerSideEnumValue("IF_NO_PRICE_FOUND")]
        WhenNoPriceFound = 3
    }
}
