/*
 * Models one calculation item inside a tree. It holds its child items, a link to its calculation
 * version and a numeric range, and hands most business rules (metadata, default values, category
 * changes, validation and active-state propagation) to an ItemTempModelService created in the
 * constructor. Units of measure and currencies come from the linked version when one is set, and a
 * listener re-announces both whenever the version's own lists change. The public constructors set
 * category, version and active flag first and then ask the service for metadata and, for new
 * items, initial values, in that order. Clone copies the whole subtree.
 */
using Sap.Plc.DataModel.Metadata;
using Sap.Plc.DataModel.Messages;
using Sap.Plc.DataModel.Services;
using Sap.Plc.Utilities.Eventing;
using Sap.Plc.Utilities.Extensions;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Reflection;
using Sap.Plc.DataModel.Master;
using Sap.Plc.DataModel.Enums;

namespace Sap.Plc.DataModel.Transactional.Calculation
{
    [Metadata("ITEM")]
    public class ItemTempModel : ItemHierarchicalBaseModel<ItemTempModel>, ICloneable
    {
        #region Fields

        /// <summary>
        /// Column ids matched against the columnId passed to CheckAttributeIsReadOnly.
        /// </summary>
        private const string AccountIdColumn = "ITEM.ACCOUNT.ACCOUNT_ID";
        private const string WorkCenterCategoryColumn = "ITEM.WORK_CENTER_CATEGORY";
        private const string IsPriceSplitActiveColumn = "ITEM.IS_PRICE_SPLIT_ACTIVE";
        private const string PriceVariableColumn = "ITEM.PRICE_VARIABLE_PORTION";
        private const string PriceFixedColumn = "ITEM.PRICE_FIXED_PORTION";
        private CalculationVersionTempModel calculationVersion;
        /// <summary>
        /// Held in a field and replaced whenever a different version is assigned.
        /// </summary>
        private WeakPropertyEventListener<CalculationVersionTempModel> calculationVersionChangeListener;
        private double maxRange;
        private double minRange;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Creates the service and wraps the given children in a child collection owned by this
        /// item. It sets no category, version or metadata.
        /// </summary>
        internal ItemTempModel(long id, params ItemTempModel[] initialChildren)
            : base(id)
        {
            ItemModelService = ItemTempModelService.Create();
            ChildItems = new ItemTempModelChildCollection(this, initialChildren);
        }

        /// <summary>
        /// Same as the constructor above, with UndefinedId as the id.
        /// </summary>
        internal ItemTempModel(params ItemTempModel[] initialChildren)
            : this(UndefinedId, initialChildren)
        {
        }


        /// <summary>
        /// For an item with a known id. The version is assigned before metadata is set, and a null
        /// isActive becomes false. Unlike the other public constructor, it neither makes the item a
        /// version root nor initializes standard, currency or custom field values.
        /// </summary>
        public ItemTempModel(long id, CustomItemCategory itemCategory, bool? isActive, CalculationVersionTempModel calculationVersion)
            : this(id)
        {
            ItemCategory = itemCategory;
            CalculationVersion = calculationVersion;
            IsActive = isActive.GetValueOrDefault();
            ItemModelService.SetAllMetadata(this);
        }

        /// <summary>
        /// Builds a new item with UndefinedId, active by default. After setting metadata it fills
        /// standard field values, then quantity and price transaction currency, then custom field
        /// values.
        /// </summary>
        public ItemTempModel(CustomItemCategory itemCategory, CalculationVersionTempModel calculationVersion)
            : this(UndefinedId)
        {
            CalculationVersion = calculationVersion;
            ItemCategory = itemCategory;
            // A calculation version item becomes the root of its calculation version; a null category
            // skips this, but a null version would throw here.
            if (itemCategory != null && itemCategory.Template == ItemCategoryTemplate.CalculationVersion)
            {
                calculationVersion.RootItem = this;
            }
            IsActive = true;
            ItemModelService.SetAllMetadata(this);
            ItemModelService.InitializeStandardFieldValues(this);
            ItemModelService.InitializeQuantityAndPriceTransactionCurrency(this);
            ItemModelService.InitializeCustomFieldValues(this);
        }

        #endregion Constructors

        #region Properties

