using Sap.Plc.Common.Contracts;
using Sap.Plc.Common.Contracts.Interfaces;
using Sap.Plc.Common.Resources;
using Sap.Plc.DataModel.Enums;
using Sap.Plc.DataModel.Metadata;
using Sap.Plc.DataModel.Services;
using Sap.Plc.DataModel.Transactional;
using Sap.Plc.Utilities.Extensions;
using System;
using System.Linq;
using System.Runtime.CompilerServices;

namespace Sap.Plc.DataModel.Master
{
	/// <summary>
	/// Class that represents a material price back-end object.
	/// </summary>
	[Metadata("Material_Price")]
	public class MaterialPrice : MasterModelBase<Tuple<PriceSource, Material, Plant, Vendor, Customer, ProjectModel, DateTime>>, IPrice
	{
		#region member

		private string priceId;

		private PriceSource priceSource;

		private Material material;

		private Plant plant;

		private Vendor vendor;

		private Customer customer;

		private string purchasingGroup;

		private string purchasingDocument;

		private decimal? localContent;

		private ProjectModel project;

		private DateTime validFromAssignment;

		private DateTime? validToAssignment;

		private decimal priceFixedPortion;

		private decimal priceVariablePortion;

		private Currency priceTransactionCurrency;

		private decimal priceUnit;

		private UnitOfMeasure priceUnitUoM;

		private bool isPriceSplitActive;

		private ObservableCollectionExtension<PriceComponent> priceComponents;

		private ControllingArea controllingArea;

		private bool preferredVendor;

		#endregion member

		#region property

		/// <summary>
		/// The key tuple is rebuilt from the current property values on every read, so changing any
		/// of the seven parts changes the key; the setter assigns the parts in tuple order through
		/// the public setters, which raise their own change notifications.
		/// </summary>
		public override Tuple<PriceSource, Material, Plant, Vendor, Customer, ProjectModel, DateTime> Key
		{
			get => new Tuple<PriceSource, Material, Plant, Vendor, Customer, ProjectModel, DateTime>(PriceSource, Material, Plant, Vendor, Customer, Project, ValidFromAssignment);

			protected set
			{
				PriceSource = value.Item1;
				Material = value.Item2;
				Plant = value.Item3;
				Vendor = value.Item4;
				Customer = value.Item5;
				Project = value.Item6;
				ValidFromAssignment = value.Item7;
			}
		}

		///<summary>
		/// PriceId, using business configuration for input validation
		///</summary>
		[Metadata("PRICE_ID", FilterAlias = "priceId")]
		public string PriceId
		{
			get => this.priceId;

			set => Set(ref this.priceId, value);
		}

		///<summary>
		/// PriceSource, using business configuration for input validation
		///</summary>
		[Metadata("PRICE_SOURCE", FilterAlias = "priceSourceId")]
		public PriceSource PriceSource
		{
			get => this.priceSource;

			set => Set(ref this.priceSource, value);
		}

		///<summary>
		/// Material, using business configuration for input validation
		///</summary>
		[Metadata("MATERIAL")]
		public Material Material
		{
			get => this.material;

			set => Set(ref this.material, value);
		}

		///<summary>
		/// Plant, using business configuration for input validation
		///</summary>
		[Metadata("PLANT")]
		public Plant Plant
		{
			get => this.plant;

			set
			{
				Set(ref this.plant, value);

				// Only fills an empty controlling area from the plant's company code; a
				// controlling area already set, for example from price components, is never
				// overwritten by a later plant change.
				if ((value?.CompanyCode?.ControllingArea != null) && (this.ControllingArea == null))
				{
					this.ControllingArea = value.CompanyCode?.ControllingArea;
				}
			}
		}

		///<summary>
		/// Vendor, using business configuration for input validation
		///</summary>
		[Metadata("VENDOR")]
		public Vendor Vendor
		{
			get => this.vendor;

			set => Set(ref this.vendor, value);
		}

