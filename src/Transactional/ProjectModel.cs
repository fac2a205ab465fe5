/*
 * Holds one project's editable attributes, each kept in a private field and exposed through a
 * property whose setter passes the field by reference, the new value and the property name to the
 * base Set helper. A Metadata attribute ties the class to Project and most properties to names
 * such as PROJECT_NAME. Path, IsPersisted, IsWritable, OverwriteManualVersions, ChangeTracker and
 * Calculations carry none. Projects can only be constructed inside this assembly, each with its
 * own EntityChangeTracker, and SetReadOnly toggles IsReadOnly while restoring the no-changes state
 * when there were no changes before. The cockpit extensions read ProjectName, Customer,
 * NumberOfCalculations and the audit fields from it.
 */
using System;
using Sap.Plc.Common.Contracts;
using Sap.Plc.Common.Contracts.Interfaces;
using Sap.Plc.DataModel.Enums;
using Sap.Plc.DataModel.Master;
using Sap.Plc.DataModel.Master.Sheet;
using Sap.Plc.DataModel.Master.Split;
using Sap.Plc.DataModel.Metadata;
using Sap.Plc.DataModel.Transactional.Calculation;
using Sap.Plc.DataModel.Utilities.ChangeTracking;

namespace Sap.Plc.DataModel.Transactional
{
    [Metadata("Project")]
    public class ProjectModel : TransactionalModelBase, IChangeTrackableModelEntity, ILockable, IPersistable
    {
        /// <summary>
        /// Backing fields for the properties below; each is written through Set by its property,
        /// except that the id constructor assigns projectId directly.
        /// </summary>
        private string projectId;
        private string referenceProjectID;
        private string projectName;
        private string projectResponsible;
        private ControllingArea controllingArea;
        private Customer customer;
        private string salesDocument;
        private decimal? salesPrice;
        private Currency salesPriceCurrency;
        private string comment;
        private CompanyCode companyCode;
        private Plant plant;
        private BusinessArea businessArea;
        private ProfitCenter profitCenter;
        private Currency reportingCurrency;
        private ExchangeRateType exchangeRateType;
        private PriceDeterminationStrategy materialPriceDeterminationStrategy;
        private PriceDeterminationStrategy activityPriceDeterminationStrategy;
        private CostingSheet costingSheet;
        private ComponentSplit componentSplit;
        /// <summary>
        /// Nullable, so a project without an interval holds null rather than a default
        /// LifecyclePeriodInterval value.
        /// </summary>
        private LifecyclePeriodInterval? lifecyclePeriodInterval;
        /// <summary>
        /// The project and production start and end dates and both valuation dates are nullable, so
        /// any of them can stay unset.
        /// </summary>
        private DateTime? startOfProject;
        private DateTime? endOfProject;
        private DateTime? startOfProduction;
        private DateTime? endOfProduction;
        private DateTime? valuationDate;
        private DateTime? lifecycleValuationDate;
        private DateTime? createdOn;
        private string createdBy;
        private DateTime? lastModifiedOn;
        private string lastModifiedBy;
        /// <summary>
        /// The cockpit conversion marks the project's item as empty only when this is 0; any other
        /// count, a negative one included, gives a non-empty item.
        /// </summary>
        private int numberOfCalculations;
        private bool isPersisted;
        private bool isWriteable;
        /// <summary>
        /// Starts as true, so a new project reports OverwriteManualVersions as true until it is set
        /// otherwise.
        /// </summary>
        private bool overwriteManualVersions = true;
        private string path;

        /// <summary>
        ///     Gets or sets the entity ID.
        /// </summary>
        [Metadata("ENTITY_ID")]
        public override long Id
        {
            // Overridden only to attach the ENTITY_ID metadata; reads and writes go straight to
            // the base Id without calling Set.
            get { return base.Id; }
            set { base.Id = value; }
        }

