using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Sap.Plc.Common.Contracts;
using Sap.Plc.Common.Contracts.Interfaces;
using Sap.Plc.DataModel.Enums;
using Sap.Plc.DataModel.Master;
using Sap.Plc.DataModel.Master.Sheet;
using Sap.Plc.DataModel.Master.Split;
using Sap.Plc.DataModel.Metadata;

namespace Sap.Plc.DataModel.Transactional.Calculation
{
    /// <summary>
    /// Base model for various calculation versions (normal and
    /// temp). Contains meta information about contained item
    /// hierarchies.
    /// </summary>
    public class CalculationVersionBaseModel : TransactionalModelBase, ILockable
    {
        #region private fields

        private CalculationVersionModel baseVersion;

        private CalculationModel calculation;

        private ComponentSplit componentSplit;

        private CostingSheet costingSheet;

        private Customer customer;

        private DateTime? endOfProduction;

        private long id;

        private bool isDirty;

        private bool? isFrozen;

        private bool isWritable;

        private DateTime? lastModifiedOn;

        private DateTime? lastUsedOn;

        private string lastModifiedBy;

        private IMasterDataContainer masterDataContainer;

        private DateTime masterdataTimestamp;

        private string name;

        private Currency reportCurrency;

        private ExchangeRateType exchangeRateType;

        private string salesDocument;

        private decimal? salesPrice;
        private Currency salesPriceCurrency;

        private DateTime? startOfProduction;
        /// <summary>
        /// Non-nullable, so an unset valuation date reads as DateTime.MinValue instead of null.
        /// </summary>
        private DateTime valuationDate;

        private long? variantId;

        /// <summary>
        /// Defaults to Normal; temp versions have to set their type explicitly.
        /// </summary>
        private CalculationVersionType versionType = CalculationVersionType.Normal;

        private PriceDeterminationStrategy materialPriceStrategy;
        private PriceDeterminationStrategy activityPriceStrategy;
        private Status status;
        private bool? hasLifecycles;
        private string lifecyclePeriodDescription;
        private string selectedTotalCostingSheet;
        private string selectedTotalComponentSplit;
        private ReferencedVersionContainer referencedVersionContainer;
        /// <summary>
        /// Lazy cache built from the master data container; null means it must be rebuilt on the
        /// next read.
        /// </summary>
        private IReadOnlyDictionary<string, Currency> currencies;
        private IReadOnlyDictionary<string, UnitOfMeasure> unitOfMeasures;

        #endregion private fields

        #region constructors

        /// <summary>
        /// Constructs a new calculation version with the given id.
        /// </summary>
        /// <param name="id">
        /// The unique identifier.
        /// </param>
        public CalculationVersionBaseModel(long id)
        {
            this.id = id;
        }

        #endregion constructors

        #region public properties

        /// <summary>
        /// Indicates the base calculation version.
        /// </summary>
        [Metadata("BASE_VERSION")]
        public CalculationVersionModel BaseVersion
        {
            get => this.baseVersion;
            set => this.Set(ref this.baseVersion, value);
        }

        /// <summary>
        /// The calculation this version belongs to.
        /// </summary>
        [Metadata("CALCULATION")]
        public CalculationModel Calculation
        {
            get => this.calculation;
            set => this.Set(ref this.calculation, value);
        }

        /// <summary>
        /// The component Split used in this calculation version.
        /// </summary>
        [Metadata("COMPONENT_SPLIT")]
        public ComponentSplit ComponentSplit
        {
            get => this.componentSplit;
            set => this.Set(ref this.componentSplit, value);
        }

        /// <summary>
        /// The costing sheet used in this calculation version. A costing sheet
        /// that is set is also replaced or added in the master data container.
        /// </summary>
        [Metadata("COSTING_SHEET")]
        public CostingSheet CostingSheet
        {
            get => this.costingSheet;
            set
            {
                // A null costing sheet is stored but not pushed to the container, so clearing the
                // property leaves the previous sheet registered there.
                if (value != null)
                {
                    // The container is updated before Set, so listeners notified by Set already
                    // find the sheet in master data. With no container set, only the field
                    // changes.
                    this.MasterDataContainer?.ReplaceOrAdd(value);
                }

                this.Set(ref this.costingSheet, value);
            }
        }