		///<summary>
		/// PurchasingGroup, using business configuration for input validation
		///</summary>
		[Metadata("PURCHASING_GROUP", FilterAlias = "purchasingGroup")]
		public string PurchasingGroup
		{
			get => this.purchasingGroup;

			set => Set(ref this.purchasingGroup, value);
		}

		///<summary>
		/// PurchasingDocument, using business configuration for input validation
		///</summary>
		[Metadata("PURCHASING_DOCUMENT", FilterAlias = "purchasingDocument")]
		public string PurchasingDocument
		{
			get => this.purchasingDocument;

			set => Set(ref this.purchasingDocument, value);
		}

		///<summary>
		/// LocalContent, using business configuration for input validation
		///</summary>
		[Metadata("LOCAL_CONTENT", FilterAlias = "localContent")]
		public decimal? LocalContent
		{
			get => this.localContent;

			set => Set(ref this.localContent, value);
		}

		///<summary>
		/// Project, using business configuration for input validation
		///</summary>
		[Metadata("PROJECT")]
		public ProjectModel Project
		{
			get => this.project;

			set => Set(ref this.project, value);
		}

		///<summary>
		/// Customer, using business configuration for input validation
		///</summary>
		[Metadata("CUSTOMER")]
		public Customer Customer
		{
			get => this.customer;

			set => Set(ref this.customer, value);
		}

		///<summary>
		/// ValidFromAssignment, using business configuration for input validation
		///</summary>
		[Metadata("VALID_FROM", FilterAlias = "validFromDate")]
		public DateTime ValidFromAssignment
		{
			get => this.validFromAssignment;

			set => Set(ref this.validFromAssignment, value);
		}

		///<summary>
		/// ValidToAssignment, using business configuration for input validation
		///</summary>
		[Metadata("VALID_TO", FilterAlias = "validToDate")]
		public DateTime? ValidToAssignment
		{
			get => this.validToAssignment;

			set => Set(ref this.validToAssignment, value);
		}

		///<summary>
		/// PriceFixedPortion, using business configuration for input validation.
		///</summary>
		public decimal PriceFixedPortion
		{
			get => this.priceFixedPortion;

			set
			{
				Set(ref this.priceFixedPortion, value);
				OnChanged(nameof(this.PriceFixedPortionDisplay));
			}
		}

		///<summary>
		/// PriceVariablePortion, using business configuration for input validation.
		///</summary>
		public decimal PriceVariablePortion
		{
			get => this.priceVariablePortion;

			set
			{
				Set(ref this.priceVariablePortion, value);
				OnChanged(nameof(this.PriceVariablePortionDisplay));
			}
		}

		///<summary>
		/// Either PriceFixedPortion, if PriceSplit is inactive or sum of PriceComponents, if active
		///</summary>
		[Metadata("PRICE_FIXED_PORTION", FilterAlias = "priceFixedPortion")]
		public decimal PriceFixedPortionDisplay
		{
			// With the split active the shown value is the sum over all components; an empty
			// component list gives zero, not the stored fixed portion.
			get => this.IsPriceSplitActive ? this.PriceComponents.Sum(p => p.PriceFixed) : this.priceFixedPortion;

			set
			{
				// Writes are ignored while the split is active, because the displayed value is
				// derived from the components and has no single field to store into.
				if (!this.IsPriceSplitActive)
				{
					this.PriceFixedPortion = value;
				}
			}
		}

		///<summary>
		/// Either PriceVariablePortion, if PriceSplit is inactive or sum of PriceComponents, if active
		///</summary>
		[Metadata("PRICE_VARIABLE_PORTION", FilterAlias = "priceVariablePortion")]
		public decimal PriceVariablePortionDisplay
		{
			// Same rule as the fixed portion: a sum of component variable prices when split,
			// otherwise the stored field.
			get => this.IsPriceSplitActive ? this.PriceComponents.Sum(p => p.PriceVariable) : this.priceVariablePortion;

			set
			{
				if (!this.IsPriceSplitActive)
				{
					this.PriceVariablePortion = value;
				}
			}
		}