        [Metadata("CALCULATION_VERSION")]
        public CalculationVersionTempModel CalculationVersion
        {
            get => calculationVersion;
            // Each new version gets a listener of its own, so the item follows the version it has
            // now; assigning the same version again subscribes nothing more.
            set
            {
                // Set reports whether the version changed. The two OnChanged calls below run on
                // every assignment, even when the version is unchanged or null, so both
                // dictionaries are always re-announced.
                if (Set(ref calculationVersion, value) && calculationVersion != null)
                {
                    calculationVersionChangeListener = new WeakPropertyEventListener<CalculationVersionTempModel>(CalculationVersion);
                    calculationVersionChangeListener.Subscribe(x => x.UnitOfMeasures, _ => OnChanged(nameof(UnitOfMeasures)));
                    calculationVersionChangeListener.Subscribe(x => x.Currencies, _ => OnChanged(nameof(Currencies)));
                }
                OnChanged(nameof(UnitOfMeasures));
                OnChanged(nameof(Currencies));
            }
        }
        /// <summary>
        /// Falls back to the base dictionary while no version is linked; UnitOfMeasures below works
        /// the same way.
        /// </summary>
        public override IReadOnlyDictionary<string, Currency> Currencies => CalculationVersion == null ? base.Currencies : CalculationVersion.Currencies;


        /// <summary>
        /// A change is reported only when the new value differs by !=; assigning NaN always reports
        /// one, since NaN != NaN is true.
        /// </summary>
        public double MaxRange
        {
            get => maxRange;
            set
            {
                if (maxRange != value)
                {
                    maxRange = value;
                    OnChanged();
                }
            }
        }

        /// <summary>
        /// Nothing here keeps MinRange at or below MaxRange.
        /// </summary>
        public double MinRange
        {
            get => minRange;
            set
            {
                if (minRange != value)
                {
                    minRange = value;
                    OnChanged();
                }
            }
        }
        public override IReadOnlyDictionary<string, UnitOfMeasure> UnitOfMeasures => CalculationVersion == null ? base.UnitOfMeasures : CalculationVersion.UnitOfMeasures;

        /// <summary>
        /// The item counts as an assembly as soon as ChildItems yields a non-null first element.
        /// </summary>
        public override bool IsAssembly => ChildItems.FirstOrDefaultNullable() != null;

        /// <summary>
        /// One service per item, created in the constructor; it is exposed publicly only as its
        /// ModelService base type.
        /// </summary>
        internal ItemTempModelService ItemModelService { get; }
        public ModelService ModelService => ItemModelService;

        /// <summary>
        /// Both overloads hand the swap to the service and return its two dictionaries, one keyed
        /// by property and one by custom field value. The template overload first looks up the
        /// category with CustomItemCategory.Get.
        /// </summary>
        public Tuple<Dictionary<PropertyInfo, object>, Dictionary<ICustomFieldValue, Dictionary<CustomFieldComponent, object>>> ChangeItemCategory(CustomItemCategory newItemCategory)
            => ItemModelService.ChangeItemCategory(this, newItemCategory);

        public Tuple<Dictionary<PropertyInfo, object>, Dictionary<ICustomFieldValue, Dictionary<CustomFieldComponent, object>>> ChangeItemCategory(ItemCategoryTemplate newItemCategory) => ItemModelService.ChangeItemCategory(this, CustomItemCategory.Get(newItemCategory));

        /// <summary>
        /// A read-only item locks every column. Otherwise the work center category is locked when a
        /// work center is set whose object type is not Temporary, the price split switch is locked
        /// when there are no price components, and the fixed and variable price portions are locked
        /// while the split is active. Any other column is editable. Example: with
        /// IsPriceSplitActive true and two price components, PRICE_FIXED_PORTION is locked but
        /// IS_PRICE_SPLIT_ACTIVE is not.
        /// </summary>
        public override bool CheckAttributeIsReadOnly(string columnId)
        {
            if (IsReadOnly)
            {
                return true;
            }
            if (columnId == WorkCenterCategoryColumn)
            {
                return WorkCenter != null && WorkCenter?.ObjectType != ObjectType.Temporary;
            }
            if (columnId == IsPriceSplitActiveColumn)
            {
                return PriceComponents == null || PriceComponents.Count == 0;
            }
            if (columnId == PriceVariableColumn || columnId == PriceFixedColumn)
            {
                return IsPriceSplitActive;
            }
            return false;
        }

        /// <summary>
        /// Puts newItem at oldItem's position and makes this item its parent. It returns false and
        /// changes nothing when oldItem is not a direct child.
        /// </summary>
        public bool ReplaceChild(ItemTempModel oldItem, ItemTempModel newItem)
        {
            var itemIndex = ChildItems.IndexOf(oldItem);
            if (itemIndex != -1)
            {
                ChildItems[itemIndex] = newItem;
                newItem.Parent = this;
                return true;
            }
            return false;
        }

