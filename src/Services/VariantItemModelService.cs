/*
 * Builds VariantItemModel objects that mirror calculation items for a variant. Each model is
 * created by id with a change state and metadata, then gets item-category metadata attributes and
 * starting values taken from its base ItemModel; Default variants differ from Sum variants in
 * read-only state and quantity handling, and the root item is flagged separately.
 * CreateAsCopyVariantItemModels instead copies masterdata, inclusion and quantity fields from
 * existing variant items.
 */
using System.Collections.Generic;
using System.Reflection;
using Sap.Plc.Common.Utilities.Extensions;
using Sap.Plc.Common.Utilities.Logger;
using Sap.Plc.DataModel.Enums;
using Sap.Plc.DataModel.Metadata;
using Sap.Plc.DataModel.Transactional.Calculation;
using Sap.Plc.DataModel.Transactional.Variants;

namespace Sap.Plc.DataModel.Services
{
    public class VariantItemModelService : ModelService
    {
        private static readonly ILogger Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public VariantItemModel CreateVariantItemModel(long id, VariantItemState variantItemState)
        {
            // ChangeState is set in the initializer, before SetAllMetadata runs.
            VariantItemModel model = new VariantItemModel(id) { ChangeState = variantItemState };

            SetAllMetadata(model);

            return model;
        }

        /// <summary>
        /// Adjust the subset of metadata for calculation item
        /// </summary>
        /// <param name="variantItem">variantItem</param>
        /// <param name="baseItem">baseItem</param>
        public void AdjustMetadataAttributesInItem(VariantItemModel variantItem, ItemModel baseItem)
        {
            // Metadata is keyed by the category template, not by the category itself.
            var categoryMetadataAttr =
                MetadataRegistry.GetItemCategoryMetadataAttributes(baseItem.ItemCategory.Template);

            // Without category metadata the error is logged and the variant item keeps whatever
            // MetadataAttributes it already had.
            if (categoryMetadataAttr == null)
            {
                Log.Error("No meta data found for item category " + baseItem.ItemCategory);
                return;
            }

            variantItem.MetadataAttributes = SelectItemCategoryContextMetadata(baseItem.IsAssembly, categoryMetadataAttr);
        }

        private Dictionary<string, PropertyMetadataAttributes> SelectItemCategoryContextMetadata(bool isAssembly, ItemCategoryMetadataAttributes categoryMetadata)
        {
            categoryMetadata.ThrowIfNull(nameof(categoryMetadata));

            // Assemblies get the WithChildren attribute set; every other item gets
            // WithoutChildren.
            if (!isAssembly) { return categoryMetadata.WithoutChildren; }

            return categoryMetadata.WithChildren;
        }

        public List<VariantItemModel> CreateVariantItemModels(IEnumerable<ItemModel> items, VariantItemState variantItemState, VariantType variantType = VariantType.Default)
        {
            items.ThrowIfNull();

            List<VariantItemModel> itemModels = new List<VariantItemModel>();

            foreach (ItemModel item in items)
            {
                // Per item the order is create, adjust metadata, then copy base values; every item
                // here is treated as non-root, so the root needs CreateVariantRootItem.
                VariantItemModel itemModel = CreateVariantItemModel(item.Id, variantItemState);
                
                AdjustMetadataAttributesInItem(itemModel, item);
                SetVariantItemValuesFromBaseVersion(itemModel, item, variantType);
                itemModels.Add(itemModel);
            }

            return itemModels;
        }
        
        public VariantItemModel CreateVariantRootItem(ItemModel rootItem, VariantItemState variantItemState, VariantType variantType = VariantType.Default)
        {
            rootItem.ThrowIfNull();

            VariantItemModel itemModel = CreateVariantItemModel(rootItem.Id, variantItemState);
            AdjustMetadataAttributesInItem(itemModel, rootItem);
            // isRoot true marks the item as root and, for Default variants, seeds its quantities
            // from the base item's total quantity.
            SetVariantItemValuesFromBaseVersion(itemModel, rootItem, variantType, true);

            return itemModel;
        }