		///<summary>
		/// TransactionCurrency, using business configuration for input validation.
		///</summary>
		[Metadata("TRANSACTION_CURRENCY_ID", FilterAlias = "transactionCurrencyId")]
		public Currency PriceTransactionCurrency
		{
			get => this.priceTransactionCurrency;

			set => Set(ref this.priceTransactionCurrency, value);
		}

		///<summary>
		///Decimal number, which represents PriceUnit, using business configuration for input validation.
		///</summary>
		[Metadata("PRICE_UNIT", FilterAlias = "priceUnit")]
		public decimal PriceUnit
		{
			get => this.priceUnit;

			set
			{
				// Zero and negative values are dropped silently and the previous unit is kept, so
				// the price per unit never divides by zero.
				if (value > decimal.Zero)
				{
					Set(ref this.priceUnit, value);
				}
			}
		}

		///<summary>
		/// UoM, which is used in combination with the price unit, using business configuration for input validation.
		///</summary>
		[Metadata("PRICE_UNIT_UOM_ID", FilterAlias = "priceUnitUomId")]
		public UnitOfMeasure PriceUnitUoM
		{
			get => this.priceUnitUoM;

			set => Set(ref this.priceUnitUoM, value);
		}

		/// <summary>
		/// Flag which indicates if the price split is active
		/// </summary>
		[Metadata("IS_PRICE_SPLIT_ACTIVE", FilterAlias = "isPriceSplitActive")]
		public bool IsPriceSplitActive
		{
			get => this.isPriceSplitActive;

			set
			{
				// Toggling the split changes where both display values come from, so both are
				// announced as changed.
				Set(ref this.isPriceSplitActive, value);
				OnChanged(nameof(this.PriceFixedPortionDisplay));
				OnChanged(nameof(this.PriceVariablePortionDisplay));
			}
		}

		/// <summary>
		///  Fixed and variable portion price split by corporate account
		/// </summary>
		[Metadata("PRICE_SPLIT_COMPONENTS", FilterAlias = "priceComponents")]
		public ObservableCollectionExtension<PriceComponent> PriceComponents
		{
			get => this.priceComponents;

			set
			{
				Set(ref this.priceComponents, value);

				// A wildcard plant has no company code to supply a controlling area, so it is
				// taken from the first component; an assigned null collection would throw on
				// Count.
				if ((this.ControllingArea == null) && (this.Plant?.ObjectType == ObjectType.Wildcard) && (this.PriceComponents.Count > 0))
				{
					this.ControllingArea = this.PriceComponents.First().ControllingArea;
				}
			}
		}

		/// <summary>
		///  Controlling area to which the prices are assigned.
		/// </summary>
		public ControllingArea ControllingArea
		{
			get => this.controllingArea;

			set => Set(ref this.controllingArea, value);
		}

		/// <summary>
		/// Flag which indicates whether the vendor is a preferred vendor or not.
		/// </summary>
		[Metadata("PREFERRED_VENDOR", FilterAlias = "isPreferredVendor")]
		public bool PreferredVendor
		{
			get => this.preferredVendor;

			set => Set(ref this.preferredVendor, value);
		}

		public int DeterminationOrder { get; set; }

		#endregion property

		#region method

		/// <summary>
		/// Display price columns are read-only while the split is active, the split flag is
		/// read-only for a wildcard controlling area, and the preferred vendor flag is read-only
		/// for a missing or wildcard vendor or a missing material or price source. Column ids are
		/// compared as "BUSINESSOBJECT.ANNOTATION" in upper case.
		/// </summary>
		public override bool CheckAttributeIsReadOnly(string columnId)
		{
			if ((columnId == (this.GetBusinessObjectName() + "." + MetadataAttributeParser.GetAnnotationForProperty(this.GetType(), nameof(this.PriceFixedPortionDisplay))).ToUpper()) ||
				(columnId == (this.GetBusinessObjectName() + "." + MetadataAttributeParser.GetAnnotationForProperty(this.GetType(), nameof(this.PriceVariablePortionDisplay))).ToUpper()))
			{
				return this.IsPriceSplitActive;
			}

			if (columnId == (this.GetBusinessObjectName() + "." + MetadataAttributeParser.GetAnnotationForProperty(this.GetType(), nameof(this.IsPriceSplitActive))).ToUpper())
			{
				return this.ControllingArea?.ObjectType == ObjectType.Wildcard;
			}

			return ((columnId == (this.GetBusinessObjectName() + "." + MetadataAttributeParser.GetAnnotationForProperty(this.GetType(), nameof(this.PreferredVendor))).ToUpper())
					&& ((this.Vendor == null) || (this.Vendor.Id == "*") || (this.Material == null) || (this.PriceSource == null)));
		}