        /// <summary>
        /// A collection of all currencies currently contained in the master data
        /// container. Falls back to the base implementation if no master data
        /// container is set.
        /// </summary>
        public override IReadOnlyDictionary<string, Currency> Currencies
        {
            get
            {
                // The cache is only cleared by the container's CollectionChanged handlers or by
                // assigning a new container; other changes to master data are not seen.
                if (this.currencies != null)
                {
                    return this.currencies;
                }

                if (this.MasterDataContainer != null)
                {
                    // Ordered by name, but the dictionary does not promise to keep insertion
                    // order. ToDictionary throws on a duplicate Key, so a container with two
                    // currencies sharing a key fails here.
                    var items = this.MasterDataContainer.ToList<Currency>(true).OrderBy(o => o.Name)
                        .ToDictionary(curr => curr.Key);

                    this.currencies = new ReadOnlyDictionary<string, Currency>(items);
                    return this.currencies;
                }

                // The base value is returned without caching, so it is fetched again on each read
                // until a container is set.
                return base.Currencies;
            }
        }

        /// <summary>
        /// The customer assigned to this calculation version.
        /// </summary>
        [Metadata("CUSTOMER")]
        public Customer Customer
        {
            get => this.customer;
            set => this.Set(ref this.customer, value);
        }

        /// <summary>
        /// End of production for which the calculation version applies.
        /// </summary>
        [Metadata("END_OF_PRODUCTION")]
        public DateTime? EndOfProduction
        {
            get => this.endOfProduction;
            set => this.Set(ref this.endOfProduction, value);
        }

        /// <summary>
        /// The calculation version id, i.e. the unique identifier for a
        /// calculation version.
        /// </summary>
        [Metadata("CALCULATION_VERSION_ID")]
        public override long Id
        {
            get => this.id;
            set => this.Set(ref this.id, value);
        }

        /// <summary>
        /// Indicates whether the calculation version was modified in any way
        /// since it has been saved to the database.
        /// </summary>
        [Metadata("IS_DIRTY")]
        public bool IsDirty
        {
            get => this.isDirty;
            set => this.Set(ref this.isDirty, value);
        }

        /// <summary>
        /// Indicates whether the calculation version was Frozen.
        /// </summary>
        [Metadata("IS_FROZEN")]
        public bool? IsFrozen
        {
            get => this.isFrozen;
            set => this.Set(ref this.isFrozen, value);
        }

        /// <summary>
        /// Whether or not the calculation version is writable.
        /// </summary>
        [Metadata("IS_WRITABLE")]
        public bool IsWritable
        {
            get => this.isWritable;
            set => this.Set(ref this.isWritable, value);
        }

        /// <summary>
        /// When the calculation version was last modified.
        /// </summary>
        [Metadata("LAST_MODIFIED_ON")]
        public DateTime? LastModifiedOn
        {
            get => this.lastModifiedOn;
            set => this.Set(ref this.lastModifiedOn, value);
        }

        /// <summary>
        /// LastUsedOn (Timestamp)to store the recently opened Calc Version.
        /// </summary>
        [Metadata("LAST_USED_ON")]
        public DateTime? LastUsedOn
        {
            get => this.lastUsedOn;
            set => this.Set(ref this.lastUsedOn, value);
        }

        /// <summary>
        /// The calculation version modified by.
        /// </summary>
        [Metadata("LAST_MODIFIED_BY")]
        public string LastModifiedBy
        {
            get => this.lastModifiedBy;
            set => this.Set(ref this.lastModifiedBy, value);
        }

        /// <summary>
        /// The MasterDataContainer. Resets the cached currencies and units of
        /// measure whenever the container or its collections change.
        /// </summary>
        public IMasterDataContainer MasterDataContainer
        {
            get => this.masterDataContainer;
            set
            {
                // Handlers are attached again on every assignment and never detached, so replacing
                // the container keeps the old container's handlers alive. Assigning the same
                // container twice runs each handler twice.
                this.Set(ref this.masterDataContainer, value);
                if (this.MasterDataContainer != null)
                {
                    // Assumes the container has a "Unit_Of_Measure" collection; the indexer result
                    // is not checked for null.
                    this.MasterDataContainer[MasterDataConstants.UnitOfMeasure].CollectionChanged += (sender, eventArgs) =>
                    {
                        this.unitOfMeasures = null;
                        this.OnChanged(nameof(this.UnitOfMeasures));
                    };

                    this.MasterDataContainer[MasterDataConstants.Currency].CollectionChanged += (sender, eventArgs) =>
                    {
                        this.currencies = null;
                        this.OnChanged(nameof(this.Currencies));
                    };
                }

                // The caches are reset for every assignment, null included, so the getters rebuild
                // them from the new container or return the base values.
                this.unitOfMeasures = null;
                this.currencies = null;

                // Raised unconditionally, even for a null container, so bindings re-read both
                // lookups.
                this.OnChanged(nameof(this.UnitOfMeasures));
                this.OnChanged(nameof(this.Currencies));
            }
        }

