/*
 * Holds the string names business objects go by, mostly in Title_Snake_Case such as Cost_Center,
 * with separate plain names for model types and an asterisk for Wildcard. Six constants are marked
 * UsePublicApi and also carry MasterDataObjectType, tying each name to a type through attribute
 * metadata; the rest are plain values. Callers compare against the values, so changing a value
 * changes every match made on it.
 */
using Sap.Plc.Utilities.Attributes;

namespace Sap.Plc.DataModel.Master
{
    using Sap.Plc.DataModel.Transactional;

    /// <summary>
    /// Contains constants for all master data objects.
    /// </summary>
    public static class MasterDataConstants
    {
        public const string Account = "Account";

        public const string AccountGroup = "Account_Group";

        public const string AccountRange = "Account_Range";

        public const string ActivityType = "Activity_Type";

        /// <summary>
        /// Inside typeof only types are looked up, so typeof(ActivityPrice) names the ActivityPrice
        /// class and not the constant below; the same holds for MaterialPrice, Status, PriceSource
        /// and PriceDeterminationStrategy.
        /// </summary>
        [UsePublicApi]
        [MasterDataObjectType(typeof(ActivityPrice))]
        public const string ActivityPrice = "Activity_Price";

        public const string BusinessArea = "Business_Area";

        public const string Process = "Process";

        public const string ControllingArea = "Controlling_Area";

        public const string CompanyCode = "Company_Code";

        /// <summary>
        /// Cost_Center is the business object name, while CostCenterModel further down holds
        /// CostCenter, so the two constants are not interchangeable.
        /// </summary>
        public const string CostCenter = "Cost_Center";

        public const string Currency = "Currency";

        public const string CurrencyConversion = "Currency_Conversion";

        public const string CostingSheet = "Costing_Sheet";

        public const string CostingSheetRow = "Costing_Sheet_Row";

        /// <summary>
        /// The value is plain Overhead, not a Costing_Sheet_Row-based name.
        /// </summary>
        public const string CostingSheetRowOverheadRow = "Overhead";

        public const string ComponentSplit = "Component_Split";

        public const string Customer = "Customer";

        public const string Dimension = "Dimension";

        public const string Document = "Document";

        public const string DocumentType = "Document_Type";

        public const string DocumentStatus = "Document_Status";

        public const string ExchangeRateType = "Exchange_Rate_Type";

        public const string ProfitCenter = "Profit_Center";

        public const string Plant = "Plant";

        public const string DesignOffice = "Design_Office";

        public const string Language = "Language";

        public const string Material = "Material";

        /// <summary>
        /// The value Material_Account_Determination is longer than the constant name suggests.
        /// </summary>
        public const string MaterialAccount = "Material_Account_Determination";

        /// <summary>
        /// Material_Plant differs from the value of MaterialPlantModel below,
        /// MaterialPlantRelation.
        /// </summary>
        public const string MaterialPlant = "Material_Plant";

        [UsePublicApi]
        [MasterDataObjectType(typeof(MaterialPrice))]
        public const string MaterialPrice = "Material_Price";

        [UsePublicApi]
        [MasterDataObjectType(typeof(Status))]
        public const string Status = "Status";

        public const string MaterialGroup = "Material_Group";

        public const string MaterialType = "Material_Type";

        public const string OverheadGroup = "Overhead_Group";

        public const string UnitOfMeasure = "Unit_Of_Measure";

        public const string User = "User";

        public const string ValuationClass = "Valuation_Class";

        public const string Vendor = "Vendor";

        public const string WorkCenter = "Work_Center";

        public const string WorkCenterProcess = "Work_Center_Process";

        public const string WorkCenterActivity = "Work_Center_Activity";

        /// <summary>
        /// Item through VariantItem follow the same Title_Snake_Case form as the names above.
        /// </summary>
        public const string Item = "Item";

        public const string CalculationVersion = "Calculation_Version";

        public const string Calculation = "Calculation";

        public const string Project = "Project";

        public const string Standard = "Standard";

        public const string Variant = "Variant";

        public const string VariantItem = "Variant_Item";

        /// <summary>
        /// A single asterisk, unlike every other value here, so it cannot collide with any business
        /// object name in this class.
        /// </summary>
        public const string Wildcard = "*";

        /// <summary>
        /// Constant for the ItemTemp Business object model
        /// </summary>
        public const string ItemTempModelModel = "ItemTempModel";

        /// <summary>
        /// Constant for the CostCenter Business object model
        /// </summary>
        public const string CostCenterModel = "CostCenter";

        /// <summary>
        /// Constant for the MaterialPlantRelation Business object model
        /// </summary>
        public const string MaterialPlantModel = "MaterialPlantRelation";

        /// <summary>
        /// Constant for the MaterialPrice Business object model
        /// </summary>
        public const string MaterialPriceModel = "MaterialPrice";

        /// <summary>
        /// Constant for the WorkCenter Business object model
        /// </summary>
        public const string WorkCenterModel = "WorkCenter";

        /// <summary>
        /// Constant for the ActivityPrice BusinessObjectModel
        /// </summary>
        public const string ActivityPriceModel = "ActivityPrice";

        /// <summary>
        /// Constant Value for ACTIVITY_PRICE_DETERMINATION_STRATEGY
        /// </summary>
        public const string ActivityPriceDeterminationStrategy = "Activity_Price_Strategy";

        /// <summary>
        /// Constant Value for MATERIAL_PRICE_DETERMINATION_STRATEGY
        /// </summary>
        public const string MaterialPriceDeterminationStrategy = "Material_Price_Strategy";

        /// <summary>
        /// Constant Value for LifecycleConfiguration
        /// </summary>
        public const string LifecycleConfiguration = "LifecycleConfiguration";

        /// <summary>
        /// Constant for the CalculationVersion Business object model
        /// </summary>
        public const string CalculationVersionModel = "Calculation_Version_Model";

        /// <summary>
        /// Marked like ActivityPrice; typeof(PriceSource) again resolves to the type, not to this
        /// constant.
        /// </summary>
        [UsePublicApi]
        [MasterDataObjectType(typeof(PriceSource))]
        public const string PriceSource = "Price_Source";
        /// <summary>
        /// The blank line between the two attributes changes nothing: both still apply to
        /// PriceDeterminationStrategy.
        /// </summary>
        [UsePublicApi]

        [MasterDataObjectType(typeof(PriceDeterminationStrategy))]
        public const string PriceDeterminationStrategy = "Price_Determination_Strategy";

        /// <summary>
        /// PriceComponent carries no attributes, unlike PriceSource above.
        /// </summary>
        public const string PriceComponent = "Price_Component";

        public const string OnetimecostProject = "Onetimecost_Project";

        public const string OnetimecostCalculation = "Onetimecost_Calculation";

        public const string LifecycleModel = "LifecycleModel";

        /// <summary>
        /// The value Custom_Item_Categories is plural and differs from both the constant name and
        /// the CustomItemCategory type it is tied to.
        /// </summary>
        [UsePublicApi]
        [MasterDataObjectType(typeof(CustomItemCategory))]
        public const string ItemCategory = "Custom_Item_Categories";
    }
}
