/*
 * Models one activity price master record: a seven-part key of price source, controlling area,
 * cost center, activity type, customer, project and valid-from date, plus fixed and variable price
 * portions, currency, price unit and an optional split into price components. Setting the
 * controlling area resets any cost center, activity type or project that belongs to another area
 * to a wildcard. Setting one of those three pulls the controlling area along with it. While the
 * split is active, the display portions return component sums and CheckAttributeIsReadOnly locks
 * their columns.
 */
using System;
using System.Linq;
using Sap.Plc.Common.Contracts;
using Sap.Plc.Common.Contracts.Interfaces;
using Sap.Plc.Common.Resources;
using Sap.Plc.DataModel.Enums;
using Sap.Plc.DataModel.Metadata;
using Sap.Plc.DataModel.Services;
using Sap.Plc.DataModel.Transactional;
using Sap.Plc.Utilities.Extensions;

namespace Sap.Plc.DataModel.Master
{
    /// <summary>
    /// Object class for activity price.
    /// </summary>
    [Metadata("Activity_Price")]
    public class ActivityPrice : MasterModelBase<Tuple<PriceSource, ControllingArea, CostCenter, ActivityType, Customer, ProjectModel, DateTime>>, IPrice
    {
        private string priceId;
        private PriceSource priceSource;
        private ControllingArea controllingArea;
        private CostCenter costCenter;
        private ActivityType activityType;
        private Customer customer;
        private DateTime validFromAssignment;
        private DateTime? validToAssignment;
        /// <summary>
        /// Raw portions entered directly; they stay unchanged while the price split is active, when
        /// the display properties report component sums instead.
        /// </summary>
        private decimal priceFixedPortion;
        private decimal priceVariablePortion;
        private Currency priceTransactionCurrency;
        /// <summary>
        /// Holds only positive values because the PriceUnit setter drops zero and negatives, so
        /// this stays 0 until a positive unit is set.
        /// </summary>
        private decimal priceUnit;
        private UnitOfMeasure priceUnitUoM;
        private ProjectModel project;
        private bool isPriceSplitActive;
        /// <summary>
        /// Components summed by the display portions when the split is active; both constructors
        /// create it empty.
        /// </summary>
        private ObservableCollectionExtension<PriceComponent> priceComponents;

         /// <summary>
        /// Overridden method to get the value of key property 
        /// </summary>
        public override Tuple<PriceSource, ControllingArea, CostCenter, ActivityType, Customer, ProjectModel, DateTime> Key
        {
            get
            {
                // The key is rebuilt from the current property values on every read, so changing
                // any of the seven parts changes the key.
                return Tuple.Create(PriceSource,
                    ControllingArea,
                    CostCenter,
                    ActivityType,
                    Customer,
                    Project,
                    ValidFromAssignment);
            }

            protected set
            {
                // Parts are assigned through the property setters in this order, so the
                // controlling area cascade runs. If the parts name different controlling areas, a
                // later cost center, activity type or project moves ControllingArea and can reset
                // an earlier part to the wildcard, and the stored key then differs from the one
                // given.
                PriceSource = value.Item1;
                ControllingArea = value.Item2;
                CostCenter = value.Item3;
                ActivityType = value.Item4;
                Customer = value.Item5;
                Project = value.Item6;
                ValidFromAssignment = value.Item7;
            }
        }

        /// <summary>
        /// Gets or sets the ActivityPriceId.
        /// </summary>
        [Metadata("PRICE_ID", FilterAlias = "priceId")]
        public string PriceId
        {
            get
            {
                return priceId;
            }

            set
            {
                Set(ref priceId, value, nameof(PriceId));
            }
        }

        /// <summary>
        /// Gets or sets the price source.
        /// </summary>
        [Metadata("PRICE_SOURCE")]
        public PriceSource PriceSource
        {
            get
            {
                return priceSource;
            }

            set
            {
                Set(ref priceSource, value, nameof(PriceSource));
            }
        }