        #endregion Properties

        /// <summary>
        /// Children are cloned first, recursively, so the whole subtree is copied. Then the base
        /// clone's property-changed subscriptions are cleared, and a fresh child collection owned
        /// by the clone replaces the one it came with.
        /// </summary>
        public object Clone()
        {
            ItemTempModel[] clonedChildItems = new ItemTempModel[ChildItems.Count];
            for (int i = 0; i < ChildItems.Count; i++)
            {
                clonedChildItems[i] = (ItemTempModel)ChildItems[i].Clone(); //make sure child items are also cloned
            }
            var clone = (ItemTempModel)CreateBaseModelClone();
            clone.ClearPropertyChangedSubscriptions();
            var childCollection = new ItemTempModelChildCollection(clone);
            // Adds the cloned children, in their original order, at the start of the new, empty
            // collection.
            childCollection.InsertAssembledItems(0, clonedChildItems);
            clone.ChildItems = childCollection;
            return clone;
        }

        /// <summary>
        /// Walks Parent links upward lazily, nearest parent first, ending at the root. The item
        /// itself is not included, so a root item yields nothing.
        /// </summary>
        public IEnumerable<ItemTempModel> GetAncestors()
        {
            ItemTempModel itemToProcess = Parent;
            while (itemToProcess != null)
            {
                yield return itemToProcess;
                itemToProcess = itemToProcess.Parent;
            }
        }

        /// <summary>
        /// Flattens all levels below this item and excludes the item itself, unlike ValidateItems,
        /// which starts from this item.
        /// </summary>
        public IEnumerable<ItemTempModel> GetDescendants()
        {
            return ChildItems.Flatten(i => i.ChildItems);
        }

        /// <summary>
        /// Returns the linked version, or null when none is set.
        /// </summary>
        public override CalculationVersionBaseModel GetCalculationVersionModel()
        {
            return CalculationVersion;
        }
        
        public void LoadImportDefaultValues()
        {
            ItemModelService.LoadImportDefaultValues(this);
        }

        /// <summary>
        /// Validates this item together with all its descendants in a single call to the service.
        /// </summary>
        public IList<ValidationInfo> ValidateItems()
        {
            return ItemModelService.ValidateItems(this.ToEnumerable<ItemTempModel>().Flatten(x => x.ChildItems));
        }

        /// <summary>
        /// Returns the items the service changed as a read-only collection, which matches the
        /// changedItems argument that UndoAdjustIsActive takes.
        /// </summary>
        public ReadOnlyCollection<ItemTempModel> AdjustIsActiveOnAncestors()
        {
            return ItemModelService.AdjustIsActiveOnAncestors(this);
        }

        public void UndoAdjustIsActive(IEnumerable<ItemTempModel> changedItems)
        {
            ItemModelService.UndoAdjustIsActive(changedItems);
        }

        public ReadOnlyCollection<ItemTempModel> AdjustIsActiveHierarchical(bool isActive)
        {
            return ItemModelService.AdjustIsActiveHierarchical(this, isActive);
        }

        /// <summary>
        /// This method and those after it pass this item to the service method of the same name and
        /// return its result unchanged.
        /// </summary>
        public void AdjustMetadataAttributesInItem()
        {
            ItemModelService.AdjustMetadataAttributesInItem(this);
        }
        public PropertyMetadataAttributes GetMetadataAttributesForModelDynamicProperty(string propertyName)
        {
            return ItemModelService.GetMetadataAttributesForModelDynamicProperty(this, propertyName);
        }

        public PropertyMetadataAttributes GetMetadataAttributesForModelProperty(PropertyInfo property)
        {
            return ItemModelService.GetMetadataAttributesForModelProperty(this, property);
        }

        public PlcPropertyMetadata GetMetadataForModelDynamicProperty(string propertyName)
        {
            return ItemModelService.GetMetadataForModelDynamicProperty(this, propertyName);
        }

        public PlcPropertyMetadata GetMetadataForModelProperty(PropertyInfo property)
        {
            return ItemModelService.GetMetadataForModelProperty(this, property);
        }

        public void InitializeCustomFieldValues()
        {
            ItemModelService.InitializeCustomFieldValues(this);
        }

        public void SetCustomFields()
        {
            ItemModelService.SetCustomFields(this);
        }

        public void AdaptCustomFieldAndFormulaValuesForIsAssembly()
        {
            ItemModelService.AdaptCustomFieldAndFormulaValuesForIsAssembly(this);
        }
    }
}
