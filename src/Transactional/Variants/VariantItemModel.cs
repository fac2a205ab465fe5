/*
 * Represents one item of a variant: an inclusion flag, a change state, entered and calculated
 * quantities, a unit of measure and totals. It creates its own EntityChangeTracker in the
 * constructor. Unit and currency lookups pass through to the assigned MasterdataContainer. Its
 * column-level read-only check locks only the quantity unit column, and only while the quantity is
 * linked.
 */
using System.Collections.Generic;

using Sap.Plc.DataModel.Enums;
using Sap.Plc.DataModel.Master;
using Sap.Plc.DataModel.Metadata;
using Sap.Plc.DataModel.Services;
using Sap.Plc.DataModel.Utilities.ChangeTracking;

namespace Sap.Plc.DataModel.Transactional.Variants
{
	[Metadata("Variant_Item")]
	public class VariantItemModel : TransactionalModelBase, IChangeTrackableModelEntity
	{
		private static readonly string variantItemQuantityDBPath = "VARIANT_ITEM.QUANTITY_UOM_ID";
		/// <summary>
		/// Handed to this item's change tracker; holds the two total properties.
		/// </summary>
		private static readonly ISet<string> ReadOnlyProperties = new HashSet<string>
		{
			nameof(TotalQuantity),
			nameof(TotalCost),
		};

		internal VariantItemModel()
			: this(UndefinedId)
		{
		}

		internal VariantItemModel(long id)
			: base(id)
		{
			// The base(id) call already assigns Id. Because Id is overridden here, that write
			// lands in this class's id field, so the base class's own id field is not used by this
			// type.
			this.id = id;

			ChangeTracker = new EntityChangeTracker(this, true, ReadOnlyProperties);

			// New items start in LinkedValue state, so the quantity unit column reports read-only
			// until QuantityState is changed.
			this.QuantityState = VariantQuantityState.LinkedValue;
		}

		public IMasterDataContainer MasterdataContainer { get; set; }

		/// <summary>
		/// Null until MasterdataContainer is assigned; Currencies behaves the same way.
		/// </summary>
		public override IReadOnlyDictionary<string, UnitOfMeasure> UnitOfMeasures => MasterdataContainer?.UnitOfMeasures;

		public override IReadOnlyDictionary<string, Currency> Currencies => MasterdataContainer?.Currencies;

		private long id;

		private bool isIncluded;

		private VariantItemState changeState;

		private decimal? quantity;

		private decimal? quantityCalculated;

		private VariantQuantityState? quantityState;

		private UnitOfMeasure quantityUoM;

		private decimal totalQuantity;

		private decimal totalCost;

		private bool isRootItem;

		[Metadata("ITEM_ID")]
		public override long Id
		{
			get { return id; }
			set { Set(ref id, value, nameof(Id)); }
		}

		[Metadata("IS_INCLUDED")]
		public bool IsIncluded
		{
			get { return isIncluded; }
			set { Set(ref isIncluded, value, nameof(IsIncluded)); }
		}

		[Metadata("CHANGE_STATE")]
		public VariantItemState ChangeState
		{
			get { return changeState; }
			set { Set(ref changeState, value, nameof(ChangeState)); }
		}

		[Metadata("QUANTITY")]
		public decimal? Quantity
		{
			get { return quantity; }
			set { Set(ref quantity, value, nameof(Quantity)); }
		}

		public decimal? QuantityCalculated
		{
			get { return quantityCalculated; }
			set { Set(ref quantityCalculated, value, nameof(QuantityCalculated)); }
		}

		[Metadata("QUANTITY_STATE")]
		public VariantQuantityState? QuantityState
		{
			get { return quantityState; }
			set { Set(ref quantityState, value, nameof(QuantityState)); }
		}

		[Metadata("QUANTITY_UOM_ID")]
		public UnitOfMeasure QuantityUoM
		{
			get { return quantityUoM; }
			set { Set(ref quantityUoM, value, nameof(QuantityUoM)); }
		}

		[Metadata("TOTAL_QUANTITY")]
		public decimal TotalQuantity
		{
			get { return totalQuantity; }
			set { Set(ref totalQuantity, value, nameof(TotalQuantity)); }
		}

		[Metadata("TOTAL_COST")]
		public decimal TotalCost
		{
			get { return totalCost; }
			set { Set(ref totalCost, value, nameof(TotalCost)); }
		}

		public bool IsRoot
		{
			get { return isRootItem; }
			set { Set(ref isRootItem, value, nameof(IsRoot)); }
		}

		public EntityChangeTracker ChangeTracker { get; }

		/// <summary>
		/// Does not read IsReadOnly. It returns true only when columnId equals
		/// "VARIANT_ITEM.QUANTITY_UOM_ID" (an ordinal, case-sensitive match) and QuantityState is
		/// LinkedValue. A null QuantityState or any other column gives false, and a null columnId
		/// throws.
		/// </summary>
		public override bool CheckAttributeIsReadOnly(string columnId)
		{
			return columnId.Equals(variantItemQuantityDBPath) &&
			       this.QuantityState == VariantQuantityState.LinkedValue;
		}
	}
}