        /// <summary>
        /// Gets or sets the ControllingArea.
        /// </summary>
        [Metadata("CONTROLLING_AREA")]
        public ControllingArea ControllingArea
        {
            get
            {
                return controllingArea;
            }

            set
            {
                // The new area is stored first so the checks below compare against it; a null area
                // resets all three dependants.
                Set(ref controllingArea, value, nameof(ControllingArea));

                // The cost center is reset to the wildcard when its own controlling area is
                // missing or has another Id. Example: setting area 1000 while the cost center
                // belongs to area 2000 gives a wildcard cost center. A null cost center is left
                // alone unless the area itself is null.
                if (value == null || (CostCenter != null && (CostCenter.ControllingArea == null || (CostCenter.ControllingArea != null && CostCenter.ControllingArea.Id != value.Id))))
                {
                    CostCenter = new CostCenter { Id = "*", ObjectType = ObjectType.Wildcard };
                    RaisePropertyValueReset(nameof(CostCenter), nameof(ControllingArea));
                }

                // Same rule for the activity type.
                if (value == null || (ActivityType != null && (ActivityType.ControllingArea == null || (ActivityType.ControllingArea != null && ActivityType.ControllingArea.Id != value.Id))))
                {
                    ActivityType = new ActivityType { Id = "*", ObjectType = ObjectType.Wildcard };
                    RaisePropertyValueReset(nameof(ActivityType), nameof(ControllingArea));
                }

                // Same rule for the project, whose wildcard is a ProjectModel with ProjectId "*"
                // and the localized wildcard name rather than an ObjectType.
                if (value == null || (Project != null && (Project.ControllingArea == null || (Project.ControllingArea != null && Project.ControllingArea.Id != value.Id))))
                {
                    Project = new ProjectModel { ProjectId = "*", ProjectName = Resource.XFLD_AutoComplete_Wildcard };
                    RaisePropertyValueReset(nameof(Project), nameof(ControllingArea));
                }
            }
        }

