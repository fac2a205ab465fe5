/*
 * Exposes the texts of the Resource resources as static properties, each read through one shared
 * ResourceManager in the culture held by Culture. Every property passes its own name to GetString,
 * so the property name is the resource key. No text is cached here, so each read does a fresh
 * lookup. DisplayTextHelper uses the same ResourceManager and Culture for keys chosen at run time,
 * while these properties serve keys fixed when compiling.
 */
using System.Globalization;
using System.Resources;

namespace Sap.Plc.Common.Resources
{
    /// <summary>
    /// The texts of Resource.resx, looked up in the current UI culture.
    /// </summary>
    public static class Resource
    {
        /// <summary>
        /// Created once, on first use of the class. Its base name is the full type name, so it
        /// reads the resources embedded under that name in this class's assembly. It falls back
        /// through parent cultures to the neutral texts when a culture has no entry.
        /// </summary>
        public static ResourceManager ResourceManager { get; } = new ResourceManager(typeof(Resource).FullName, typeof(Resource).Assembly);

        /// <summary>
        /// Gets or sets the culture of the texts; null means the current UI culture.
        /// </summary>
        public static CultureInfo Culture { get; set; }

        /// <summary>
        /// Unlike DisplayTextHelper, these properties do not fall back to the key: when the
        /// resources hold no text for the name, GetString returns null, and so does the property.
        /// Culture is one static value for all threads, so setting it changes the language of every
        /// later read in the process. When it is null, each read follows the calling thread's
        /// current UI culture instead.
        /// </summary>
        public static string XBUT_Breadcrumb_NewItem => ResourceManager.GetString(nameof(XBUT_Breadcrumb_NewItem), Culture);

        public static string XFLD_Administration_Status_StatusId => ResourceManager.GetString(nameof(XFLD_Administration_Status_StatusId), Culture);

        public static string XFLD_AutoComplete_TemporaryId => ResourceManager.GetString(nameof(XFLD_AutoComplete_TemporaryId), Culture);

        public static string XFLD_AutoComplete_Wildcard => ResourceManager.GetString(nameof(XFLD_AutoComplete_Wildcard), Culture);

        /// <summary>
        /// XFLD_No_Status and XTOL_No_Status at the end are separate keys, so each reads its own
        /// entry and can hold a different text.
        /// </summary>
        public static string XFLD_No_Status => ResourceManager.GetString(nameof(XFLD_No_Status), Culture);

        public static string XFLD_PriceDeterminationStrategy => ResourceManager.GetString(nameof(XFLD_PriceDeterminationStrategy), Culture);

        /// <summary>
        /// Each SidePanel_DisplayName property from here to WorkCenter reads its key the same way.
        /// Because nameof turns a rename of the property into a rename of the key, renaming one
        /// needs the matching entry in the resources renamed too, or the property returns null.
        /// </summary>
        public static string XFLD_SidePanel_DisplayName_Account => ResourceManager.GetString(nameof(XFLD_SidePanel_DisplayName_Account), Culture);

        public static string XFLD_SidePanel_DisplayName_AccountGroup => ResourceManager.GetString(nameof(XFLD_SidePanel_DisplayName_AccountGroup), Culture);

        public static string XFLD_SidePanel_DisplayName_ActivityType => ResourceManager.GetString(nameof(XFLD_SidePanel_DisplayName_ActivityType), Culture);

        public static string XFLD_SidePanel_DisplayName_BusinessArea => ResourceManager.GetString(nameof(XFLD_SidePanel_DisplayName_BusinessArea), Culture);

        public static string XFLD_SidePanel_DisplayName_CompanyCode => ResourceManager.GetString(nameof(XFLD_SidePanel_DisplayName_CompanyCode), Culture);

        public static string XFLD_SidePanel_DisplayName_ComponentSplit => ResourceManager.GetString(nameof(XFLD_SidePanel_DisplayName_ComponentSplit), Culture);

        public static string XFLD_SidePanel_DisplayName_ControllingArea => ResourceManager.GetString(nameof(XFLD_SidePanel_DisplayName_ControllingArea), Culture);

        public static string XFLD_SidePanel_DisplayName_CostCenter => ResourceManager.GetString(nameof(XFLD_SidePanel_DisplayName_CostCenter), Culture);

        public static string XFLD_SidePanel_DisplayName_CostingSheet => ResourceManager.GetString(nameof(XFLD_SidePanel_DisplayName_CostingSheet), Culture);