        /// <summary>
        /// The timestamp with which the master data was retrieved.
        /// </summary>
        [Metadata("MASTER_DATA_TIMESTAMP")]
        public DateTime MasterdataTimestamp
        {
            get => this.masterdataTimestamp;
            set => this.Set(ref this.masterdataTimestamp, value);
        }

        /// <summary>
        /// The calculation version name. May or may not be unique depending
        /// on the end user's preferences.
        /// </summary>
        [Metadata("CALCULATION_VERSION_NAME")]
        public string Name
        {
            get => this.name;
            set => this.Set(ref this.name, value);
        }

        /// <summary>
        /// Model to keep track of the referenced datamodels.
        /// </summary>
        public ReferencedVersionContainer ReferencedVersionContainer =>
            this.referencedVersionContainer ?? (this.referencedVersionContainer = new ReferencedVersionContainer());

        /// <summary>
        /// The report currency used in this calculation version.
        /// </summary>
        [Metadata("REPORT_CURRENCY_ID")]
        public Currency ReportCurrency
        {
            get => this.reportCurrency;
            set => this.Set(ref this.reportCurrency, value);
        }

        /// <summary>
        /// ExchangeRate type used in this calculation version.
        /// </summary>
        [Metadata("EXCHANGE_RATE_TYPE")]
        public ExchangeRateType ExchangeRateType
        {
            get => this.exchangeRateType;
            set => this.Set(ref this.exchangeRateType, value);
        }

        /// <summary>
        /// Sales document used for CalculationVersion.
        /// </summary>
        [Metadata("SALES_DOCUMENT")]
        public string SalesDocument
        {
            get => this.salesDocument;
            set => this.Set(ref this.salesDocument, value);
        }

        /// <summary>
        /// Sales price of the calculation version.
        /// </summary>
        [Metadata("SALES_PRICE")]
        public decimal? SalesPrice
        {
            get => this.salesPrice;
            set => this.Set(ref this.salesPrice, value);
        }

        /// <summary>
        /// Gets or sets salesPriceCurrency.
        /// </summary>
        [Metadata("SALES_PRICE_CURRENCY_ID")]
        public Currency SalesPriceCurrency
        {
            get => this.salesPriceCurrency;
            set => this.Set(ref this.salesPriceCurrency, value);
        }

        /// <summary>
        /// Calculation Start of Production
        /// </summary>
        [Metadata("START_OF_PRODUCTION")]
        public DateTime? StartOfProduction
        {
            get => this.startOfProduction;
            set => this.Set(ref this.startOfProduction, value);
        }

        /// <summary>
        /// A collection of all unit of measures currently contained in the
        /// master data container. Falls back to the base implementation if no
        /// master data container is set.
        /// </summary>
        public override IReadOnlyDictionary<string, UnitOfMeasure> UnitOfMeasures
        {
            get
            {
                if (this.unitOfMeasures != null)
                {
                    return this.unitOfMeasures;
                }

                if (this.MasterDataContainer != null)
                {
                    // Same as Currencies: ordering by name does not make the dictionary ordered,
                    // and a duplicate Key throws.
                    var items = this.MasterDataContainer.ToList<UnitOfMeasure>(true).OrderBy(o => o.Name)
                        .ToDictionary(uom => uom.Key);

                    this.unitOfMeasures = new ReadOnlyDictionary<string, UnitOfMeasure>(items);
                    return this.unitOfMeasures;
                }

                return base.UnitOfMeasures;
            }
        }

        /// <summary>
        /// The valuation date selected for the calculation version.
        /// </summary>
        [Metadata("VALUATION_DATE")]
        public DateTime ValuationDate
        {
            get => this.valuationDate;
            set => this.Set(ref this.valuationDate, value);
        }

