/*
 * A summary variant whose tracker set also leaves out SalesPrice and whose added items are flagged
 * read-only. It locks the name, sales price and root-item total quantity columns, building their
 * column ids from Metadata annotations. Clearing tracked changes can also reset Id to UndefinedId.
 */
using System.Collections.Generic;

using Sap.Plc.DataModel.Services;

namespace Sap.Plc.DataModel.Transactional.Variants
{
	public class VariantSumModel : VariantModelBase
	{
		private readonly string businessObjectName;
		private readonly string rootItemObjectName;

		/// <summary>
		/// This set hides the base set and is handed to the tracker, so sales price edits are not
		/// tracked.
		/// </summary>
		protected static new readonly ISet<string> ReadOnlyProperties = new HashSet<string>
		{
			nameof(TotalCost),
			nameof(LastRemovedMarkingsOn),
			nameof(LastRemovedMarkingsBy),
			nameof(LastModifiedOn),
			nameof(LastModifiedBy),
			nameof(LastGeneratedVersionId),
			nameof(LastCalculatedOn),
			nameof(LastCalculatedBy),
			nameof(SalesPrice),
		};

		public VariantSumModel()
			: this(UndefinedId)
		{
		}

		public VariantSumModel(long id)
			: base(id, ReadOnlyProperties)
		{
			this.VariantType = Enums.VariantType.Sum;

			// Null-conditional: if no annotation is found, the name stays null, and interpolating
			// it into a column id gives an empty segment.
			businessObjectName = MetadataAttributeParser.GetAnnotationForClass(this.GetType())?.ToUpper();
			rootItemObjectName = MetadataAttributeParser.GetAnnotationForProperty(this.GetType(), nameof(RootItem))?.ToUpper();
		}

		public override bool CheckAttributeIsReadOnly(string columnId)
		{
			// RootItem must be set, because its GetType is evaluated on every call. For example,
			// with annotations Variant, ROOT_ITEM and TOTAL_QUANTITY, the first id is
			// VARIANT.ROOT_ITEM.TOTAL_QUANTITY, and it is compared case-sensitively.
			if (columnId == $"{businessObjectName}.{rootItemObjectName}.{MetadataAttributeParser.GetAnnotationForProperty(RootItem.GetType(), nameof(RootItem.TotalQuantity))}".ToUpper()
			    || columnId ==$"{businessObjectName}.{MetadataAttributeParser.GetAnnotationForProperty(this.GetType(), nameof(SalesPrice))}".ToUpper()
			    || columnId == $"{businessObjectName}.{MetadataAttributeParser.GetAnnotationForProperty(this.GetType(), nameof(Name))}".ToUpper())
			{
				return true;
			}
			
			return false;
		}

		public override void AddVariantItems(IList<VariantItemModel> itemsToAdd)
		{
			foreach (var item in itemsToAdd)
			{
				// Items are flagged before the base call, so they are already read-only by the
				// time their streams are merged.
				item.IsReadOnly = true;
			}
			base.AddVariantItems(itemsToAdd);
		}

		public override void ClearTrackedChanges(bool resetId = false)
		{
			base.ClearTrackedChanges();

			if (resetId)
			{
				// This runs after the base method has restarted tracking on the variant's tracker.
				this.Id = UndefinedId;
			}
		}
	}
}