        public List<VariantItemModel> CreateAsCopyVariantItemModels(List<VariantItemModel> variantItems)
        {
            variantItems.ThrowIfNull();

            List<VariantItemModel> itemModels = new List<VariantItemModel>();

            foreach (VariantItemModel variantItem in variantItems)
            {
                // Copies always start as Unchanged, whatever state the source had, and no
                // item-category metadata adjustment is done for them.
                VariantItemModel itemModel = CreateVariantItemModel(variantItem.Id, VariantItemState.Unchanged);

                SetVariantItemValuesFromSelectedVariant(itemModel, variantItem);

                // TotalQuantity is carried over only for the root; other copies keep the zero or
                // default value of a new model.
                if (variantItem.IsRoot) { itemModel.TotalQuantity = variantItem.TotalQuantity; }

                itemModels.Add(itemModel);
            }

            return itemModels;
        }

        protected override bool ValidateNonTransferable(PropertyMetadataAttributes dynamicMetadataAttributes)
        {
            // Returns false for every attribute set, whatever the base class would decide.
            return false;
        }

        private static void SetVariantItemValuesFromSelectedVariant(VariantItemModel newVariant, VariantItemModel sourceVariant)
        {
            // The new variant is assigned the same MasterdataContainer value as the source,
            // together with inclusion and the quantity fields.
            newVariant.MasterdataContainer = sourceVariant.MasterdataContainer;
            newVariant.IsIncluded = sourceVariant.IsIncluded;
            newVariant.QuantityState = sourceVariant.QuantityState;
            newVariant.Quantity = sourceVariant.Quantity;
            newVariant.QuantityUoM = sourceVariant.QuantityUoM;
        }

        private static void SetVariantItemValuesFromBaseVersion(VariantItemModel variantItemModel, ItemModel itemModel, VariantType variantType = VariantType.Default, bool isRoot = false)
        {
            // Inclusion follows the base item's IsActive flag, and both totals start at zero
            // whatever the variant type.
            variantItemModel.MasterdataContainer = itemModel.CalculationVersion.MasterDataContainer;
            variantItemModel.IsIncluded = itemModel.IsActive;

            variantItemModel.TotalCost = decimal.Zero;
            variantItemModel.TotalQuantity = decimal.Zero;

            switch (variantType)
            {
                case VariantType.Default:
                    //leave Quantity empty as placeholder is shown anyway
                    variantItemModel.QuantityUoM = itemModel.TotalQuantityUoM;

                    if (isRoot)
                    {
                        // A null base total becomes 0. Example: a root with TotalQuantity 5 gets
                        // TotalQuantity 5, Quantity 5 and a ManualValue state; with null it gets 0
                        // for both.
                        variantItemModel.TotalQuantity = itemModel.TotalQuantity ?? 0;
                        variantItemModel.Quantity = variantItemModel.TotalQuantity;
                        variantItemModel.QuantityState = VariantQuantityState.ManualValue;
                        variantItemModel.IsRoot = true;
                    }

                    // Text items are forced to ManualValue even when they are not the root.
                    if (itemModel.ItemCategory.Template == ItemCategoryTemplate.TextItem)
                    {
                        variantItemModel.QuantityState = VariantQuantityState.ManualValue;
                    }

                    break;
                // Sum variants are read-only and ManualValue, and Quantity is left unset even for
                // the root; any other VariantType gets only the common fields set above.
                case VariantType.Sum:
                    if (isRoot) { variantItemModel.IsRoot = true; }
                    variantItemModel.IsReadOnly = true;
                    variantItemModel.QuantityUoM = itemModel.TotalQuantityUoM;
                    variantItemModel.QuantityState = VariantQuantityState.ManualValue;
                    break;
            }
        }
    }
}
