/*
 * Holds one item row from an import. Each column-bound property is tagged by ImportField with its
 * technical column name, and LEVEL, ITEM_CATEGORY, QUANTITY and QUANTITY_UOM_ID are flagged
 * Required. Identifier properties keep the raw value in a backing field and return it upper-cased
 * and trimmed on each read, so setters never reject or change input. Extra string-keyed values
 * live in a private dictionary. DynamicPropertiesCopyAndSet replaces that dictionary whole and
 * discards the cached read-only wrapper that DynamicProperties hands out.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Sap.Plc.DataModel.Enums;
using Sap.Plc.DataModel.Transactional.Calculation;
using Sap.Plc.DataModel.Transactional.Master;

namespace Sap.Plc.DataModel.Import
{
    public class ItemImportDto : IItemCompleteDto, ISortableItem, IMaterialDto, IDocumentDto
    {
        /// <summary>
        /// Explicitly needed! NotMapped in ItemTempModel
        /// </summary>
        private string quantityUoMId;
        /// <summary>
        /// Backing fields for the identifier properties below. Each holds exactly what was
        /// assigned, spaces and lower case included. Normalization happens only in the getters, so
        /// code that reads a field directly gets the raw text.
        /// </summary>
        private string activityTypeId;
        private string businessAreaId;
        private string processId;
        private string priceTransactionCurrencyId;
        private string companyCodeId;
        private string costCenterId;
        private string accountId;
        private string priceUnitUoMId;
        private string lotSizeUoMId;
        private string vendorId;
        private string documentId;
        private string documentTypeId;
        private string documentStatusId;
        private string designOfficeId;
        private string engineeringChangeNumberId;
        private string materialId;
        private string materialGroupId;
        private string materialTypeId;
        private string overheadGroupId;
        private string plantId;
        private string profitCenterId;
        private string targetCostCurrencyId;
        private string valuationClassId;
        private string workCenterId;

        /// <summary>
        /// Needed to prevent changing a dictionary while enumerating it
        /// </summary>
        private Dictionary<string, object> dynamicProperties = new Dictionary<string, object>();        
        /// <summary>
        /// Cached wrapper over dynamicProperties. It stays null until DynamicProperties is first
        /// read and is reset to null whenever the dictionary is replaced. A ReadOnlyDictionary
        /// wraps its source rather than copying it, which is why the source is replaced instead of
        /// edited.
        /// </summary>
        private ReadOnlyDictionary<string, object> dynamicPropertiesReadOnly;

        /// <summary>
        /// Level is a non-nullable int, so an unset value reads as 0. The other Required number
        /// columns, ITEM_CATEGORY and QUANTITY, are nullable and read as null.
        /// </summary>
        [ImportField(TechnicalName = "LEVEL", Required = true)]
        public int Level { get; set; }

        /// <summary>
        /// Getter pattern shared by every Id property that has a backing field. Null stays null
        /// through the null-conditional. Any other text is upper-cased with the current culture and
        /// then trimmed, so a stored " ab12 " reads as "AB12". The work is redone on each read.
        /// </summary>
        [ImportField(TechnicalName = "ACTIVITY_TYPE_ID")]
        public string ActivityTypeId { get => activityTypeId?.ToUpper().Trim(); set => activityTypeId = value; }

        [ImportField(TechnicalName = "BASE_QUANTITY")]
        public decimal? BaseQuantity { get; set; }

        [ImportField(TechnicalName = "BASE_QUANTITY_IS_MANUAL")]
        public bool? BaseQuantityIsManual { get; set; }

        [ImportField(TechnicalName = "BUSINESS_AREA_ID")]
        public string BusinessAreaId { get => businessAreaId?.ToUpper().Trim(); set => businessAreaId = value; }

        /// <summary>
        /// Nullable int with no range check. The ConfidenceLevel enum defines 1 to 5, but any other
        /// number, or null, is stored as given.
        /// </summary>
        [ImportField(TechnicalName = "CONFIDENCE_LEVEL_ID")]
        public int? ConfidenceLevelId { get; set; }

        [ImportField(TechnicalName = "PRICE_FIXED_PORTION")]
        public decimal? PriceFixedPortion { get; set; }

        [ImportField(TechnicalName = "PRICE_FIXED_PORTION_IS_MANUAL")]
        public bool? PriceFixedPortionIsManual { get; set; }

        [ImportField(TechnicalName = "PROCESS_ID")]
        public string ProcessId { get => processId?.ToUpper().Trim(); set => processId = value; }

        /// <summary>
        /// Comment, ItemDescription, DocumentPart, DocumentVersion, PurchasingGroup and
        /// PurchasingDocument are free text. Unlike the Id properties, they are stored and returned
        /// unchanged.
        /// </summary>
        [ImportField(TechnicalName = "COMMENT")] 
        public string Comment { get; set; }

        [ImportField(TechnicalName = "TRANSACTION_CURRENCY_ID")]
        public string PriceTransactionCurrencyId { get => priceTransactionCurrencyId?.ToUpper().Trim(); set => priceTransactionCurrencyId = value; }

        [ImportField(TechnicalName = "COMPANY_CODE_ID")]
        public string CompanyCodeId { get => companyCodeId?.ToUpper().Trim(); set => companyCodeId = value; }

        [ImportField(TechnicalName = "PRICE_UNIT")]
        public decimal? PriceUnit { get; set; }

        [ImportField(TechnicalName = "PRICE_UNIT_IS_MANUAL")]
        public bool? PriceUnitIsManual { get; set; }

        [ImportField(TechnicalName = "COST_CENTER_ID")]
        public string CostCenterId { get => costCenterId?.ToUpper().Trim(); set => costCenterId = value; }

        [ImportField(TechnicalName = "ACCOUNT_ID")]
        public string AccountId { get => accountId?.ToUpper().Trim(); set => accountId = value; }

        [ImportField(TechnicalName = "PRICE_UNIT_UOM_ID")]
        public string PriceUnitUoMId { get => priceUnitUoMId?.ToUpper().Trim(); set => priceUnitUoMId = value; }

        [ImportField(TechnicalName = "LOT_SIZE")]
        public decimal? LotSize { get; set; }

        [ImportField(TechnicalName = "LOT_SIZE_IS_MANUAL")]
        public bool? LotSizeIsManual { get; set; }

        [ImportField(TechnicalName = "LOT_SIZE_UOM_ID")]
        public string LotSizeUoMId { get => lotSizeUoMId?.ToUpper().Trim(); set => lotSizeUoMId = value; }

        [ImportField(TechnicalName = "PRICE_VARIABLE_PORTION")]
        public decimal? PriceVariablePortion { get; set; }

        [ImportField(TechnicalName = "PRICE_VARIABLE_PORTION_IS_MANUAL")]
        public bool? PriceVariablePortionIsManual { get; set; }

        [ImportField(TechnicalName = "VENDOR_ID")]
        public string VendorId { get => vendorId?.ToUpper().Trim(); set => vendorId = value; }

        [ImportField(TechnicalName = "DOCUMENT_ID")]
        public string DocumentId { get => documentId?.ToUpper().Trim(); set => documentId = value; }

        [ImportField(TechnicalName = "DOCUMENT_PART")]
        public string DocumentPart { get; set; }

        [ImportField(TechnicalName = "DOCUMENT_TYPE_ID")]
        public string DocumentTypeId { get => documentTypeId?.ToUpper().Trim(); set => documentTypeId = value; }

        [ImportField(TechnicalName = "DOCUMENT_VERSION")]
        public string DocumentVersion { get; set; }

        [ImportField(TechnicalName = "DOCUMENT_STATUS_ID")]
        public string DocumentStatusId { get => documentStatusId?.ToUpper().Trim(); set => documentStatusId = value; }

        [ImportField(TechnicalName = "DESIGN_OFFICE_ID")]
        public string DesignOfficeId { get => designOfficeId?.ToUpper().Trim(); set => designOfficeId = value; }

        [ImportField(TechnicalName = "ENGINEERING_CHANGE_NUMBER_ID")]
        public string EngineeringChangeNumberId { get => engineeringChangeNumberId?.ToUpper().Trim(); set => engineeringChangeNumberId = value; }

        [ImportField(TechnicalName = "IS_ACTIVE")]
        public bool? IsActive { get; set; }

        [ImportField(TechnicalName = "IS_RELEVANT_TO_COSTING_IN_ERP")]
        public bool? IsRelevantToCostingInErp { get; set; }

        /// <summary>
        /// The only column that states Required = false explicitly; the other optional columns
        /// leave Required unset.
        /// </summary>
        [ImportField(TechnicalName = "CHILD_ITEM_CATEGORY_ID", Required = false)]
        public int? ChildItemCategoryId { get; set; }

        /// <summary>
        /// ITEM_CATEGORY is Required yet typed int?, so a missing value can still appear here as
        /// null, as with QUANTITY.
        /// </summary>
        [ImportField(TechnicalName = "ITEM_CATEGORY", Required = true)]
        public int? ItemCategory { get; set; }

        [ImportField(TechnicalName = "ITEM_DESCRIPTION")]
        public string ItemDescription { get; set; }

        [ImportField(TechnicalName = "MATERIAL_ID")]
        public string MaterialId { get => materialId?.ToUpper().Trim(); set => materialId = value; }

        [ImportField(TechnicalName = "MATERIAL_GROUP_ID")]
        public string MaterialGroupId { get => materialGroupId?.ToUpper().Trim(); set => materialGroupId = value; }

        [ImportField(TechnicalName = "MATERIAL_TYPE_ID")]
        public string MaterialTypeId { get => materialTypeId?.ToUpper().Trim(); set => materialTypeId = value; }

        [ImportField(TechnicalName = "IS_CONFIGURABLE_MATERIAL")]
        public bool? IsConfigurableMaterial { get; set; }

        [ImportField(TechnicalName = "IS_PHANTOM_MATERIAL")]
        public bool? IsPhantomMaterial { get; set; }

        [ImportField(TechnicalName = "OVERHEAD_GROUP_ID")]
        public string OverheadGroupId { get => overheadGroupId?.ToUpper().Trim(); set => overheadGroupId = value; }

        [ImportField(TechnicalName = "PLANT_ID")]
        public string PlantId { get => plantId?.ToUpper().Trim(); set => plantId = value; }

        [ImportField(TechnicalName = "PROFIT_CENTER_ID")]
        public string ProfitCenterId { get => profitCenterId?.ToUpper().Trim(); set => profitCenterId = value; }

        [ImportField(TechnicalName = "TOTAL_QUANTITY_DEPENDS_ON")]
        public int? TotalQuantityDependsOn { get; set; }

        [ImportField(TechnicalName = "QUANTITY", Required = true)]
        public decimal? Quantity { get; set; }

        [ImportField(TechnicalName = "QUANTITY_IS_MANUAL")]
        public bool? QuantityIsManual { get; set; }

        /// <summary>
        /// The only Required column that also gets the upper-case-and-trim getter, so a unit stored
        /// as " pc " reads as "PC".
        /// </summary>
        [ImportField(TechnicalName = "QUANTITY_UOM_ID", Required = true)]
        public string QuantityUoMId { get => quantityUoMId?.ToUpper().Trim(); set => quantityUoMId = value; }

        [ImportField(TechnicalName = "TOTAL_QUANTITY_OF_VARIANTS")]
        public decimal? TotalQuantityOfVariants { get; set; }

        [ImportField(TechnicalName = "REFERENCED_CALCULATION_VERSION_ID")]
        public long? ReferencedCalculationVersionId { get; set; }

        [ImportField(TechnicalName = "TARGET_COST")]
        public decimal? TargetCost { get; set; }

        [ImportField(TechnicalName = "TARGET_COST_IS_MANUAL")]
        public bool? TargetCostIsManual { get; set; }

        [ImportField(TechnicalName = "TARGET_COST_CURRENCY_ID")]
        public string TargetCostCurrencyId { get => targetCostCurrencyId?.ToUpper().Trim(); set => targetCostCurrencyId = value; }

        [ImportField(TechnicalName = "VALUATION_CLASS_ID")]
        public string ValuationClassId { get => valuationClassId?.ToUpper().Trim(); set => valuationClassId = value; }

        [ImportField(TechnicalName = "PURCHASING_GROUP")]
        public string PurchasingGroup { get; set; }

        [ImportField(TechnicalName = "PURCHASING_DOCUMENT")]
        public string PurchasingDocument { get; set; }

        [ImportField(TechnicalName = "LOCAL_CONTENT")]
        public decimal? LocalContent { get; set; }

        /// <summary>
        /// Indicates wether the price determination for this item should be turned off or not
        /// </summary>
        [ImportField(TechnicalName = "IS_DISABLING_PRICE_DETERMINATION")]
        public bool? IsDisablingPriceDetermination { get; set; }

        /// <summary>
        /// Indicates wether the account determination for this item should be turned off or not
        /// </summary>
        [ImportField(TechnicalName = "IS_DISABLING_ACCOUNT_DETERMINATION")]
        public bool? IsDisablingAccountDetermination { get; set; }

        /// <summary>
        /// Three independent nullable flags; nothing here prevents more than one from being true.
        /// </summary>
        [ImportField(TechnicalName = "HIGHLIGHT_YELLOW")]
        public bool? HighlightYellow { get; set; }

        [ImportField(TechnicalName = "HIGHLIGHT_GREEN")]
        public bool? HighlightGreen { get; set; }

        [ImportField(TechnicalName = "HIGHLIGHT_ORANGE")]
        public bool? HighlightOrange { get; set; }

        [ImportField(TechnicalName = "WORK_CENTER_ID")]
        public string WorkCenterId { get => workCenterId?.ToUpper().Trim(); set => workCenterId = value; }
        
        /// <summary>
        /// Kept as the WorkCenterCategories enum rather than as text, so it gets no case or trim
        /// normalization.
        /// </summary>
        [ImportField(TechnicalName = "WORK_CENTER_CATEGORY")]
        public WorkCenterCategories? WorkCenterCategory { get; set; }

        /// <summary>
        /// Efficiency (Produktivitätsgrad)
        /// </summary>
        [ImportField(TechnicalName = "EFFICIENCY")]
        public decimal? Efficiency { get; set; }

        /// <summary>
        /// PriceId and the properties after it carry no ImportField attribute and no normalizing
        /// getter; they only store what is assigned.
        /// </summary>
        public string PriceId { get; set; }

        public bool? IsPriceSplitActive { get; set; }

        public decimal? TotalCost2 { get; set; }

        public decimal? TotalCost2FixedPortion { get; set; }

        public decimal? TotalCost2VariablePortion { get; set; }

        public decimal? TotalCost2PerUnit { get; set; }

        public decimal? TotalCost2PerUnitFixedPortion { get; set; }

        public decimal? TotalCost2PerUnitVariablePortion { get; set; }

        public decimal? PriceForTotalQuantity2 { get; set; }

        public decimal? PriceForTotalQuantity2FixedPortion { get; set; }

        public decimal? PriceForTotalQuantity2VariablePortion { get; set; }

        public decimal? TotalCost3 { get; set; }

        public decimal? TotalCost3FixedPortion { get; set; }

        public decimal? TotalCost3VariablePortion { get; set; }

        public decimal? TotalCost3PerUnit { get; set; }

        public decimal? TotalCost3PerUnitFixedPortion { get; set; }

        public decimal? TotalCost3PerUnitVariablePortion { get; set; }

        public decimal? PriceForTotalQuantity3 { get; set; }

        public decimal? PriceForTotalQuantity3FixedPortion { get; set; }

        public decimal? PriceForTotalQuantity3VariablePortion { get; set; }

        /// <summary>
        /// Returns the cached wrapper, creating it on the first read. A reference taken before
        /// DynamicPropertiesCopyAndSet keeps showing the old dictionary, because that method swaps
        /// in a new dictionary instead of editing the old one.
        /// </summary>
        public ReadOnlyDictionary<string, object> DynamicProperties
        {
            get { return dynamicPropertiesReadOnly ?? (dynamicPropertiesReadOnly = new ReadOnlyDictionary<string, object>(dynamicProperties)); }
        }

        /// <summary>
        /// Upper-cases and trims each non-null value whose key ends with "_UNIT", matched
        /// case-sensitively, then stores a copy of the dictionary. The rewrite happens in the
        /// caller's dictionary, so the argument changes too. For example, {"X_UNIT": " kg ", "X": "
        /// kg "} becomes {"X_UNIT": "KG", "X": " kg "}.
        /// </summary>
        public void DynamicPropertiesCopyAndSet(Dictionary<string, object> dictionary)
        {
            // Snapshot of the keys. The loop writes through the indexer, and iterating this list
            // rather than dictionary.Keys keeps those writes off the collection being enumerated.
            var keyList = dictionary.Keys.ToList();
            // The filter reads dictionary[key] lazily, but each key is checked and rewritten once,
            // so the order does not matter. A non-string value becomes a string through ToString,
            // so a boxed 5 becomes "5". Null values are skipped and stay null.
            foreach (var key in keyList.Where(key => key.EndsWith("_UNIT") && dictionary[key] != null)) {
                dictionary[key] = dictionary[key].ToString().ToUpper().Trim();
            }

            // A fresh copy, so later changes to the caller's dictionary do not reach this object.
            // Code still enumerating the previous dictionary through an old wrapper is not
            // disturbed.
            dynamicProperties = new Dictionary<string, object>(dictionary);
            // Drops the wrapper bound to the old dictionary; without this, DynamicProperties would
            // keep returning the previous data.
            dynamicPropertiesReadOnly = null;
        }

        public decimal? TotalCost { get; set; }

        public decimal? TotalCostFixedPortion { get; set; }

        public decimal? TotalCostVariablePortion { get; set; }

        public decimal? TotalCostPerUnit { get; set; }

        public decimal? TotalCostPerUnitFixedPortion { get; set; }

        public decimal? TotalCostPerUnitVariablePortion { get; set; }

        public decimal? TotalQuantity { get; set; }

        public string TotalQuantityUoMId { get; set; }

        public string SessionId { get; set; }

        public decimal? QuantityCalculated { get; set; }

        public long? PredecessorItemId { get; set; }

        public decimal? PriceForTotalQuantity { get; set; }

        public decimal? PriceForTotalQuantityFixedPortion { get; set; }

        public decimal? PriceForTotalQuantityVariablePortion { get; set; }

        public long? ParentItemId { get; set; }

        public decimal? OtherCost { get; set; }

        public decimal? OtherCostFixedPortion { get; set; }

        public decimal? OtherCostVariablePortion { get; set; }

        /// <summary>
        /// ItemId is a non-nullable long and defaults to 0, while ParentItemId and
        /// PredecessorItemId default to null.
        /// </summary>
        public long ItemId { get; set; }

        public DateTime? LastModifiedOn { get; set; }

        public string LastModifiedBy { get; set; }

        public string CreatedBy { get; set; }

        public decimal? PriceFixedPortionCalculated { get; set; }

        /// <summary>
        /// Surcharge in %
        /// </summary>
        public decimal? Surcharge { get; set; }

        public decimal? BaseQuantityCalculated { get; set; }

        public long? CalculationVersionId { get; set; }

        public string PriceSourceId { get; set; }

        public SourceType? PriceSourceType { get; set; }

        public decimal? PriceUnitCalculated { get; set; }

        public DateTime? CreatedOn { get; set; }

        public decimal? LotSizeCalculated { get; set; }

        public decimal? PriceVariablePortionCalculated { get; set; }

        /// <summary>
        /// Determined after save via AD
        /// </summary>
        public string DeterminedAccountId { get; set; }

    }
}