		#endregion method

		#region constructors
		public MaterialPrice()
		{
			// New records default every optional key part to the wildcard "*" so the key never
			// holds a null plant, vendor, customer or project.
			this.Plant = this.Plant ?? new Plant { Id = "*", ObjectType = ObjectType.Wildcard };
			this.Vendor = this.Vendor ?? new Vendor { Id = "*", ObjectType = ObjectType.Wildcard };
			this.Customer = this.Customer ?? new Customer { Id = "*", ObjectType = ObjectType.Wildcard };
			this.Project = this.Project ?? new ProjectModel { ProjectId = "*", ProjectName = Resource.XFLD_AutoComplete_Wildcard };
			// Validity starts at today's date in UTC, with the time part cut off.
			this.ValidFromAssignment = DateTime.Now.ToUniversalTime().Date;

			this.LocalContent = this.LocalContent.GetValueOrDefault();
			this.PriceComponents = new ObservableCollectionExtension<PriceComponent>();
		}

		/// <summary>
		/// Key parts come only from the given tuple; no wildcard defaults or local content default
		/// are applied here.
		/// </summary>
		public MaterialPrice(Tuple<PriceSource, Material, Plant, Vendor, Customer, ProjectModel, DateTime> key)
			: base(key)
		{
			this.PriceComponents = new ObservableCollectionExtension<PriceComponent>();
		}
		#endregion constructors

		public override string GetSurrogateKey()
		{
			// Only PriceId + ValidFrom define a unique instance of this object.
			return Tuple.Create(this.PriceId, this.ValidFrom).ToString();
		}

		/// <summary>
		/// Price ids compare case-insensitively; a null ValidFrom on either side counts as
		/// DateTime.MinValue, so two null dates match each other but not any real date.
		/// </summary>
		public bool HasSameSurrogateKey((string PriceId, DateTime? ValidFrom) surrogateKey)
		{
			if (string.Compare(this.PriceId, surrogateKey.PriceId, true) != 0)
			{
				return false;
			}

			var validFrom = this.ValidFrom.ToUniversalTimeNullable() ?? DateTime.MinValue;
			return DateTime.Compare(validFrom, surrogateKey.ValidFrom.ToUniversalTimeNullable() ?? DateTime.MinValue) == 0;
		}

		/// <summary>
		/// Null key parts print as empty ids; the date uses the current culture's short date
		/// format.
		/// </summary>
		public override string GetKeyDescription() =>
			Resource.XFLD_SidePanel_DisplayName_PriceSource + " " + (this.PriceSource != null ? this.PriceSource.Id : string.Empty) + ", "
			+ Resource.XFLD_SidePanel_DisplayName_MaterialId + " " + (this.Material != null ? this.Material.Id : string.Empty) + ", "
			+ Resource.XFLD_SidePanel_DisplayName_Plant + " " + (this.Plant != null ? this.Plant.Id : string.Empty) + ", "
			+ Resource.XFLD_SidePanel_DisplayName_Vendor + " " + (this.Vendor != null ? this.Vendor.Id : string.Empty) + ", "
			+ Resource.XFLD_SidePanel_DisplayName_Customer + " " + (this.Customer != null ? this.Customer.Id : string.Empty) + ", "
			+ Resource.XFLD_SidePanel_DisplayName_Project + " " + (this.Project != null ? this.Project.ProjectId : string.Empty) + ", "
			+ Resource.XFLD_SidePanel_DisplayName_ValidFrom + " " + this.ValidFromAssignment.ToShortDateString();
	}
}