        public static string XFLD_SidePanel_DisplayName_Currency => ResourceManager.GetString(nameof(XFLD_SidePanel_DisplayName_Currency), Culture);

        public static string XFLD_SidePanel_DisplayName_CustomItemCategories_CustomItemCategoryId => ResourceManager.GetString(nameof(XFLD_SidePanel_DisplayName_CustomItemCategories_CustomItemCategoryId), Culture);

        public static string XFLD_SidePanel_DisplayName_Customer => ResourceManager.GetString(nameof(XFLD_SidePanel_DisplayName_Customer), Culture);

        public static string XFLD_SidePanel_DisplayName_ExchangeRateType => ResourceManager.GetString(nameof(XFLD_SidePanel_DisplayName_ExchangeRateType), Culture);

        /// <summary>
        /// FromCurrency, ToCurrency and Currency are three distinct keys, each looked up on its
        /// own.
        /// </summary>
        public static string XFLD_SidePanel_DisplayName_FromCurrency => ResourceManager.GetString(nameof(XFLD_SidePanel_DisplayName_FromCurrency), Culture);

        public static string XFLD_SidePanel_DisplayName_Language => ResourceManager.GetString(nameof(XFLD_SidePanel_DisplayName_Language), Culture);

        public static string XFLD_SidePanel_DisplayName_MaterialGroup => ResourceManager.GetString(nameof(XFLD_SidePanel_DisplayName_MaterialGroup), Culture);

        public static string XFLD_SidePanel_DisplayName_MaterialId => ResourceManager.GetString(nameof(XFLD_SidePanel_DisplayName_MaterialId), Culture);

        public static string XFLD_SidePanel_DisplayName_MaterialType => ResourceManager.GetString(nameof(XFLD_SidePanel_DisplayName_MaterialType), Culture);

        public static string XFLD_SidePanel_DisplayName_OverheadGroup => ResourceManager.GetString(nameof(XFLD_SidePanel_DisplayName_OverheadGroup), Culture);

        public static string XFLD_SidePanel_DisplayName_Plant => ResourceManager.GetString(nameof(XFLD_SidePanel_DisplayName_Plant), Culture);

        public static string XFLD_SidePanel_DisplayName_PriceSource => ResourceManager.GetString(nameof(XFLD_SidePanel_DisplayName_PriceSource), Culture);

        public static string XFLD_SidePanel_DisplayName_Process => ResourceManager.GetString(nameof(XFLD_SidePanel_DisplayName_Process), Culture);

        public static string XFLD_SidePanel_DisplayName_ProfitCenter => ResourceManager.GetString(nameof(XFLD_SidePanel_DisplayName_ProfitCenter), Culture);

        public static string XFLD_SidePanel_DisplayName_Project => ResourceManager.GetString(nameof(XFLD_SidePanel_DisplayName_Project), Culture);

        public static string XFLD_SidePanel_DisplayName_ToCurrency => ResourceManager.GetString(nameof(XFLD_SidePanel_DisplayName_ToCurrency), Culture);

        public static string XFLD_SidePanel_DisplayName_UoM => ResourceManager.GetString(nameof(XFLD_SidePanel_DisplayName_UoM), Culture);

        public static string XFLD_SidePanel_DisplayName_ValidFrom => ResourceManager.GetString(nameof(XFLD_SidePanel_DisplayName_ValidFrom), Culture);

        public static string XFLD_SidePanel_DisplayName_ValuationClass => ResourceManager.GetString(nameof(XFLD_SidePanel_DisplayName_ValuationClass), Culture);

        public static string XFLD_SidePanel_DisplayName_Vendor => ResourceManager.GetString(nameof(XFLD_SidePanel_DisplayName_Vendor), Culture);

        public static string XFLD_SidePanel_DisplayName_WorkCenter => ResourceManager.GetString(nameof(XFLD_SidePanel_DisplayName_WorkCenter), Culture);

        public static string XFLD_VariantHeader_VariantSum => ResourceManager.GetString(nameof(XFLD_VariantHeader_VariantSum), Culture);

        /// <summary>
        /// Read each time it is used, so a name taken from it follows Culture as it stands at that
        /// moment, not as it stood when the class was first used.
        /// </summary>
        public static string XSEL_Calculation_DefaultName => ResourceManager.GetString(nameof(XSEL_Calculation_DefaultName), Culture);

        public static string XTOL_No_Status => ResourceManager.GetString(nameof(XTOL_No_Status), Culture);
    }
}
