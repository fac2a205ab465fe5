namespace Sap.Plc.DataModel.Transactional.Calculation
{
    using System;
    using System.Collections.Generic;

    using Sap.Plc.Common.Contracts;
    using Sap.Plc.Common.Contracts.Interfaces;
    using Sap.Plc.DataModel.Enums;
    using Sap.Plc.DataModel.Master;
    using Sap.Plc.DataModel.Metadata;

    /// <summary>
    /// Base class for <see cref="ItemModel"/> and formula.
    /// </summary>
    public abstract class ItemBaseModel : TransactionalModelBase
    {
        private ActivityType activityType;

        private decimal? baseQuantity;

        private decimal? baseQuantityCalculated;

        private bool? baseQuantityIsManual;

        private BusinessArea businessArea;

        private Process process;

        private string comment;

        private CompanyCode companyCode;

        private IObservableDictionary<int, ComponentSplitCalculationResult> componentSplitCalculationResults = new ObservableDictionary<int, ComponentSplitCalculationResult>();

        private ConfidenceLevel? confidenceLevel;

        private CostCenter costCenter;

        private Account costElement;

        private decimal? lotSize;

        private decimal? lotSizeCalculated;

        private bool? lotSizeIsManual;

        private UnitOfMeasure lotSizeUoM;

        private IObservableDictionary<string, CalculationResult> costingSheetCalculationResults = new ObservableDictionary<string, CalculationResult>();

        private DateTime? createdOn;

        private string createdBy;

        private string description;

        private Document document;

        private DocumentType documentType;

        private string documentPart;

        private string documentVersion;

        private DocumentStatus documentStatus;

        private DesignOffice designOffice;

        private string engineeringChangeNumberId;

        private bool highlightYellow;

        private bool highlightGreen;

        private bool highlightOrange;

        private bool isActive;

        private bool? isRelevantToCostingInErp;

        private CustomItemCategory itemCategory;

        private DateTime? lastModifiedOn;

        private string lastModifiedBy;

        private Material material;

        private MaterialType materialType;

        private MaterialGroup materialGroup;

        private bool? isPhantomMaterial;

        private bool? isConfigurableMaterial;

        private MaterialPlantRelation materialPlant;

        private decimal? otherCostFixedPortion;

        private decimal? otherCostVariablePortion;

        private OverheadGroup overheadGroup;

        private Plant plant;

        private decimal? surcharge;

        private decimal? priceFixedPortion;

        private decimal? priceFixedPortionCalculated;

        private bool? priceFixedPortionIsManual;

        private decimal? priceForTotalQuantityFixedPortion;

        private decimal? priceForTotalQuantityVariablePortion;

        private PriceSource priceSource;

        private Currency priceTransactionCurrency;

        private decimal? priceUnit;

        private decimal? priceUnitCalculated;

        private bool? priceUnitIsManual;

        private UnitOfMeasure priceUnitUoM;

        private decimal? priceVariablePortion;

        private decimal? priceVariablePortionCalculated;

        private bool? priceVariablePortionIsManual;

        private string priceId;

        private ProfitCenter profitCenter;

        private QuantityDependencyMode? totalQuantityDependsOn;

        private decimal? quantityPerBaseUnit;

        private UnitOfMeasure quantityPerBaseUnitUoM;

        private decimal? quantity;

        private decimal? quantityCalculated;

        private bool? quantityIsManual;

        private UnitOfMeasure quantityUoM;

        private CalculationVersionModel referencedCalculationVersion;

        private decimal? targetCost;

        private decimal? targetCostCalculated;

        private Currency targetCostCurrency;

        private bool? targetCostIsManual;

        private decimal? totalCostFixedPortion;

        private decimal? totalCostVariablePortion;

        private decimal? totalCostPerUnitFixedPortion;

        private decimal? totalCostPerUnitVariablePortion;

        private decimal? totalQuantity;

        private decimal? totalQuantityCalculated;

        private decimal? totalQuantity2Calculated;

        private decimal? totalQuantity3Calculated;

        private decimal? totalQuantityOfVariants;

        private UnitOfMeasure totalQuantityUoM;

        private UnitOfMeasure totalQuantityUoMCalculated;

        private UnitOfMeasure totalQuantityOfVariantsUoM;

        private ValuationClass valuationClass;

        private Vendor vendor;

        private ComponentSplitCalculationResult unassignedCostsForComponentSplit = new ComponentSplitCalculationResult();

        private string purchasingGroup;

        private string purchasingDocument;

        private decimal? localContent;

        private bool? isDisablingPriceDetermination;

        private WorkCenter workCenter;

        private WorkCenterCategories? workCenterCategory;

        private decimal? efficiency;

        private bool isPriceSplitActive;

        private bool? isDisablingAccountDetermination;

        private string determinedAccountId;

        private ObservableCollectionExtension<PriceComponent> priceComponents;

        private decimal? totalCost2FixedPortion;

        private decimal? totalCost2VariablePortion;

        private decimal? totalCost2PerUnitFixedPortion;

        private decimal? totalCost2PerUnitVariablePortion;

        private decimal? priceForTotalQuantity2FixedPortion;

        private decimal? priceForTotalQuantity2VariablePortion;

        private decimal? totalCost3FixedPortion;

        private decimal? totalCost3VariablePortion;

        private decimal? totalCost3PerUnitFixedPortion;

        private decimal? totalCost3PerUnitVariablePortion;

        private decimal? priceForTotalQuantity3FixedPortion;

        private decimal? priceForTotalQuantity3VariablePortion;

        /// <summary>
        /// Gets or sets the cost element.
        /// </summary>
        [Metadata("ACCOUNT")]
        public Account Account
        {
            get => this.costElement;
            set => this.Set(ref this.costElement, value);
        }

        /// <summary>
        /// Gets or sets the activity type.
        /// </summary>
        [Metadata("ACTIVITY_TYPE")]
        public ActivityType ActivityType
        {
            get => this.activityType;
            set => this.Set(ref this.activityType, value);
        }

        /// <summary>
        /// Gets or sets the base quantity.
        /// </summary>
        [Metadata("BASE_QUANTITY")]
        public decimal? BaseQuantity
        {
            get => this.baseQuantity;
            set => this.Set(ref this.baseQuantity, value);
        }

        /// <summary>
        /// Gets or sets the b ase quantity calculated.
        /// </summary>
        public decimal? BaseQuantityCalculated
        {
            get => this.baseQuantityCalculated;
            set => this.Set(ref this.baseQuantityCalculated, value);
        }

        /// <summary>
        /// Gets or sets a value indicating whether base quantity is manual.
        /// </summary>
        public bool? BaseQuantityIsManual
        {
            get => this.baseQuantityIsManual;
            set => this.Set(ref this.baseQuantityIsManual, value);
        }

        /// <summary>
        /// Gets or sets the business area.
        /// </summary>
        [Metadata("BUSINESS_AREA")]
        public BusinessArea BusinessArea
        {
            get => this.businessArea;
            set => this.Set(ref this.businessArea, value);
        }

        /// <summary>
        /// Gets or sets the process.
        /// </summary>
        [Metadata("PROCESS")]
        public Process Process
        {
            get => this.process;
            set => this.Set(ref this.process, value);
        }

        /// <summary>
        /// Gets the calculation.
        /// </summary>
        public CalculationModel Calculation => this.GetCalculationVersionModel()?.Calculation;

        /// <summary>
        /// Gets or sets the comment.
        /// </summary>
        [Metadata("COMMENT")]
        public string Comment
        {
            get => this.comment;
            set => this.Set(ref this.comment, value);
        }

        /// <summary>
        /// Gets or sets the company code.
        /// </summary>
        [Metadata("COMPANY_CODE")]
        public CompanyCode CompanyCode
        {
            get => this.companyCode;
            set => this.Set(ref this.companyCode, value);
        }

        /// <summary>
        /// Gets or sets the master data calculation results.
        /// </summary>
        public IObservableDictionary<int, ComponentSplitCalculationResult> ComponentSplitCalculationResults
        {
            get => this.componentSplitCalculationResults;
            private set => this.Set(ref this.componentSplitCalculationResults, value);
        }

        /// <summary>
        /// Gets or sets the confidence level.
        /// </summary>
        [Metadata("CONFIDENCE_LEVEL_ID")]
        public ConfidenceLevel? ConfidenceLevel
        {
            get => this.confidenceLevel;
            set => this.Set(ref this.confidenceLevel, value);
        }

        /// <summary>
        /// Gets or sets the cost center.
        /// </summary>
        [Metadata("COST_CENTER")]
        public CostCenter CostCenter
        {
            get => this.costCenter;
            set => this.Set(ref this.costCenter, value);
        }

        /// <summary>
        /// Gets or sets the lot size.
        /// </summary>
        [Metadata("LOT_SIZE")]
        public decimal? LotSize
        {
            get => this.lotSize;
            set => this.Set(ref this.lotSize, value);
        }

        /// <summary>
        /// Gets or sets the lot size calculated.
        /// </summary>
        public decimal? LotSizeCalculated
        {
            get => this.lotSizeCalculated;
            set => this.Set(ref this.lotSizeCalculated, value);
        }

        /// <summary>
        /// Gets or sets a value indicating whether lot size is manual.
        /// </summary>
        public bool? LotSizeIsManual
        {
            get => this.lotSizeIsManual;
            set => this.Set(ref this.lotSizeIsManual, value);
        }

        /// <summary>
        /// Gets or sets the lot size unit of measure.
        /// </summary>
        [Metadata("LOT_SIZE_UOM_ID")]
        public UnitOfMeasure LotSizeUoM
        {
            get => this.lotSizeUoM;
            set => this.Set(ref this.lotSizeUoM, value);
        }

        /// <summary>
        /// Gets or sets the costing sheet calculation results.
        /// </summary>
        public IObservableDictionary<string, CalculationResult> CostingSheetCalculationResults
        {
            get
            {
                // Reading this property empties the stored results whenever the owning version has
                // no costing sheet, or no version is found. So a getter call can mutate state, and
                // a clone made without a costing sheet gets an empty dictionary.
                if (this.GetCalculationVersionModel()?.CostingSheet == null)
                {
                    this.costingSheetCalculationResults.Clear();
                }

                return this.costingSheetCalculationResults;
            }

            private set => this.Set(ref this.costingSheetCalculationResults, value);
        }

        /// <summary>
        /// Gets or sets the created date.
        /// </summary>
        [Metadata("CREATED_ON")]
        public DateTime? CreatedOn
        {
            get => this.createdOn;
            set => this.Set(ref this.createdOn, value);
        }

        /// <summary>
        /// Gets or sets the created by.
        /// </summary>
        [Metadata("CREATED_BY")]
        public string CreatedBy
        {
            get => this.createdBy;
            set => this.Set(ref this.createdBy, value);
        }

        /// <summary>
        /// Gets or sets the description.
        /// </summary>
        [Metadata("ITEM_DESCRIPTION")]
        public string Description
        {
            get => this.description;
            set => this.Set(ref this.description, value);
        }

        /// <summary>
        /// Gets or sets the item Id.
        /// </summary>
        [Metadata("ITEM_ID")]
        public override long Id
        {
            get => base.Id;
            set => base.Id = value;
        }

        /// <summary>
        /// Gets or sets the document.
        /// </summary>
        [Metadata("DOCUMENT")]
        public Document Document
        {
            get => this.document;
            set => this.Set(ref this.document, value);
        }

        /// <summary>
        /// Gets or sets the document part.
        /// </summary>
        [Metadata("DOCUMENT_PART")]
        public string DocumentPart
        {
            get => this.documentPart;
            set => this.Set(ref this.documentPart, value);
        }

        /// <summary>
        /// Gets or sets the document version.
        /// </summary>
        [Metadata("DOCUMENT_VERSION")]
        public string DocumentVersion
        {
            get => this.documentVersion;
            set => this.Set(ref this.documentVersion, value);
        }

        /// <summary>
        /// Gets or sets the document type.
        /// </summary>
        [Metadata("DOCUMENT_TYPE")]
        public DocumentType DocumentType
        {
            get => this.documentType;
            set => this.Set(ref this.documentType, value);
        }

        /// <summary>
        /// Gets or sets the document status.
        /// </summary>
        [Metadata("DOCUMENT_STATUS")]
        public DocumentStatus DocumentStatus
        {
            get => this.documentStatus;
            set => this.Set(ref this.documentStatus, value);
        }

        /// <summary>
        /// Gets or sets the design office.
        /// </summary>
        [Metadata("DESIGN_OFFICE")]
        public DesignOffice DesignOffice
        {
            get => this.designOffice;
            set => this.Set(ref this.designOffice, value);
        }

        /// <summary>
        /// Gets or sets the engineering change number Id.
        /// </summary>
        [Metadata("ENGINEERING_CHANGE_NUMBER_ID")]
        public string EngineeringChangeNumberId
        {
            get => this.engineeringChangeNumberId;
            set => this.Set(ref this.engineeringChangeNumberId, value);
        }

        /// <summary>
        /// Gets or sets a value indicating whether highlight yellow is active.
        /// </summary>
        [Metadata("HIGHLIGHT_YELLOW")]
        public bool HighlightYellow
        {
            get => this.highlightYellow;
            set => this.Set(ref this.highlightYellow, value);
        }

        /// <summary>
        /// Gets or sets a value indicating whether highlight green is active.
        /// </summary>
        [Metadata("HIGHLIGHT_GREEN")]
        public bool HighlightGreen
        {
            get => this.highlightGreen;
            set => this.Set(ref this.highlightGreen, value);
        }

        /// <summary>
        /// Gets or sets a value indicating whether highlight orange is active.
        /// </summary>
        [Metadata("HIGHLIGHT_ORANGE")]
        public bool HighlightOrange
        {
            get => this.highlightOrange;
            set => this.Set(ref this.highlightOrange, value);
        }

        /// <summary>
        /// Gets or sets a value indicating whether the item is active.
        /// </summary>
        [Metadata("IS_ACTIVE")]
        public bool IsActive
        {
            get => this.isActive;
            set => this.Set(ref this.isActive, value);
        }

        /// <summary>
        /// Gets or sets a value indicating whether the item is relevant for costing in erp.
        /// </summary>
        [Metadata("IS_RELEVANT_TO_COSTING_IN_ERP")]
        public bool? IsRelevantToCostingInErp
        {
            get => this.isRelevantToCostingInErp;
            set => this.Set(ref this.isRelevantToCostingInErp, value);
        }

        /// <summary>
        /// Gets the item category.
        /// </summary>
        [Metadata("Custom_Item_Categories")]
        public CustomItemCategory ItemCategory
        {
            get => this.itemCategory;
            // Only code within this assembly can change the category. The TotalQuantityUoM setter
            // reads it to decide whether the price unit follows.
            internal set => this.Set(ref this.itemCategory, value);
        }

        /// <summary>
        /// Gets or sets the last modified date.
        /// </summary>
        [Metadata("LAST_MODIFIED_ON")]
        public DateTime? LastModifiedOn
        {
            get => this.lastModifiedOn;
            set => this.Set(ref this.lastModifiedOn, value);
        }

        /// <summary>
        /// Gets or sets the last modified by.
        /// </summary>
        [Metadata("LAST_MODIFIED_BY")]
        public string LastModifiedBy
        {
            get => this.lastModifiedBy;
            set => this.Set(ref this.lastModifiedBy, value);
        }

        /// <summary>
        /// Gets or sets the material.
        /// </summary>
        [Metadata("MATERIAL")]
        public Material Material
        {
            get => this.material;
            set => this.Set(ref this.material, value);
        }

        /// <summary>
        /// Gets or sets the material type.
        /// </summary>
        [Metadata("MATERIAL_TYPE")]
        public MaterialType MaterialType
        {
            get => this.materialType;
            set => this.Set(ref this.materialType, value);
        }

        /// <summary>
        /// Gets or sets the material group.
        /// </summary>
        [Metadata("MATERIAL_GROUP")]
        public MaterialGroup MaterialGroup
        {
            get => this.materialGroup;
            set => this.Set(ref this.materialGroup, value);
        }

        /// <summary>
        /// Gets or sets a value indicating whether the item is a Phantom material.
        /// </summary>
        [Metadata("IS_PHANTOM_MATERIAL")]
        public bool? IsPhantomMaterial
        {
            get => this.isPhantomMaterial;
            set => this.Set(ref this.isPhantomMaterial, value);
        }

        /// <summary>
        /// Gets or sets a value indicating whether the item is a configurable material.
        /// </summary>
        [Metadata("IS_CONFIGURABLE_MATERIAL")]
        public bool? IsConfigurableMaterial
        {
            get => this.isConfigurableMaterial;
            set => this.Set(ref this.isConfigurableMaterial, value);
        }

        /// <summary>
        /// Gets or sets the material plant.
        /// </summary>
        [Metadata("MATERIAL_PLANT")]
        public MaterialPlantRelation MaterialPlant
        {
            get => this.materialPlant;
            set => this.Set(ref this.materialPlant, value);
        }

        /// <summary>
        /// Gets the other cost.
        /// </summary>
        [Metadata("OTHER_COST")]
        public decimal? OtherCost => this.OtherCostFixedPortion.GetValueOrDefault() + this.OtherCostVariablePortion.GetValueOrDefault();

        /// <summary>
        /// Gets or sets the other cost fixed portion.
        /// </summary>
        [Metadata("OTHER_COST_FIXED_PORTION")]
        public decimal? OtherCostFixedPortion
        {
            get => this.otherCostFixedPortion;
            set
            {
                this.Set(ref this.otherCostFixedPortion, value);
                // OtherCost has no backing field, so each portion setter must raise its change
                // itself.
                this.OnChanged("OtherCost");
            }
        }

        /// <summary>
        /// Gets or sets the other cost variable portion.
        /// </summary>
        [Metadata("OTHER_COST_VARIABLE_PORTION")]
        public decimal? OtherCostVariablePortion
        {
            get => this.otherCostVariablePortion;
            set
            {
                this.Set(ref this.otherCostVariablePortion, value);
                this.OnChanged("OtherCost");
            }
        }

        /// <summary>
        /// Gets or sets the overhead group.
        /// </summary>
        [Metadata("OVERHEAD_GROUP")]
        public OverheadGroup OverheadGroup
        {
            get => this.overheadGroup;
            set => this.Set(ref this.overheadGroup, value);
        }

        /// <summary>
        /// Gets or sets the plant.
        /// </summary>
        [Metadata("PLANT")]
        public Plant Plant
        {
            get => this.plant;
            set => this.Set(ref this.plant, value);
        }

        /// <summary>
        /// Gets the price.
        /// </summary>
        [Metadata("PRICE")]
        public decimal? Price
        {
            get
            {
                decimal variablePortion;
                // Each price portion is picked by its IsManual flag: when the flag is null the
                // calculated value wins if present, else the entered value; when the flag is true
                // the entered value is used unless the price split is active; when false the
                // calculated value is used. A missing value counts as zero, so Price is never
                // null. Example: fixed entered 10, fixed calculated 12, flag true, split inactive
                // gives 10; turning the split on gives 12.
                decimal fixedPortion = !this.PriceFixedPortionIsManual.HasValue ? (this.PriceFixedPortionCalculated ?? this.PriceFixedPortion.GetValueOrDefault()) : (!this.PriceFixedPortionIsManual.Value || this.IsPriceSplitActive ? this.PriceFixedPortionCalculated.GetValueOrDefault() : this.PriceFixedPortion.GetValueOrDefault());
                bool? priceVariablePortionIsManual = this.PriceVariablePortionIsManual;
                if (!priceVariablePortionIsManual.HasValue)
                {
                    decimal? priceVariablePortionCalculated = this.PriceVariablePortionCalculated;
                    variablePortion = (priceVariablePortionCalculated.HasValue ? priceVariablePortionCalculated.GetValueOrDefault() : this.PriceVariablePortion.GetValueOrDefault());
                }
                else
                {
                    // With the price split active the calculated variable portion is always used,
                    // even when the flag says manual, mirroring the fixed portion rule above.
                    variablePortion = !priceVariablePortionIsManual.Value || this.IsPriceSplitActive ? this.PriceVariablePortionCalculated.GetValueOrDefault() : this.PriceVariablePortion.GetValueOrDefault();
                }

                // Fixed plus variable, for example 10 + 5 gives 15. Every setter that feeds this
                // getter raises a change for "Price", since Price has no setter of its own to do
                // it.
                return fixedPortion + variablePortion;
            }
        }

        /// <summary>
        /// Gets or sets the surcharge.
        /// </summary>
        [Metadata("SURCHARGE")]
        public decimal? Surcharge
        {
            get => this.surcharge;
            set => this.Set(ref this.surcharge, value);
        }

        /// <summary>
        /// Gets or sets the price fixed portion.
        /// </summary>
        [Metadata("PRICE_FIXED_PORTION")]
        public decimal? PriceFixedPortion
        {
            get => this.priceFixedPortion;
            set
            {
                this.Set(ref this.priceFixedPortion, value);
                this.OnChanged("Price");
            }
        }

        /// <summary>
        /// Gets or sets the price fixed portion calculated.
        /// </summary>
        public decimal? PriceFixedPortionCalculated
        {
            get => this.priceFixedPortionCalculated;
            set
            {
                this.Set(ref this.priceFixedPortionCalculated, value);
                this.OnChanged("Price");
            }
        }

        /// <summary>
        /// Gets or sets the price fixed portion(applied from source) is a manual entry.
        /// </summary>
        public bool? PriceFixedPortionIsManual
        {
            get => this.priceFixedPortionIsManual;
            set
            {
                this.Set(ref this.priceFixedPortionIsManual, value);
                this.OnChanged("Price");
            }
        }

        /// <summary>
        /// Gets the price for total quantity.
        /// </summary>
        [Metadata("PRICE_FOR_TOTAL_QUANTITY")]
        public decimal? PriceForTotalQuantity => this.PriceForTotalQuantityFixedPortion.GetValueOrDefault() + this.PriceForTotalQuantityVariablePortion.GetValueOrDefault();

        /// <summary>
        /// Gets or sets the price for total quantity fixed portion.
        /// </summary>
        [Metadata("PRICE_FOR_TOTAL_QUANTITY_FIXED_PORTION")]
        public decimal? PriceForTotalQuantityFixedPortion
        {
            get => this.priceForTotalQuantityFixedPortion;
            set
            {
                this.Set(ref this.priceForTotalQuantityFixedPortion, value);
                // The derived total has no setter, so this notification is its only change signal.
                this.OnChanged("PriceForTotalQuantity");
            }
        }

        /// <summary>
        /// Gets or sets the price for total quantity variable portion.
        /// </summary>
        [Metadata("PRICE_FOR_TOTAL_QUANTITY_VARIABLE_PORTION")]
        public decimal? PriceForTotalQuantityVariablePortion
        {
            get => this.priceForTotalQuantityVariablePortion;
            set
            {
                this.Set(ref this.priceForTotalQuantityVariablePortion, value);
                this.OnChanged("PriceForTotalQuantity");
            }
        }

        /// <summary>
        /// Gets or sets the price source.
        /// </summary>
        [Metadata("PRICE_SOURCE")]
        public PriceSource PriceSource
        {
            get => this.priceSource;
            set => this.Set(ref this.priceSource, value);
        }

        /// <summary>
        /// Gets or sets the price transaction currency.
        /// </summary>
        [Metadata("TRANSACTION_CURRENCY_ID")]
        public Currency PriceTransactionCurrency
        {
            get => this.priceTransactionCurrency;
            set => this.Set(ref this.priceTransactionCurrency, value);
        }

        /// <summary>
        /// Gets or sets the price unit.
        /// </summary>
        [Metadata("PRICE_UNIT")]
        public decimal? PriceUnit
        {
            get => this.priceUnit;
            set => this.Set(ref this.priceUnit, value);
        }

        /// <summary>
        /// Gets or sets the price unit calculated.
        /// </summary>
        public decimal? PriceUnitCalculated
        {
            get => this.priceUnitCalculated;
            set => this.Set(ref this.priceUnitCalculated, value);
        }

        /// <summary>
        /// Gets or sets a value indicating whether price unit is manual.
        /// </summary>
        public bool? PriceUnitIsManual
        {
            get => this.priceUnitIsManual;
            set => this.Set(ref this.priceUnitIsManual, value);
        }

        /// <summary>
        /// Gets or sets the price unit UoM.
        /// </summary>
        [Metadata("PRICE_UNIT_UOM_ID")]
        public UnitOfMeasure PriceUnitUoM
        {
            get => this.priceUnitUoM;
            set => this.Set(ref this.priceUnitUoM, value);
        }

        /// <summary>
        /// Gets or sets the price variable portion.
        /// </summary>
        [Metadata("PRICE_VARIABLE_PORTION")]
        public decimal? PriceVariablePortion
        {
            get => this.priceVariablePortion;
            set
            {
                this.Set(ref this.priceVariablePortion, value);
                this.OnChanged("Price");
            }
        }

        /// <summary>
        /// Gets or sets the price variable portion calculated.
        /// </summary>
        public decimal? PriceVariablePortionCalculated
        {
            get => this.priceVariablePortionCalculated;
            set
            {
                this.Set(ref this.priceVariablePortionCalculated, value);
                this.OnChanged("Price");
            }
        }

        /// <summary>
        /// Gets or sets the price variable portion(applied from source) is a manual entry.
        /// </summary>
        public bool? PriceVariablePortionIsManual
        {
            get => this.priceVariablePortionIsManual;
            set
            {
                this.Set(ref this.priceVariablePortionIsManual, value);
                this.OnChanged("Price");
            }
        }

        /// <summary>
        /// Gets or sets the price Id.
        /// </summary>
        [Metadata("PRICE_ID")]
        public string PriceId
        {
            get => this.priceId;
            set => this.Set(ref this.priceId, value);
        }

        /// <summary>
        /// Gets or sets the profit center.
        /// </summary>
        [Metadata("PROFIT_CENTER")]
        public ProfitCenter ProfitCenter
        {
            get => this.profitCenter;
            set => this.Set(ref this.profitCenter, value);
        }

        /// <summary>
        /// Gets or sets the total quantity depends on.
        /// </summary>
        [Metadata("TOTAL_QUANTITY_DEPENDS_ON")]
        public QuantityDependencyMode? TotalQuantityDependsOn
        {
            get => this.totalQuantityDependsOn;
            set => this.Set(ref this.totalQuantityDependsOn, value);
        }

        /// <summary>
        /// Gets or sets the quantity.
        /// </summary>
        [Metadata("QUANTITY")]
        public decimal? Quantity
        {
            get => this.quantity;
            set => this.Set(ref this.quantity, value);
        }

        /// <summary>
        /// Gets or sets the quantity per base unit.
        /// </summary>
        [Metadata("QUANTITY_PER_BASE_UNIT")]
        public decimal? QuantityPerBaseUnit
        {
            get => this.quantityPerBaseUnit;
            set => this.Set(ref this.quantityPerBaseUnit, value);
        }

        [Metadata("QUANTITY_PER_BASE_UNIT_UOM_ID")]
        public UnitOfMeasure QuantityPerBaseUnitUoM
        {
            get => this.quantityPerBaseUnitUoM;
            set => this.Set(ref this.quantityPerBaseUnitUoM, value);
        }

        /// <summary>
        /// Gets or sets the quantity calculated.
        /// </summary>
        public decimal? QuantityCalculated
        {
            get => this.quantityCalculated;
            set => this.Set(ref this.quantityCalculated, value);
        }

        /// <summary>
        /// Gets or sets a value indicating whether quantity is manual.
        /// </summary>
        public bool? QuantityIsManual
        {
            get => this.quantityIsManual;
            set => this.Set(ref this.quantityIsManual, value);
        }

        /// <summary>
        /// Gets or sets the quantity unit of measure.
        /// </summary>
        [Metadata("QUANTITY_UOM_ID")]
        public UnitOfMeasure QuantityUoM
        {
            get => this.quantityUoM;
            set => this.Set(ref this.quantityUoM, value);
        }

        /// <summary>
        /// Gets or sets the referenced calculation version.
        /// </summary>
        [Metadata("REFERENCED_CALCULATION_VERSION", AllowCycle = true, CyclePath = "ITEM")]
        public CalculationVersionModel ReferencedCalculationVersion
        {
            get => this.referencedCalculationVersion;
            set => this.Set(ref this.referencedCalculationVersion, value);
        }

        /// <summary>
        /// Gets or sets the target cost.
        /// </summary>
        [Metadata("TARGET_COST")]
        public decimal? TargetCost
        {
            get => this.targetCost;
            set => this.Set(ref this.targetCost, value);
        }

        /// <summary>
        /// Gets or sets the target cost calculated.
        /// </summary>
        public decimal? TargetCostCalculated
        {
            get => this.targetCostCalculated;
            set => this.Set(ref this.targetCostCalculated, value);
        }

        /// <summary>
        /// Gets or sets the target cost currency.
        /// </summary>
        [Metadata("TARGET_COST_CURRENCY_ID")]
        public Currency TargetCostCurrency
        {
            get => this.targetCostCurrency;
            set => this.Set(ref this.targetCostCurrency, value);
        }

        /// <summary>
        /// Gets or sets a value indicating whether target cost is manual.
        /// </summary>
        public bool? TargetCostIsManual
        {
            get => this.targetCostIsManual;
            set => this.Set(ref this.targetCostIsManual, value);
        }

        /// <summary>
        /// Gets the total cost. Total cost is a sum of fixed and variable portion.
        /// </summary>
        [Metadata("TOTAL_COST")]
        public decimal? TotalCost => this.TotalCostVariablePortion.GetValueOrDefault() + this.TotalCostFixedPortion.GetValueOrDefault();

        /// <summary>
        /// Gets or sets the total cost fixed portion.
        /// </summary>
        [Metadata("TOTAL_COST_FIXED_PORTION")]
        public decimal? TotalCostFixedPortion
        {
            get => this.totalCostFixedPortion;
            set
            {
                this.Set(ref this.totalCostFixedPortion, value);
                // The per-unit fixed portion is stored separately and is not derived from this
                // value, but its change is still announced here, along with the derived TotalCost
                // and TotalCostPerUnit.
                this.OnChanged("TotalCost");
                this.OnChanged("TotalCostPerUnitFixedPortion");
                this.OnChanged("TotalCostPerUnit");
            }
        }

        [Metadata("TOTAL_COST_VARIABLE_PORTION")]
        public decimal? TotalCostVariablePortion
        {
            get => this.totalCostVariablePortion;
            set
            {
                this.Set(ref this.totalCostVariablePortion, value);
                // The per-unit variable portion and TotalCostPerUnit are announced here as well,
                // though the per-unit variable portion is not recomputed from this value.
                this.OnChanged("TotalCost");
                this.OnChanged("TotalCostPerUnitVariablePortion");
                this.OnChanged("TotalCostPerUnit");
            }
        }

        /// <summary>
        /// Gets or sets the total cost per unit fixed portion.
        /// </summary>
        [Metadata("TOTAL_COST_PER_UNIT_FIXED_PORTION")]
        public decimal? TotalCostPerUnitFixedPortion
        {
            get => this.totalCostPerUnitFixedPortion;
            set => this.Set(ref this.totalCostPerUnitFixedPortion, value);
        }

        /// <summary>
        /// Gets or sets the total cost per unit variable portion.
        /// </summary>
        [Metadata("TOTAL_COST_PER_UNIT_VARIABLE_PORTION")]
        public decimal? TotalCostPerUnitVariablePortion
        {
            get => this.totalCostPerUnitVariablePortion;
            set => this.Set(ref this.totalCostPerUnitVariablePortion, value);
        }

        /// <summary>
        /// Gets the total cost per unit.
        /// </summary>
        [Metadata("TOTAL_COST_PER_UNIT")]
        public decimal? TotalCostPerUnit => this.TotalCostPerUnitVariablePortion.GetValueOrDefault() + this.TotalCostPerUnitFixedPortion.GetValueOrDefault();

        /// <summary>
        /// Gets or sets the total quantity.
        /// </summary>
        [Metadata("TOTAL_QUANTITY")]
        public decimal? TotalQuantity
        {
            get => this.totalQuantity;
            set => this.Set(ref this.totalQuantity, value);
        }

        /// <summary>
        /// Gets or sets the total quantity of variants.
        /// </summary>
        [Metadata("TOTAL_QUANTITY_OF_VARIANTS")]
        public decimal? TotalQuantityOfVariants
        {
            get => this.totalQuantityOfVariants;
            set => this.Set(ref this.totalQuantityOfVariants, value);
        }

        /// <summary>
        /// Gets or sets the total quantity calculated.
        /// </summary>
        public decimal? TotalQuantityCalculated
        {
            get => this.totalQuantityCalculated;
            set
            {
                this.Set(ref this.totalQuantityCalculated, value);
                // Raises a change for TotalQuantity even though that property does not read this
                // value. The second and third calculated quantities below do the same.
                this.OnChanged("TotalQuantity");
            }
        }

        public decimal? TotalQuantity2Calculated
        {
            get => this.totalQuantity2Calculated;
            set
            {
                this.Set(ref this.totalQuantity2Calculated, value);
                this.OnChanged("TotalQuantity");
            }
        }

        public decimal? TotalQuantity3Calculated
        {
            get => this.totalQuantity3Calculated;
            set
            {
                this.Set(ref this.totalQuantity3Calculated, value);
                this.OnChanged("TotalQuantity");
            }
        }

        /// <summary>
        /// Gets or sets the total quantity unit of measure.
        /// </summary>
        [Metadata("TOTAL_QUANTITY_UOM_ID")]
        public UnitOfMeasure TotalQuantityUoM
        {
            get => this.totalQuantityUoM;
            set
            {
                // A null value is ignored, so this unit can never be cleared once set, and setting
                // the same instance again raises no change. Unlike the other setters, this one
                // does not go through Set.
                if (value != null && this.totalQuantityUoM != value)
                {
                    this.totalQuantityUoM = value;
                    this.OnChanged("TotalQuantityUoM");
                    // Items built from the calculation version template keep the price unit of
                    // measure equal to the total quantity unit. The backing field is written
                    // directly, so only the "PriceUnitUoM" notification below reports it.
                    if (this.ItemCategory?.Template == ItemCategoryTemplate.CalculationVersion)
                    {
                        this.priceUnitUoM = value;
                        this.OnChanged("PriceUnitUoM");
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the total quantity of variants unit of measure.
        /// </summary>
        [Metadata("TOTAL_QUANTITY_OF_VARIANTS_UOM_ID")]
        public UnitOfMeasure TotalQuantityOfVariantsUoM
        {
            get => this.totalQuantityOfVariantsUoM;
            set
            {
                // A null value is ignored and setting the same instance again raises no change, so
                // this unit can never be cleared through the setter.
                if (value != null && this.totalQuantityOfVariantsUoM != value)
                {
                    this.totalQuantityOfVariantsUoM = value;
                    this.OnChanged("TotalQuantityOfVariantsUoM");
                }
            }
        }

        /// <summary>
        /// Gets or sets the total quantity unit of measure calculated.
        /// </summary>
        public UnitOfMeasure TotalQuantityUoMCalculated
        {
            get => this.totalQuantityUoMCalculated;
            set
            {
                this.Set(ref this.totalQuantityUoMCalculated, value);
                // A change is raised for TotalQuantityUoM even though that property reads only its
                // own field. Listeners get a refresh signal; the value does not change.
                this.OnChanged("TotalQuantityUoM");
            }
        }

        /// <summary>
        /// Gets or sets the  unassigned costs for component split.
        /// </summary>
        [Metadata("UNASSIGNED_COST")]
        public ComponentSplitCalculationResult UnassignedCostsForComponentSplit
        {
            get => this.unassignedCostsForComponentSplit;
            set => this.Set(ref this.unassignedCostsForComponentSplit, value);
        }

        /// <summary>
        /// Gets or sets the valuation class.
        /// </summary>
        [Metadata("VALUATION_CLASS")]
        public ValuationClass ValuationClass
        {
            get => this.valuationClass;
            set => this.Set(ref this.valuationClass, value);
        }

        /// <summary>
        /// Gets or sets the vendor.
        /// </summary>
        [Metadata("VENDOR")]
        public Vendor Vendor
        {
            get => this.vendor;
            set => this.Set(ref this.vendor, value);
        }

        /// <summary>
        /// Gets or sets the work center.
        /// </summary>
        [Metadata("WORK_CENTER")]
        public WorkCenter WorkCenter
        {
            get => this.workCenter;
            set => this.Set(ref this.workCenter, value);
        }

        [Metadata("WORK_CENTER_CATEGORY")]
        public WorkCenterCategories? WorkCenterCategory
        {
            get => this.workCenterCategory;
            set => this.Set(ref this.workCenterCategory, value);
        }

        /// <summary>
        /// Gets or sets the efficiency.
        /// </summary>
        [Metadata("EFFICIENCY")]
        public decimal? Efficiency
        {
            get => this.efficiency;
            set => this.Set(ref this.efficiency, value);
        }

        /// <summary>
        /// Gets or sets the purchasing group.
        /// </summary>
        [Metadata("PURCHASING_GROUP")]
        public string PurchasingGroup
        {
            get => this.purchasingGroup;
            set => this.Set(ref this.purchasingGroup, value);
        }

        /// <summary>
        /// Gets or sets the purchasing document.
        /// </summary>
        [Metadata("PURCHASING_DOCUMENT")]
        public string PurchasingDocument
        {
            get => this.purchasingDocument;
            set => this.Set(ref this.purchasingDocument, value);
        }

        /// <summary>
        /// Gets or sets local content.
        /// </summary>
        [Metadata("LOCAL_CONTENT")]
        public decimal? LocalContent
        {
            get => this.localContent;
            set => this.Set(ref this.localContent, value);
        }

        /// <summary>
        /// Gets or sets a value indicating whether price determination is disabled.
        /// </summary>
        [Metadata("IS_DISABLING_PRICE_DETERMINATION")]
        public bool? IsDisablingPriceDetermination
        {
            get => this.isDisablingPriceDetermination;
            set => this.Set(ref this.isDisablingPriceDetermination, value);
        }

        /// <summary>
        /// Gets or sets a value indicating whether cost type split is active.
        /// </summary>
        [Metadata("IS_PRICE_SPLIT_ACTIVE")]
        public bool IsPriceSplitActive
        {
            // This switch makes Price ignore the manual flags and use the calculated portions.
            get => this.isPriceSplitActive;
            set
            {
                this.Set(ref this.isPriceSplitActive, value);
                this.OnChanged("Price");
            }
        }

        /// <summary>
        /// Gets or sets the cost split components.
        /// </summary>
        [Metadata("PRICE_SPLIT_COMPONENTS")]
        public ObservableCollectionExtension<PriceComponent> PriceComponents
        {
            get => this.priceComponents;
            set => this.Set(ref this.priceComponents, value);
        }

        /// <summary>
        /// Gets or sets a value indicating whether account determination is disabled.
        /// </summary>
        [Metadata("IS_DISABLING_ACCOUNT_DETERMINATION")]
        public bool? IsDisablingAccountDetermination
        {
            get => this.isDisablingAccountDetermination;
            set => this.Set(ref this.isDisablingAccountDetermination, value);
        }

        /// <summary>
        /// Gets or sets the determined account (by CO automatic account determination).
        /// </summary>
        [Metadata("DETERMINED_ACCOUNT_ID")]
        public string DeterminedAccountId
        {
            get => this.determinedAccountId;
            set => this.Set(ref this.determinedAccountId, value);
        }

        /// <summary>
        /// Gets the total cost 2.
        /// </summary>
        [Metadata("TOTAL_COST2")]
        public decimal? TotalCost2 => this.TotalCost2VariablePortion.GetValueOrDefault() + this.TotalCost2FixedPortion.GetValueOrDefault();

        /// <summary>
        /// Gets the total cost 2 per unit.
        /// </summary>
        [Metadata("TOTAL_COST2_PER_UNIT")]
        public decimal? TotalCost2PerUnit => this.TotalCost2PerUnitVariablePortion.GetValueOrDefault() + this.TotalCost2PerUnitFixedPortion.GetValueOrDefault();

        /// <summary>
        /// Gets or sets the total cost 2 fixed portion.
        /// </summary>
        [Metadata("TOTAL_COST2_FIXED_PORTION")]
        public decimal? TotalCost2FixedPortion
        {
            get => this.totalCost2FixedPortion;
            set
            {
                this.Set(ref this.totalCost2FixedPortion, value);
                // Same notification pattern as the first total cost: the sum, the matching
                // per-unit portion and the per-unit sum.
                this.OnChanged("TotalCost2");
                this.OnChanged("TotalCost2PerUnitFixedPortion");
                this.OnChanged("TotalCost2PerUnit");
            }
        }

        /// <summary>
        /// Gets or sets the total cost 2 variable portion.
        /// </summary>
        [Metadata("TOTAL_COST2_VARIABLE_PORTION")]
        public decimal? TotalCost2VariablePortion
        {
            get => this.totalCost2VariablePortion;
            set
            {
                this.Set(ref this.totalCost2VariablePortion, value);
                // Same notification pattern as the first total cost variable portion.
                this.OnChanged("TotalCost2");
                this.OnChanged("TotalCost2PerUnitVariablePortion");
                this.OnChanged("TotalCost2PerUnit");
            }
        }

        /// <summary>
        /// Gets or sets the total cost 2 per unit fixed portion.
        /// </summary>
        [Metadata("TOTAL_COST2_PER_UNIT_FIXED_PORTION")]
        public decimal? TotalCost2PerUnitFixedPortion
        {
            get => this.totalCost2PerUnitFixedPortion;
            set => this.Set(ref this.totalCost2PerUnitFixedPortion, value);
        }

        /// <summary>
        /// Gets or sets the total cost 2 per unit variable portion.
        /// </summary>
        [Metadata("TOTAL_COST2_PER_UNIT_VARIABLE_PORTION")]
        public decimal? TotalCost2PerUnitVariablePortion
        {
            get => this.totalCost2PerUnitVariablePortion;
            set => this.Set(ref this.totalCost2PerUnitVariablePortion, value);
        }

        /// <summary>
        /// Gets the price for total quantity 2.
        /// </summary>
        [Metadata("PRICE_FOR_TOTAL_QUANTITY2")]
        public decimal? PriceForTotalQuantity2 => this.PriceForTotalQuantity2FixedPortion.GetValueOrDefault() + this.PriceForTotalQuantity2VariablePortion.GetValueOrDefault();

        /// <summary>
        /// Gets or sets the price for total quantity 2 fixed portion.
        /// </summary>
        [Metadata("PRICE_FOR_TOTAL_QUANTITY2_FIXED_PORTION")]
        public decimal? PriceForTotalQuantity2FixedPortion
        {
            get => this.priceForTotalQuantity2FixedPortion;
            set
            {
                this.Set(ref this.priceForTotalQuantity2FixedPortion, value);
                this.OnChanged("PriceForTotalQuantity2");
            }
        }

        /// <summary>
        /// Gets or sets the price for total quantity 2 variable portion.
        /// </summary>
        [Metadata("PRICE_FOR_TOTAL_QUANTITY2_VARIABLE_PORTION")]
        public decimal? PriceForTotalQuantity2VariablePortion
        {
            get => this.priceForTotalQuantity2VariablePortion;
            set
            {
                this.Set(ref this.priceForTotalQuantity2VariablePortion, value);
                this.OnChanged("PriceForTotalQuantity2");
            }
        }

        /// <summary>
        /// Gets the total cost 3.
        /// </summary>
        [Metadata("TOTAL_COST3")]
        public decimal? TotalCost3 => this.TotalCost3VariablePortion.GetValueOrDefault() + this.TotalCost3FixedPortion.GetValueOrDefault();

        /// <summary>
        /// Gets or sets the total cost 3 fixed portion.
        /// </summary>
        [Metadata("TOTAL_COST3_FIXED_PORTION")]
        public decimal? TotalCost3FixedPortion
        {
            get => this.totalCost3FixedPortion;
            set
            {
                this.Set(ref this.totalCost3FixedPortion, value);
                // Same notification pattern as the first total cost fixed portion.
                this.OnChanged("TotalCost3");
                this.OnChanged("TotalCost3PerUnitFixedPortion");
                this.OnChanged("TotalCost3PerUnit");
            }
        }

        /// <summary>
        /// Gets or sets the total cost 3 variable portion.
        /// </summary>
        [Metadata("TOTAL_COST3_VARIABLE_PORTION")]
        public decimal? TotalCost3VariablePortion
        {
            get => this.totalCost3VariablePortion;
            set
            {
                this.Set(ref this.totalCost3VariablePortion, value);
                // Same notification pattern as the first total cost variable portion.
                this.OnChanged("TotalCost3");
                this.OnChanged("TotalCost3PerUnitVariablePortion");
                this.OnChanged("TotalCost3PerUnit");
            }
        }

        /// <summary>
        /// Gets or sets the total cost 3 per unit fixed portion.
        /// </summary>
        [Metadata("TOTAL_COST3_PER_UNIT_FIXED_PORTION")]
        public decimal? TotalCost3PerUnitFixedPortion
        {
            get => this.totalCost3PerUnitFixedPortion;
            set => this.Set(ref this.totalCost3PerUnitFixedPortion, value);
        }

        /// <summary>
        /// Gets or sets the total cost 3 per unit variable portion.
        /// </summary>
        [Metadata("TOTAL_COST3_PER_UNIT_VARIABLE_PORTION")]
        public decimal? TotalCost3PerUnitVariablePortion
        {
            get => this.totalCost3PerUnitVariablePortion;
            set => this.Set(ref this.totalCost3PerUnitVariablePortion, value);
        }

        /// <summary>
        /// Gets the total cost 3 per unit.
        /// </summary>
        [Metadata("TOTAL_COST3_PER_UNIT")]
        public decimal? TotalCost3PerUnit => this.TotalCost3PerUnitVariablePortion.GetValueOrDefault() + this.TotalCost3PerUnitFixedPortion.GetValueOrDefault();

        /// <summary>
        /// Gets the price for total quantity 3.
        /// </summary>
        [Metadata("PRICE_FOR_TOTAL_QUANTITY3")]
        public decimal? PriceForTotalQuantity3 => this.PriceForTotalQuantity3FixedPortion.GetValueOrDefault() + this.PriceForTotalQuantity3VariablePortion.GetValueOrDefault();

        /// <summary>
        /// Gets or sets the price for total quantity 3 fixed portion.
        /// </summary>
        [Metadata("PRICE_FOR_TOTAL_QUANTITY3_FIXED_PORTION")]
        public decimal? PriceForTotalQuantity3FixedPortion
        {
            get => this.priceForTotalQuantity3FixedPortion;
            set
            {
                this.Set(ref this.priceForTotalQuantity3FixedPortion, value);
                this.OnChanged("PriceForTotalQuantity3");
            }
        }

        /// <summary>
        /// Gets or sets the price for total quantity 3 variable portion.
        /// </summary>
        [Metadata("PRICE_FOR_TOTAL_QUANTITY3_VARIABLE_PORTION")]
        public decimal? PriceForTotalQuantity3VariablePortion
        {
            get => this.priceForTotalQuantity3VariablePortion;
            set
            {
                this.Set(ref this.priceForTotalQuantity3VariablePortion, value);
                this.OnChanged("PriceForTotalQuantity3");
            }
        }

        /// <summary>
        /// Gets the bom compare key.
        /// </summary>
        [Metadata("BOM_COMPARE_KEY")]
        public string BomCompareKey { get; private set; }

        /// <summary>
        /// Gets a value indicating whether this is assembly.
        /// </summary>
        public abstract bool IsAssembly { get; }

        /// <inheritdoc />
        protected ItemBaseModel()
            : this(UndefinedId)
        {
        }

        /// <inheritdoc />
        protected ItemBaseModel(long id)
            : base(id)
        {
        }

        /// <summary>
        /// Gets the calculation version model.
        /// </summary>
        /// <returns>The <see cref="CalculationVersionBaseModel"/>.</returns>
        public abstract CalculationVersionBaseModel GetCalculationVersionModel();

        /// <inheritdoc/>
        protected virtual object CreateBaseModelClone()
        {
            // The shallow clone still shares the result dictionaries, result objects and price
            // components with this item. Each one is replaced below with fresh containers holding
            // cloned entries, so editing results on the copy leaves the original unchanged.
            var clone = (ItemBaseModel)this.CreateClone();
            // A new dictionary is assigned before the loop; adding to the shared one would also
            // add to the source item.
            clone.ComponentSplitCalculationResults = new ObservableDictionary<int, ComponentSplitCalculationResult>();
            foreach (var calculationResult in this.ComponentSplitCalculationResults)
            {
                var calculationResultClone = calculationResult.Value.Clone() as ComponentSplitCalculationResult;
                clone.ComponentSplitCalculationResults.Add(calculationResult.Key, calculationResultClone);
            }

            // This assumes UnassignedCostsForComponentSplit is not null. It starts non-null, but
            // its setter accepts null.
            clone.UnassignedCostsForComponentSplit = (ComponentSplitCalculationResult)this.UnassignedCostsForComponentSplit.Clone();
            // Enumerating CostingSheetCalculationResults runs its getter, which clears the
            // source's results when no costing sheet is found. In that case the clone ends up with
            // an empty dictionary.
            clone.CostingSheetCalculationResults = new ObservableDictionary<string, CalculationResult>();
            foreach (var calculationResult in this.CostingSheetCalculationResults)
            {
                var calculationResultClone = calculationResult.Value.Clone() as CalculationResult;
                clone.CostingSheetCalculationResults.Add(calculationResult.Key, calculationResultClone);
            }

            // A null component list stays null on the clone instead of becoming an empty list.
            // When the clone keeps the shallow copy, it is the same null reference.
            if (this.PriceComponents != null)
            {
                clone.PriceComponents = new ObservableCollectionExtension<PriceComponent>();
                foreach (var priceComponent in this.PriceComponents)
                {
                    clone.PriceComponents.Add(priceComponent.Clone() as PriceComponent);
                }
            }

            return clone;
        }

        public void ResetDescription()
        {
            // The field is written directly, so no change notification is raised for Description.
            this.description = null;
        }

        /// <summary>
        /// Each portion setter raises its own "OtherCost" change, so listeners may see the derived
        /// value once after the first portion has been set and again after the second.
        /// </summary>
        public void UpdateOtherCost(decimal? otherCostFixedPortion, decimal? otherCostVariablePortion)
        {
            this.OtherCostFixedPortion = otherCostFixedPortion;
            this.OtherCostVariablePortion = otherCostVariablePortion;
        }

        /// <summary>
        /// Each assignment raises its own derived-total change. In between, a listener can see a
        /// total that mixes new and old portions.
        /// </summary>
        public void UpdatePriceForTotalQuantity(decimal? fixedPortion, decimal? variablePortion, decimal? fixedPortion2, decimal? variablePortion2, decimal? fixedPortion3, decimal? variablePortion3)
        {
            this.PriceForTotalQuantityFixedPortion = fixedPortion;
            this.PriceForTotalQuantityVariablePortion = variablePortion;
            this.PriceForTotalQuantity2FixedPortion = fixedPortion2;
            this.PriceForTotalQuantity2VariablePortion = variablePortion2;
            this.PriceForTotalQuantity3FixedPortion = fixedPortion3;
            this.PriceForTotalQuantity3VariablePortion = variablePortion3;
        }

        /// <summary>
        /// The portions are assigned one after another and each raises its own notifications, so
        /// between the two setters of a pair TotalCost mixes a new value with an old one.
        /// </summary>
        public void UpdateTotalCost(decimal? totalCostFixedPortion, decimal? totalCostVariablePortion, decimal? totalCost2FixedPortion, decimal? totalCost2VariablePortion, decimal? totalCost3FixedPortion, decimal? totalCost3VariablePortion)
        {
            this.TotalCostFixedPortion = totalCostFixedPortion;
            this.TotalCostVariablePortion = totalCostVariablePortion;
            this.TotalCost2FixedPortion = totalCost2FixedPortion;
            this.TotalCost2VariablePortion = totalCost2VariablePortion;
            this.TotalCost3FixedPortion = totalCost3FixedPortion;
            this.TotalCost3VariablePortion = totalCost3VariablePortion;
        }
    }
}