        /// <summary>
        /// The variant id which was used to calculate this version.
        /// </summary>
        [Metadata("VARIANT_ID")]
        public long? VariantId
        {
            get => this.variantId;
            set => this.Set(ref this.variantId, value);
        }

        /// <summary>
        /// The type of this calculation version.
        /// </summary>
        [Metadata("CALCULATION_VERSION_TYPE")]
        public CalculationVersionType VersionType
        {
            get => this.versionType;
            set => this.Set(ref this.versionType, value);
        }

        /// <summary>
        /// Version alternative for proces materials and external activities.
        /// </summary>
        [Metadata("MATERIAL_PRICE_STRATEGY")]
        public PriceDeterminationStrategy MaterialPriceStrategy
        {
            get => this.materialPriceStrategy;
            set => this.Set(ref this.materialPriceStrategy, value);
        }

        /// <summary>
        /// Version alternative for process internal activities.
        /// </summary>
        [Metadata("ACTIVITY_PRICE_STRATEGY")]
        public PriceDeterminationStrategy ActivityPriceStrategy
        {
            get => this.activityPriceStrategy;
            set => this.Set(ref this.activityPriceStrategy, value);
        }

        /// <summary>
        /// Status of calculationVersion.
        /// </summary>
        [Metadata("STATUS")]
        public Status Status
        {
            get => this.status;
            set => this.Set(ref this.status, value);
        }

        /// <summary>
        /// hasLifecycles of calculationVersion.
        /// </summary>
        [Metadata("HAS_LIFECYCLES")]
        public bool? HasLifecycles
        {
            get => this.hasLifecycles;
            set => this.Set(ref this.hasLifecycles, value);
        }

        /// <summary>
        /// LifecyclePeriodDescription of calculationVersion.
        /// </summary>
        [Metadata("LIFECYCLE_PERIOD_DESCRIPTION")]
        public string LifecyclePeriodDescription
        {
            get => this.lifecyclePeriodDescription;
            set => this.Set(ref this.lifecyclePeriodDescription, value);
        }

        /// <summary>
        /// Lifecycle calc version Costing sheet.
        /// </summary>
        [Metadata("SELECTED_TOTAL_COSTING_SHEET")]
        public string SelectedTotalCostingSheet
        {
            get => this.selectedTotalCostingSheet;
            set => this.Set(ref this.selectedTotalCostingSheet, value);
        }

        /// <summary>
        /// Lifecycle calc version ComponentSplit.
        /// </summary>
        [Metadata("SELECTED_TOTAL_COMPONENT_SPLIT")]
        public string SelectedTotalComponentSplit
        {
            get => this.selectedTotalComponentSplit;
            set => this.Set(ref this.selectedTotalComponentSplit, value);
        }

        #endregion public properties
    }

    /// <summary>
    /// Template specialization of the calculation version basemodel useful for
    /// defining a calculation version model's root item. Having this model type
    /// has the advantage that a calculation version will always have a root item
    /// while having a flexible root item type (e.g. CalculationVersionModel
    /// always has an ItemModel as root item while CalculationVersionTempModel
    /// uses an ItemTempModel as root item).
    /// </summary>
    /// <typeparam name="T">
    /// A subclass of ItemBaseModel to set as root item.
    /// </typeparam>
    public class CalculationVersionBaseModel<T> : CalculationVersionBaseModel
        where T : ItemBaseModel
    {
        #region private fields

        private T rootItem;

        #endregion private fields

        #region constructors

        /// <summary>
        /// Constructs a new calculation version with a root item of type T and
        /// a given id.
        /// </summary>
        /// <param name="id">
        /// The unique identifier.
        /// </param>
        protected CalculationVersionBaseModel(long id) : base(id)
        {
        }

        #endregion constructors

        #region public properties

        /// <summary>
        /// The calculation's root item.
        /// </summary>
        [Metadata("ROOT_ITEM", AllowCycle = true, CyclePath = "ITEM")]
        public T RootItem
        {
            get => this.rootItem;

            // The cycle settings on the metadata let serialization walk from the root back into
            // the item graph without recursing forever.
            set => this.Set(ref this.rootItem, value);
        }

        #endregion public properties
    }
}