        /// <summary>
        /// Gets or sets the CostCenter.
        /// </summary>
        [Metadata("COST_CENTER")]
        public CostCenter CostCenter
        {
            get
            {
                return costCenter;
            }

            set
            {
                Set(ref costCenter, value, nameof(CostCenter));
                // After storing the cost center, its controlling area, if any, becomes the price's
                // area. Example: area 1000 is set and a cost center of area 2000 arrives;
                // ControllingArea becomes 2000, whose setter keeps this cost center (same Id) but
                // resets an activity type or project of area 1000 to wildcards.
                if (value?.ControllingArea != null)
                {
                    // The Id comparison bounds the mutual calls between this setter and the
                    // ControllingArea setter: once the areas match, ControllingArea is not set
                    // again.
                    if (ControllingArea == null || value.ControllingArea.Id != ControllingArea.Id)
                    {
                        ControllingArea = value.ControllingArea;
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the activity type.
        /// </summary>
        [Metadata("ACTIVITY_TYPE")]
        public ActivityType ActivityType
        {
            get
            {
                return activityType;
            }

            set
            {
                Set(ref activityType, value, nameof(ActivityType));
                // Same pull of the controlling area as in the CostCenter setter.
                if (value?.ControllingArea != null)
                {
                    if (ControllingArea == null || value.ControllingArea.Id != ControllingArea.Id)
                    {
                        ControllingArea = value.ControllingArea;
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the customer.
        /// </summary>
        [Metadata("CUSTOMER")]
        public Customer Customer
        {
            get
            {
                return customer;
            }

            set
            {
                Set(ref customer, value, nameof(Customer));
            }
        }

        /// <summary>
        /// Gets or sets the project.
        /// </summary>
        [Metadata("PROJECT")]
        public ProjectModel Project
        {
            get
            {
                return project;
            }

            set
            {
                Set(ref project, value, nameof(Project));
                // Same pull of the controlling area as in the CostCenter setter; a wildcard
                // project created without a controlling area does not move it.
                if (value?.ControllingArea != null)
                {
                    if (ControllingArea == null || value.ControllingArea.Id != ControllingArea.Id)
                    {
                        ControllingArea = value.ControllingArea;
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the ValidFrom of assignment.
        /// </summary>
        [Metadata("VALID_FROM", FilterAlias = "validFromDate")]
        public DateTime ValidFromAssignment
        {
            get
            {
                return validFromAssignment;
            }

            set
            {
                Set(ref validFromAssignment, value, nameof(ValidFromAssignment));
            }
        }

        /// <summary>
        /// Gets or sets the ValidTo of assignment.
        /// </summary>
        [Metadata("VALID_TO", FilterAlias = "validToDate")]
        public DateTime? ValidToAssignment
        {
            get
            {
                return validToAssignment;
            }

            set
            {
                Set(ref validToAssignment, value, nameof(ValidToAssignment));
            }
        }

        /// <summary>
        /// Gets or sets the PriceFixedPortion.
        /// </summary>
        public decimal PriceFixedPortion
        {
            get
            {
                return priceFixedPortion;
            }

            set
            {
                Set(ref priceFixedPortion, value, nameof(PriceFixedPortion));
                // PriceFixedPortionDisplay reads this field when no split is active, so it is
                // reported as changed as well.
                OnChanged(nameof(PriceFixedPortionDisplay));
            }
        }

        /// <summary>
        /// Gets or sets the PriceVariablePortion.
        /// </summary>
        public decimal PriceVariablePortion
        {
            get
            {
                return priceVariablePortion;
            }

            set
            {
                Set(ref priceVariablePortion, value, nameof(PriceVariablePortion));
                // PriceVariablePortionDisplay reads this field when no split is active, so it is
                // reported as changed as well.
                OnChanged(nameof(PriceVariablePortionDisplay));
            }
        }

        /// <summary>
        /// Gets or sets the PriceFixedPortion_Display.
        /// This property is just for display, value for PriceFixedPortion should be set through PriceFixedPortion property
        /// </summary>
        [Metadata("PRICE_FIXED_PORTION", FilterAlias = "priceFixedPortion")]
        public decimal PriceFixedPortionDisplay
        {
            get
            {
                // While the split is active this sums PriceFixed over the components, e.g. 2.50
                // and 1.25 give 3.75, and an empty collection gives 0. Otherwise the stored field
                // is returned.
                return IsPriceSplitActive ? PriceComponents.Sum(p => p.PriceFixed) : priceFixedPortion;
            }

            set
            {
                // Writes are ignored while the split is active, since the value then comes from
                // the components; otherwise they go through PriceFixedPortion so its Set and
                // OnChanged calls both run.
                if (!IsPriceSplitActive)
                {
                    PriceFixedPortion = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the PriceVariablePortion_Display.
        /// This property is just for display, value for PriceVariablePortion should be set through PriceVariablePortion property
        /// </summary>
        [Metadata("PRICE_VARIABLE_PORTION", FilterAlias = "priceVariablePortion")]
        public decimal PriceVariablePortionDisplay
        {
            get
            {
                // Same choice as the fixed portion, summing PriceVariable over the components.
                return IsPriceSplitActive ? PriceComponents.Sum(p => p.PriceVariable) : priceVariablePortion;
            }

            set
            {
                // Ignored under an active split; otherwise routed through PriceVariablePortion.
                if (!IsPriceSplitActive)
                {
                    PriceVariablePortion = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the PriceTransactionCurrency.
        /// </summary>
        [Metadata("TRANSACTION_CURRENCY_ID", FilterAlias = "transactionCurrencyId")]
        public Currency PriceTransactionCurrency
        {
            get
            {
                return priceTransactionCurrency;
            }

            set
            {
                Set(ref priceTransactionCurrency, value, nameof(PriceTransactionCurrency));
            }
        }

        /// <summary>
        /// Gets or sets the PriceUnit.
        /// </summary>
        [Metadata("PRICE_UNIT", FilterAlias = "priceUnit")]
        public decimal PriceUnit
        {
            get
            {
                return priceUnit;
            }

            set
            {
                // Zero and negative units are dropped without error, keeping the previous value;
                // e.g. setting 0 after 100 leaves 100.
                if (value > 0)
                {
                    Set(ref priceUnit, value, nameof(PriceUnit));
                }
            }
        }

        /// <summary>
        /// Gets or sets the PriceUnitUoM.
        /// </summary>
        [Metadata("PRICE_UNIT_UOM_ID", FilterAlias = "priceUnitUomId")]
        public UnitOfMeasure PriceUnitUoM
        {
            get
            {
                return priceUnitUoM;
            }

            set
            {
                Set(ref priceUnitUoM, value, nameof(PriceUnitUoM));
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the price split switch is turned on.
        /// </summary>
        [Metadata("IS_PRICE_SPLIT_ACTIVE", FilterAlias = "isPriceSplitActive")]
        public bool IsPriceSplitActive
        {
            get
            {
                return isPriceSplitActive;
            }

            set
            {
                Set(ref isPriceSplitActive, value, nameof(IsPriceSplitActive));
                // Toggling the split switches both display portions between the stored fields and
                // the component sums, so both are reported as changed.
                OnChanged(nameof(PriceFixedPortionDisplay));
                OnChanged(nameof(PriceVariablePortionDisplay));
            }
        }

        /// <summary>
        /// Gets or sets the PriceSplitComponent.
        /// </summary>
        [Metadata("PRICE_SPLIT_COMPONENTS", FilterAlias = "priceComponents")]
        public ObservableCollectionExtension<PriceComponent> PriceComponents
        {
            get { return priceComponents; }
            set { Set(ref priceComponents, value, nameof(PriceComponents)); }
        }

        /// <inheritdoc />
        public int DeterminationOrder { get; set; }

        public override bool CheckAttributeIsReadOnly(string columnId)
        {               
            // Each column id is compared with the business object name and the property's metadata
            // annotation, joined by a dot and upper-cased, using a case-sensitive comparison, so
            // columnId must already be upper case. The two display portion columns are read-only
            // while the split is active. Otherwise only the split switch column can be locked, and
            // only while the controlling area is the wildcard.
            if ((columnId == $"{GetBusinessObjectName()}.{MetadataAttributeParser.GetAnnotationForProperty(GetType(), "PriceFixedPortionDisplay")}".ToUpper() ||
                columnId == $"{GetBusinessObjectName()}.{MetadataAttributeParser.GetAnnotationForProperty(GetType(), "PriceVariablePortionDisplay")}".ToUpper())
                && IsPriceSplitActive)
            {
                return true;
            }

            // controlling area wildcard
            return columnId == $"{GetBusinessObjectName()}.{MetadataAttributeParser.GetAnnotationForProperty(GetType(), nameof(IsPriceSplitActive))}".ToUpper()
                   && ControllingArea?.ObjectType == ObjectType.Wildcard;
        }

         /// <summary>
        /// Default constructor
        /// </summary>
        public ActivityPrice()
            : base((ModelService)null)
        {
            // The controlling area is set first; the other parts are still null here, so its
            // setter resets nothing, and the following lines fill in the remaining wildcards.
            ControllingArea = new ControllingArea { Id = "*", ObjectType = ObjectType.Wildcard };
            CostCenter = new CostCenter { Id = "*", ObjectType = ObjectType.Wildcard };
            ActivityType = new ActivityType { Id = "*", ObjectType = ObjectType.Wildcard };
            Customer = new Customer { Id = "*", ObjectType = ObjectType.Wildcard };
            Project = new ProjectModel { ProjectId = "*", ProjectName = Resource.XFLD_AutoComplete_Wildcard };
            DateTime today = DateTime.Now;
            // Now is converted to UTC before Date is taken, so the valid-from is midnight of the
            // current UTC date. Example: 00:30 local time in a UTC+2 zone gives the previous day.
            today = today.ToUniversalTime();
            ValidFromAssignment = today.Date;
            // Created here because the display portions sum over it once the split is turned on.
            PriceComponents = new ObservableCollectionExtension<PriceComponent>();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ActivityPrice" /> class.
        /// </summary>
        /// <param name="key">The key of the ActivityPrice.</param>
        public ActivityPrice(Tuple<PriceSource, ControllingArea, CostCenter, ActivityType, Customer, ProjectModel, DateTime> key)
            : base(key)
        {
            // Only the component collection is created here; the wildcard defaults and valid-from
            // date of the parameterless constructor are not applied.
            PriceComponents = new ObservableCollectionExtension<PriceComponent>();
        }

        /// <inheritdoc />
        public override string GetSurrogateKey()
        {
            // Pairs PriceId with ValidFrom, not ValidFromAssignment, and uses the tuple's text
            // form "(PriceId, ValidFrom)"; a null part leaves its slot empty.
            return Tuple.Create(PriceId, ValidFrom).ToString();
        }

        /// <summary>
        /// Compare this instance if a surrogate key.
        /// </summary>
        /// <param name="surrogateKey">Surrogate key to compare</param>
        /// <returns>True if, this instances surrogate key matches the given.</returns>
        public bool HasSameSurrogateKey((string PriceId, DateTime? ValidFrom) surrogateKey)
        {
            // PriceId is compared ignoring case, so "p1" matches "P1" and two nulls match. Both
            // dates pass through ToUniversalTimeNullable and a null becomes DateTime.MinValue, so
            // two missing dates count as equal.
            return string.Compare(PriceId, surrogateKey.PriceId, true) == 0
                   && DateTime.Compare(ValidFrom.ToUniversalTimeNullable() ?? DateTime.MinValue, surrogateKey.ValidFrom.ToUniversalTimeNullable() ?? DateTime.MinValue) == 0;
        }

        /// <summary>
        /// Returns the key description
        /// </summary>
        /// <returns>GetKeyDescription.</returns>
        public override string GetKeyDescription()
        {
            // Each part is its localized label followed by its Id, or by nothing when the part is
            // null; the valid-from date uses the current culture's short date format.
            return $"{Resource.XFLD_SidePanel_DisplayName_PriceSource} {this.PriceSource?.Id ?? string.Empty}" + ", " +
                $"{Resource.XFLD_SidePanel_DisplayName_ControllingArea} {this.ControllingArea?.Id ?? string.Empty}" + ", " +
                $"{Resource.XFLD_SidePanel_DisplayName_CostCenter} {this.CostCenter?.Id ?? string.Empty}" + ", " +
                $"{Resource.XFLD_SidePanel_DisplayName_ActivityType} {this.ActivityType?.Id ?? string.Empty}" + ", " +
                $"{Resource.XFLD_SidePanel_DisplayName_Customer} {this.Customer?.Id ?? string.Empty}" + ", " +
                $"{Resource.XFLD_SidePanel_DisplayName_Project} {Project?.ProjectId ?? string.Empty}" + ", " +
                $"{Resource.XFLD_SidePanel_DisplayName_ValidFrom} {ValidFromAssignment.ToShortDateString()}";
        }
    }
}