        /// <summary>
        ///     Gets or sets the project ID.
        /// </summary>
        [Metadata("PROJECT_ID", FilterAlias = "projectId")]
        public string ProjectId
        {
            // The internal id constructor also writes this field, bypassing this setter.
            get { return this.projectId; }
            set { this.Set(ref this.projectId, value, nameof(this.ProjectId)); }
        }

        /// <summary>
		/// Gets or sets the reference project ID.
		/// </summary>
		[Metadata("REFERENCE_PROJECT_ID")]
        public string ReferenceProjectID
        {
            get { return this.referenceProjectID; }
            set { this.Set(ref this.referenceProjectID, value, nameof(this.ReferenceProjectID)); }
        }

        /// <summary>
        ///     Gets or sets the project name.
        /// </summary>
        [Metadata("PROJECT_NAME")]
        public string ProjectName
        {
            // Becomes the Name of the project's cockpit item in both ToCockpitItemModel and
            // Update.
            get { return this.projectName; }
            set { this.Set(ref this.projectName, value, nameof(this.ProjectName)); }
        }

        /// <summary>
        ///     Gets or sets the project responsible.
        /// </summary>
        [Metadata("PROJECT_RESPONSIBLE")]
        public string ProjectResponsible
        {
            // Passed to the cockpit item as its responsible; calculation and version items get an
            // empty string there instead.
            get => this.projectResponsible;
            set => Set(ref this.projectResponsible, value, nameof(this.ProjectResponsible));
        }

        // ControllingArea
        [Metadata("CONTROLLING_AREA")]
        public ControllingArea ControllingArea
        {
            get { return this.controllingArea; }
            set { this.Set(ref this.controllingArea, value, nameof(this.ControllingArea)); }
        }

        // Customer
        [Metadata("CUSTOMER")]
        public Customer Customer
        {
            // Only CustomerName reaches the cockpit item, and a null Customer gives a null
            // customer name there.
            get { return this.customer; }
            set { this.Set(ref this.customer, value, nameof(this.Customer)); }
        }

        // SalesDocument
        [Metadata("SALES_DOCUMENT")]
        public string SalesDocument
        {
            get { return this.salesDocument; }
            set { this.Set(ref this.salesDocument, value, nameof(this.SalesDocument)); }
        }

        // SalesPrice
        [Metadata("SALES_PRICE")]
        public decimal? SalesPrice
        {
            // Nullable, so a missing sales price stays null instead of 0; the currency is held
            // separately in SalesPriceCurrency.
            get { return this.salesPrice; }
            set { this.Set(ref this.salesPrice, value, nameof(this.SalesPrice)); }
        }

        // Currency
        [Metadata("SALES_PRICE_CURRENCY_ID")]
        public Currency SalesPriceCurrency
        {
            get { return this.salesPriceCurrency; }
            set { this.Set(ref this.salesPriceCurrency, value, nameof(this.SalesPriceCurrency)); }
        }

        // Comment
        [Metadata("COMMENT")]
        public string Comment
        {
            get { return this.comment; }
            set { this.Set(ref this.comment, value, nameof(this.Comment)); }
        }

        // Number of Calculations
        [Metadata("CALCULATION_NO")]
        public int NumberOfCalculations
        {
            // Holds whatever count was assigned; it is not derived from the Calculations
            // collection, which can hold a different number of entries.
            get => this.numberOfCalculations;
            set => this.Set(ref this.numberOfCalculations, value, nameof(this.NumberOfCalculations));
        }

        // Company Code
        [Metadata("COMPANY_CODE")]
        public CompanyCode CompanyCode
        {
            get { return this.companyCode; }
            set { this.Set(ref this.companyCode, value, nameof(this.CompanyCode)); }
        }

        // Plant
        [Metadata("PLANT")]
        public Plant Plant
        {
            get { return this.plant; }
            set { this.Set(ref this.plant, value, nameof(this.Plant)); }
        }

