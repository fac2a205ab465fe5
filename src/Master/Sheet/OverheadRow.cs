/*
 * Represents one overhead row of a costing sheet as a master-data record. It is keyed by its own
 * overhead id together with the Overhead sheet row it belongs to. It holds the validity range and
 * the organisational assignment: company code, controlling area, business area, profit center,
 * plant, activity type, cost center, work center, overhead group and project. It also holds how
 * the overhead is charged: a percentage, a quantity-based amount with currency, price unit and
 * unit of measure, a credited fixed-cost portion, and formula data. Editability of two columns
 * depends on the parent Overhead's default cost portion setting and on whether a custom overhead
 * value is present.
 */
namespace Sap.Plc.DataModel.Master.Sheet
{
    using System;

    using Sap.Plc.DataModel.Metadata;
    using Sap.Plc.DataModel.Transactional;

    [Metadata("Overhead")]
    public class OverheadRow : MasterModelBase<Tuple<long, Overhead>>
    {
        /// <summary>
        /// The parent costing-sheet row; it is reachable only through Key.Item2 and is set only by
        /// the Key setter.
        /// </summary>
        private Overhead costingSheetRow;

        private long id;

        private DateTime overheadValidFrom;

        private DateTime overheadValidTo;

        private CompanyCode companyCode;

        private ControllingArea controllingArea;

        private BusinessArea businessArea;

        private ProfitCenter profitCenter;

        private Plant plant;

        private ActivityType activityType;

        private CostCenter costCenter;

        private WorkCenter workCenter;

        private OverheadGroup overheadGroup;

        private int? costPortion;

        private decimal? overheadPercentage;

        private ProjectModel project;

        private decimal? overheadQuantityBased;

        private Currency overheadCurrency;

        private decimal? overheadPriceUnit;

        private UnitOfMeasure overheadPriceUnitUoM;

        private string formulaString;

        private string formulaDescription;

        private string formulaId;

        /// <summary>
        /// Starts empty instead of null, so OverheadPercentage stays editable until a custom value
        /// is entered.
        /// </summary>
        private string overheadCustom = string.Empty;

        /// <summary>
        /// The getter builds a new Tuple on every read, so equality of two keys depends on Tuple's
        /// value comparison of Id and the parent Overhead, not on reference identity.
        /// </summary>
        public override Tuple<long, Overhead> Key
        {
            get => Tuple.Create(this.Id, this.costingSheetRow);
            // Splits the key. Id goes through its property setter and raises a change
            // notification, while the parent row is stored directly.
            protected set
            {
                this.Id = value.Item1;
                this.costingSheetRow = value.Item2;
            }
        }

