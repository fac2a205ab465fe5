/*
 * Holds a variant's header data and its items, and merges change notifications from the variant
 * and from every added item into one Changes stream. Items enter only through AddVariantItems. It
 * appends them to a private collection exposed read-only and pushes each item's tracker stream
 * into a replay subject. MergedChanges flattens those streams together with the variant's own
 * tracker. The constructor subscribes to Changes so that any change marks the object as changed,
 * and clearing, starting and stopping tracking cascade from the variant's tracker to the items
 * currently held.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Reactive;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Runtime.Serialization.Json;

using Sap.Plc.Common.Contracts;
using Sap.Plc.DataModel.Enums;
using Sap.Plc.DataModel.Master;
using Sap.Plc.DataModel.Metadata;
using Sap.Plc.DataModel.Utilities.ChangeTracking;

namespace Sap.Plc.DataModel.Transactional.Variants
{
	[Metadata("Variant")]
	public abstract class VariantModelBase : TransactionalModelBase, IChangeTrackableModelEntity
	{
		internal VariantModelBase()
			: this(TransactionalModelBase.UndefinedId)
		{
		}

		/// <summary>
		/// Private and mutable; callers see it only through the read-only VariantItems wrapper.
		/// </summary>
		private readonly ObservableCollectionExtension<VariantItemModel> variantItems =
			new ObservableCollectionExtension<VariantItemModel>();

		/// <summary>
		/// A replay subject, so every subscription to Changes receives all item streams pushed so
		/// far, not just those pushed after it subscribed.
		/// </summary>
		private readonly ISubject<IObservable<ModelEntityPropertyDescriptor>> itemChanges =
			new ReplaySubject<IObservable<ModelEntityPropertyDescriptor>>();

		/// <summary>
		/// Always passes this class's ReadOnlyProperties, since a static member does not vary by
		/// subclass; a subclass that needs another set calls the two-argument constructor.
		/// </summary>
		internal VariantModelBase(long id)
			: this(id, ReadOnlyProperties)
		{
		}

		/// <summary>
		/// The tracker ignores the given properties, so a subclass hands over its own set.
		/// </summary>
		internal VariantModelBase(long id, ISet<string> ignoredProperties)
			: base(id)
		{
			// The base(id) call already stored id here through the overridden Id setter; this
			// write assigns the same value again.
			this.id = id;

			VariantItems = new ReadOnlyObservableCollection<VariantItemModel>(variantItems);
			// The tracker must exist before the next line runs, because building Changes reads
			// ChangeTracker.Changes.
			ChangeTracker = new EntityChangeTracker(this, true, ignoredProperties);
			// From here on, every change from the variant's tracker or from any added item calls
			// MarkHasChanges.
			Changes.Subscribe(descriptor => MarkHasChanges());
		}

		/// <summary>
		/// Each read builds a new merged observable; Merge over the subject's stream of streams
		/// subscribes to every inner stream it receives.
		/// </summary>
		private IObservable<ModelEntityPropertyDescriptor> MergedChanges =>
			Observable.Merge(itemChanges.Merge(), ChangeTracker.Changes);

		public IObservable<ModelEntityPropertyDescriptor> Changes => MergedChanges.AsObservable();

		public override IReadOnlyDictionary<string, UnitOfMeasure> UnitOfMeasures => MasterdataContainer?.UnitOfMeasures;

		public override IReadOnlyDictionary<string, Currency> Currencies => MasterdataContainer?.Currencies;

		public ReadOnlyObservableCollection<VariantItemModel> VariantItems { get; }

		private long id;

		private string name;

		private string comment;

		private ExchangeRateType exchangeRateType;

		private decimal? totalCost;

		private Currency reportCurrency;

		private decimal? salesPrice;

		private Currency salesPriceCurrency;

		private bool isChosen;

		private DateTime? lastModifiedOn;

		private string lastModifiedBy;

		private DateTime? lastCalculatedOn;

		private string lastCalculatedBy;

		private DateTime? lastRemovedMarkingsOn;

		private string lastRemovedMarkingsBy;

		private long? lastGeneratedVersionId;

		private bool changesAccepted;

		private VariantItemModel rootItem;

		/// <summary>
		/// Handed to the tracker by the one-argument constructor; it covers the total and the audit
		/// fields.
		/// </summary>
		protected static readonly ISet<string> ReadOnlyProperties = new HashSet<string>
		{
			nameof(TotalCost),
			nameof(LastRemovedMarkingsOn),
			nameof(LastRemovedMarkingsBy),
			nameof(LastModifiedOn),
			nameof(LastModifiedBy),
			nameof(LastGeneratedVersionId),
			nameof(LastCalculatedOn),
			nameof(LastCalculatedBy),
		};

		[Metadata("VARIANT_ID")]
		public override long Id
		{
			get { return id; }
			set { Set(ref id, value, nameof(Id)); }
		}

		[Metadata("VARIANT_NAME")]
		public string Name
		{
			get { return name; }
			set { Set(ref name, value, nameof(Name)); }
		}

		[Metadata("COMMENT")]
		public string Comment
		{
			get { return comment; }
			set { Set(ref comment, value, nameof(Comment)); }
		}

		[Metadata("EXCHANGE_RATE_TYPE")]
		public ExchangeRateType ExchangeRateType
		{
			get { return exchangeRateType; }
			set { Set(ref exchangeRateType, value, nameof(ExchangeRateType)); }
		}

		[Metadata("TOTAL_COST")]
		public decimal? TotalCost
		{
			get { return totalCost; }
			set { Set(ref totalCost, value, nameof(TotalCost)); }
		}

		[Metadata("LAST_GENERATED_VERSION_ID")]
		public long? LastGeneratedVersionId
		{
			get { return lastGeneratedVersionId; }
			set { Set(ref lastGeneratedVersionId, value, nameof(LastGeneratedVersionId)); }
		}

		[Metadata("REPORT_CURRENCY_ID")]
		public Currency ReportCurrency
		{
			get { return reportCurrency; }
			set { Set(ref reportCurrency, value, nameof(ReportCurrency)); }
		}

		[Metadata("SALES_PRICE")]
		public decimal? SalesPrice
		{
			get { return salesPrice; }
			set { Set(ref salesPrice, value, nameof(SalesPrice)); }
		}

		[Metadata("SALES_PRICE_CURRENCY_ID")]
		public Currency SalesPriceCurrency
		{
			get { return salesPriceCurrency; }
			set { Set(ref salesPriceCurrency, value, nameof(SalesPriceCurrency)); }
		}

		[Metadata("IS_SELECTED")]
		public bool IsChosen
		{
			get { return isChosen; }
			set { Set(ref isChosen, value, nameof(IsChosen)); }
		}

		[Metadata("LAST_MODIFIED_ON")]
		public DateTime? LastModifiedOn
		{
			get { return lastModifiedOn; }
			set { Set(ref lastModifiedOn, value, nameof(LastModifiedOn)); }
		}

		[Metadata("LAST_MODIFIED_BY")]
		public string LastModifiedBy
		{
			get { return lastModifiedBy; }
			set { Set(ref lastModifiedBy, value, nameof(LastModifiedBy)); }
		}

		[Metadata("LAST_CALCULATED_ON")]
		public DateTime? LastCalculatedOn
		{
			get { return lastCalculatedOn; }
			set { Set(ref lastCalculatedOn, value, nameof(LastCalculatedOn)); }
		}

		[Metadata("LAST_CALCULATED_BY")]
		public string LastCalculatedBy
		{
			get { return lastCalculatedBy; }
			set { Set(ref lastCalculatedBy, value, nameof(LastCalculatedBy)); }
		}

		[Metadata("LAST_REMOVED_MARKINGS_ON")]
		public DateTime? LastRemovedMarkingsOn
		{
			get { return lastRemovedMarkingsOn; }
			set { Set(ref lastRemovedMarkingsOn, value, nameof(LastRemovedMarkingsOn)); }
		}

		[Metadata("LAST_REMOVED_MARKINGS_BY")]
		public string LastRemovedMarkingsBy
		{
			get { return lastRemovedMarkingsBy; }
			set { Set(ref lastRemovedMarkingsBy, value, nameof(LastRemovedMarkingsBy)); }
		}
		
		[Metadata("CHANGES_ACCEPTED")]
		public bool ChangesAccepted
		{
			get { return changesAccepted; }
			set { Set(ref changesAccepted, value, nameof(ChangesAccepted)); }
		}

		[Metadata("ROOT_ITEM")]
		public VariantItemModel RootItem
		{
			get { return rootItem; }
			set { Set(ref rootItem, value, nameof(RootItem)); }
		}

		public EntityChangeTracker ChangeTracker { get; }

		/// <summary>
		/// Plain auto-properties such as this one and the next do not go through Set.
		/// </summary>
		public bool CalculatedAtLeastOnce { get; set; }

		public bool IsCalculationRequired { get; set; }

		public IMasterDataContainer MasterdataContainer { get; set; }

		public VariantType VariantType { get; protected set; }

		/// <summary>
		/// Adding the same item twice pushes its stream twice, so each of that item's changes then
		/// appears twice in Changes.
		/// </summary>
		public virtual void AddVariantItems(IList<VariantItemModel> itemsToAdd)
		{
			variantItems.AddRange(itemsToAdd);

			foreach (var item in itemsToAdd)
			{
				itemChanges.OnNext(item.ChangeTracker.Changes);
			}
		}

		/// <summary>
		/// Only removes items from the collection. Streams already pushed into itemChanges stay
		/// merged, so later edits on a removed item still reach Changes.
		/// </summary>
		public void RemoveVariantItems(IList<VariantItemModel> itemsToRemove)
		{
			variantItems.RemoveRange(itemsToRemove);
		}

		/// <summary>
		/// Only the variant's own tracker is stopped around the clearing; item trackers are cleared
		/// in whatever tracking state they already had.
		/// </summary>
		public virtual void ClearTrackedChanges(bool resetId = false)
		{
			ChangeTracker.StopTrackingChanges();

			ResetHasChanges();
			ChangeTracker.ClearTrackedChanges();

			foreach (var variantItem in VariantItems)
			{
				variantItem.ChangeTracker.ClearTrackedChanges();
			}

			ChangeTracker.StartTrackingChanges();
		}

		/// <summary>
		/// Cascades only to items in VariantItems at call time; items added later keep their own
		/// tracker state.
		/// </summary>
		public void StartTrackingChanges()
		{
			ChangeTracker.StartTrackingChanges();

			foreach (var variantItem in VariantItems)
			{
				variantItem.ChangeTracker.StartTrackingChanges();
			}
		}

		public void StopTrackingChanges()
		{
			ChangeTracker.StopTrackingChanges();

			foreach (var variantItem in VariantItems)
			{
				variantItem.ChangeTracker.StopTrackingChanges();
			}
		}
	}
}