        // Business Area
        [Metadata("BUSINESS_AREA")]
        public BusinessArea BusinessArea
        {
            get { return this.businessArea; }
            set { this.Set(ref this.businessArea, value, nameof(this.BusinessArea)); }
        }

        // Profit Center
        [Metadata("PROFIT_CENTER")]
        public ProfitCenter ProfitCenter
        {
            get { return this.profitCenter; }
            set { this.Set(ref this.profitCenter, value, nameof(this.ProfitCenter)); }
        }

        // Reportingcurrency
        [Metadata("REPORT_CURRENCY_ID")]
        public Currency ReportingCurrency
        {
            get { return this.reportingCurrency; }
            set { this.Set(ref this.reportingCurrency, value, nameof(this.ReportingCurrency)); }
        }

        // ExchangeRateType
        [Metadata("EXCHANGE_RATE_TYPE")]
        public ExchangeRateType ExchangeRateType
        {
            get { return this.exchangeRateType; }
            set { this.Set(ref this.exchangeRateType, value, nameof(this.ExchangeRateType)); }
        }

        // Price Determination Strategy
        [Metadata("MATERIAL_PRICE_STRATEGY")]
        public PriceDeterminationStrategy MaterialPriceDeterminationStrategy
        {
            get { return this.materialPriceDeterminationStrategy; }
            set
            {
                this.Set(ref this.materialPriceDeterminationStrategy, value,
                         nameof(this.MaterialPriceDeterminationStrategy));
            }
        }

        // Price Determination Strategy
        [Metadata("ACTIVITY_PRICE_STRATEGY")]
        public PriceDeterminationStrategy ActivityPriceDeterminationStrategy
        {
            get { return this.activityPriceDeterminationStrategy; }
            set
            {
                this.Set(ref this.activityPriceDeterminationStrategy, value,
                         nameof(this.ActivityPriceDeterminationStrategy));
            }
        }
        // Costing Sheet
        [Metadata("COSTING_SHEET")]
        public CostingSheet CostingSheet
        {
            get { return this.costingSheet; }
            set { this.Set(ref this.costingSheet, value, nameof(this.CostingSheet)); }
        }

        // Component Split
        [Metadata("COMPONENT_SPLIT")]
        public ComponentSplit ComponentSplit
        {
            get { return this.componentSplit; }
            set { this.Set(ref this.componentSplit, value, nameof(this.ComponentSplit)); }
        }

        // LifecyclePeriodInterval
        [Metadata("LIFECYCLE_PERIOD_INTERVAL")]
        public LifecyclePeriodInterval? LifecyclePeriodInterval
        {
            get { return this.lifecyclePeriodInterval; }
            set
            {
                this.Set(ref this.lifecyclePeriodInterval, value,
                         nameof(this.LifecyclePeriodInterval));
            }
        }

        // StartOfProject
        [Metadata("START_OF_PROJECT")]
        public DateTime? StartOfProject
        {
            get { return this.startOfProject; }
            set { this.Set(ref this.startOfProject, value, nameof(this.StartOfProject)); }
        }

        // EndOfProject
        [Metadata("END_OF_PROJECT")]
        public DateTime? EndOfProject
        {
            get { return this.endOfProject; }
            set { this.Set(ref this.endOfProject, value, nameof(this.EndOfProject)); }
        }

        // StartOfProduction
        [Metadata("START_OF_PRODUCTION")]
        public DateTime? StartOfProduction
        {
            get { return this.startOfProduction; }
            set { this.Set(ref this.startOfProduction, value, nameof(this.StartOfProduction)); }
        }

        // EndOfProduction
        [Metadata("END_OF_PRODUCTION")]
        public DateTime? EndOfProduction
        {
            get { return this.endOfProduction; }
            set { this.Set(ref this.endOfProduction, value, nameof(this.EndOfProduction)); }
        }

        // ValuationDate
        [Metadata("VALUATION_DATE")]
        public DateTime? ValuationDate
        {
            get { return this.valuationDate; }
            set { this.Set(ref this.valuationDate, value, nameof(this.ValuationDate)); }
        }