        [Metadata("OVERHEAD_ID")]
        public long Id 
        { 
            get => this.id; 
            set => this.Set(ref this.id, value); 
        }
        [Metadata("OVERHEAD_VALID_FROM")]
        public DateTime OverheadValidFrom 
        { 
            get => this.overheadValidFrom; 
            set => this.Set(ref this.overheadValidFrom, value); 
        }
        [Metadata("OVERHEAD_VALID_TO")]
        public DateTime OverheadValidTo 
        { 
            get => this.overheadValidTo; 
            set => this.Set(ref this.overheadValidTo, value); 
        }
        [Metadata("COMPANY_CODE")]
        public CompanyCode CompanyCode 
        { 
            get => this.companyCode; 
            set => this.Set(ref this.companyCode, value); 
        }
        [Metadata("CONTROLLING_AREA")]
        public ControllingArea ControllingArea 
        { 
            get => this.controllingArea; 
            set => this.Set(ref this.controllingArea, value); 
        }
        [Metadata("BUSINESS_AREA")]
        public BusinessArea BusinessArea 
        { 
            get => this.businessArea; 
            set => this.Set(ref this.businessArea, value); 
        }
        [Metadata("PROFIT_CENTER")]
        public ProfitCenter ProfitCenter 
        { 
            get => this.profitCenter; 
            set => this.Set(ref this.profitCenter, value); 
        }
        [Metadata("PLANT")]
        public Plant Plant 
        { 
            get => this.plant; 
            set => this.Set(ref this.plant, value); 
        }
        [Metadata("ACTIVITY_TYPE")]
        public ActivityType ActivityType 
        { 
            get => this.activityType; 
            set => this.Set(ref this.activityType, value); 
        }
        [Metadata("COST_CENTER")]
        public CostCenter CostCenter 
        { 
            get => this.costCenter; 
            set => this.Set(ref this.costCenter, value); 
        }
        [Metadata("WORK_CENTER")]
        public WorkCenter WorkCenter 
        { 
            get => this.workCenter; 
            set => this.Set(ref this.workCenter, value); 
        }
        [Metadata("OVERHEAD_GROUP")]
        public OverheadGroup OverheadGroup 
        { 
            get => this.overheadGroup; 
            set => this.Set(ref this.overheadGroup, value); 
        }
        /// <summary>
        /// Stored as a nullable int and mapped to the credit fixed cost portion column. Whether it
        /// can be edited depends on the parent Overhead, as decided in CheckAttributeIsReadOnly.
        /// </summary>
        [Metadata("CREDIT_FIXED_COST_PORTION")]
        public int? CostPortion 
        { 
            get => this.costPortion; 
            set => this.Set(ref this.costPortion, value); 
        }
        /// <summary>
        /// Its editability depends on OverheadCustom, not on its own value.
        /// </summary>
        [Metadata("OVERHEAD_PERCENTAGE")]
        public decimal? OverheadPercentage 
        { 
            get => this.overheadPercentage; 
            set => this.Set(ref this.overheadPercentage, value); 
        }
        [Metadata("PROJECT")]
        public ProjectModel Project 
        { 
            get => this.project; 
            set => this.Set(ref this.project, value); 
        }
        [Metadata("OVERHEAD_QUANTITY_BASED")]
        public decimal? OverheadQuantityBased 
        { 
            get => this.overheadQuantityBased; 
            set => this.Set(ref this.overheadQuantityBased, value); 
        }
        [Metadata("OVERHEAD_CURRENCY")]
        public Currency OverheadCurrency 
        { 
            get => this.overheadCurrency; 
            set => this.Set(ref this.overheadCurrency, value); 
        }
        [Metadata("OVERHEAD_PRICE_UNIT")]
        public decimal? OverheadPriceUnit 
        { 
            get => this.overheadPriceUnit; 
            set => this.Set(ref this.overheadPriceUnit, value); 
        }
        [Metadata("OVERHEAD_PRICE_UNIT_UOM")]
        public UnitOfMeasure OverheadPriceUnitUoM 
        { 
            get => this.overheadPriceUnitUoM;

            set => this.Set(ref this.overheadPriceUnitUoM, value);
        }

        [Metadata("FORMULA_STRING")]
        public string FormulaString 
        { 
            get => this.formulaString; 
            set => this.Set(ref this.formulaString, value); 
        }
        [Metadata("FORMULA_DESCRIPTION")]
        public string FormulaDescription 
        { 
            get => this.formulaDescription; 
            set => this.Set(ref this.formulaDescription, value); 
        }
        [Metadata("FORMULA_ID")]
        public string FormulaId 
        { 
            get => this.formulaId; 
            set => this.Set(ref this.formulaId, value); 
        }
        [Metadata("OVERHEAD_CUSTOM")]
        public string OverheadCustom
        { 
            get => this.overheadCustom; 
            set => this.Set(ref this.overheadCustom, value); 
        }

        public OverheadRow(Tuple<long, Overhead> key) : base(key)
        {
        }

        /// <summary>
        /// Checks if attribute current rows columnId is readOnly
        /// </summary>
        /// <param name="columnId">columnId to be checked</param>
        /// <returns>True if column is readOnly of False if column is editable</returns>
        public override bool CheckAttributeIsReadOnly(string columnId)
        {
            // The expected id is the business object name, a dot and the property's metadata
            // annotation, uppercased. It is rebuilt on every call, and the == comparison is
            // case-sensitive.
            string expectedColumnId = (this.GetBusinessObjectName() + "." + Sap.Plc.DataModel.Services.MetadataAttributeParser.GetAnnotationForProperty(this.GetType(), nameof(this.CostPortion))).ToUpper();
            if (columnId == expectedColumnId)
            {
                // The cost portion is locked while the parent Overhead uses its default cost
                // portion. This requires Key.Item2 to be set.
                return this.Key.Item2.UseDefaultCostPortion;
            }

            expectedColumnId = (this.GetBusinessObjectName() + "." + Sap.Plc.DataModel.Services.MetadataAttributeParser.GetAnnotationForProperty(this.GetType(), nameof(this.OverheadPercentage))).ToUpper();
            if (columnId == expectedColumnId)
            {
                // The percentage is locked whenever any custom overhead text is present. An empty
                // or null value leaves it editable.
                return !string.IsNullOrEmpty(this.OverheadCustom);
            }

            // All remaining columns are editable.
            return false;
        }
    }
}
