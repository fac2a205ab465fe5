/*
 * Codes start at 1, so the default 0 matches no member, and only the first eight carry a
 * ResourceKey attribute.
 */
using Sap.Plc.Utilities.Attributes;

namespace Sap.Plc.DataModel.Enums
{
    /// <summary>
    /// This enumerator maps the SpecificRuleCodes (e.g. CONTROLLING_AREA) onto ResourceKeys (e.g. XFLD_Administration_SpecificPriceRule_ControllingArea) for 
    /// SpecificPriceDetermination Rules.
    /// </summary>
    public enum SpecificRuleCode
    {
        [ResourceKey(xSLTResourcesInSapResourceManager.XFLD_Administration_SpecificPriceRule_ControllingArea)]
        CONTROLLING_AREA = 1,
        /// <summary>
        /// NEW is the one attributed member whose resource key, NewestPrice, does not echo its own
        /// name.
        /// </summary>
        [ResourceKey(xSLTResourcesInSapResourceManager.XFLD_Administration_SpecificPriceRule_NewestPrice)]
        NEW,
        [ResourceKey(xSLTResourcesInSapResourceManager.XFLD_Administration_SpecificPriceRule_CostCenter)]
        COST_CENTER,
        [ResourceKey(xSLTResourcesInSapResourceManager.XFLD_Administration_SpecificPriceRule_ActivityType)]
        ACTIVITY_TYPE,
        [ResourceKey(xSLTResourcesInSapResourceManager.XFLD_Administration_SpecificPriceRule_Project)]
        PROJECT,
        [ResourceKey(xSLTResourcesInSapResourceManager.XFLD_Administration_SpecificPriceRule_Customer)]
        CUSTOMER,
        [ResourceKey(xSLTResourcesInSapResourceManager.XFLD_Administration_SpecificPriceRule_Plant)]
        PLANT,
        [ResourceKey(xSLTResourcesInSapResourceManager.XFLD_Administration_SpecificPriceRule_Vendor)]
        VENDOR,
        /// <summary>
        /// From ZERO on, members carry no ResourceKey attribute, so no label key is attached; their
        /// implicit values continue from 9 up to 16 for PERCENTUAL_EQUIV.
        /// </summary>
        ZERO,
        SUBC,
        STO,
        QUOT,
        START,
        MANUAL,
        INTERNAL,
        PERCENTUAL_EQUIV
    }
}