        // LifecycleValuationDate
        [Metadata("LIFECYCLE_VALUATION_DATE")]
        public DateTime? LifecycleValuationDate
        {
            get { return this.lifecycleValuationDate; }
            set { this.Set(ref this.lifecycleValuationDate, value, nameof(this.LifecycleValuationDate)); }
        }

        // CreatedOn / CreatedBy

        [Metadata("CREATED_ON")]
        public DateTime? CreatedOn
        {
            // The creation and last-change values are copied into the cockpit item as its created
            // and last-changed fields.
            get { return this.createdOn; }
            set { this.Set(ref this.createdOn, value, nameof(this.CreatedOn)); }
        }

        [Metadata("CREATED_BY")]
        public string CreatedBy
        {
            get { return this.createdBy; }
            set { this.Set(ref this.createdBy, value, nameof(this.CreatedBy)); }
        }

        // LastModifiedOn / LastModifiedBy
        [Metadata("LAST_MODIFIED_ON")]
        public DateTime? LastModifiedOn
        {
            get { return this.lastModifiedOn; }
            set { this.Set(ref this.lastModifiedOn, value, nameof(this.LastModifiedOn)); }
        }

        [Metadata("LAST_MODIFIED_BY")]
        public string LastModifiedBy
        {
            get { return this.lastModifiedBy; }
            set { this.Set(ref this.lastModifiedBy, value, nameof(this.LastModifiedBy)); }
        }

        public string Path
        {
            // Path has no Metadata attribute, but its setter still goes through Set like the
            // mapped properties.
            get => this.path;
            set => Set(ref this.path, value, nameof(this.Path));
        }

        public bool IsPersisted
        {
            get { return this.isPersisted; }
            set { this.Set(ref this.isPersisted, value, nameof(this.IsPersisted)); }
        }

        public bool IsWritable
        {
            get { return this.isWriteable; }
            set { this.Set(ref this.isWriteable, value, nameof(this.IsWritable)); }
        }

        public bool OverwriteManualVersions
        {
            get { return this.overwriteManualVersions; }
            set { this.Set(ref this.overwriteManualVersions, value, nameof(this.OverwriteManualVersions)); }
        }

        /// <summary>
        /// Assigned once in the parameterless constructor, which passes this object and true, and
        /// has no setter afterwards.
        /// </summary>
        public EntityChangeTracker ChangeTracker { get; }

        /// <summary>
        /// Created with the object and never replaced, since the property has no setter, so callers
        /// add and remove calculations on this single collection.
        /// </summary>
        public IObservableCollectionExtension<CalculationModel> Calculations { get; } =
            new ObservableCollectionExtension<CalculationModel>();

        /// <summary>
        /// Internal, so only code in this assembly creates projects. The tracker is built here, and
        /// the id overload chains to this constructor, so every instance gets one.
        /// </summary>
        internal ProjectModel()
        {
            this.ChangeTracker = new EntityChangeTracker(this, true);
        }

        internal ProjectModel(string id) : this()
        {
            // Writes the field directly instead of using the ProjectId setter, so this initial id
            // does not pass through Set.
            this.projectId = id;
        }

        /// <summary>
        /// HasChanges is read before IsReadOnly is set because setting it may itself flag the
        /// entity as changed. When there were no changes beforehand, ResetHasChanges clears the
        /// flag again. When there were, the flag is left as it was, so pending edits stay visible.
        /// </summary>
        public void SetReadOnly(bool isReadOnly)
        {
            var hasChanges = this.HasChanges;
        
            this.IsReadOnly = isReadOnly;
            if (hasChanges == false)
            {
                this.ResetHasChanges();
            }
        }

        public override string ToString()
        {
            // Returns the project id, or an empty string when none is set, so the result is never
            // null.
            return this.projectId ?? string.Empty;
        }
    }
}
