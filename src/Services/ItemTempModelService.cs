using Sap.Plc.Common.Utilities.Extensions;
using Sap.Plc.Common.Utilities.Logger;
using Sap.Plc.DataModel.Enums;
using Sap.Plc.DataModel.Master;
using Sap.Plc.DataModel.Metadata;
using Sap.Plc.DataModel.Transactional.Calculation;
using Sap.Plc.DataModel.Utilities;
using Sap.Plc.Utilities.Extensions;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using System.Reflection;

namespace Sap.Plc.DataModel.Services
{
    /// <summary>
    /// ItemTempModelService.
    /// </summary>
    internal class ItemTempModelService : ModelService
    {
        /// <summary>
        /// The LOG:Hides a ILogger.
        /// </summary>
        private static readonly ILogger Log = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);

        private static readonly Type itemTempModelType = typeof(ItemTempModel);

        /// <summary>
        /// Prefix of every path built by BuildMetadataPath, so this field must be initialised
        /// before the path fields below it; static fields are initialised in textual order.
        /// </summary>
        private static readonly string itemTempModelMetadataName = itemTempModelType.GetCustomAttribute<MetadataAttribute>().MetadataPropertyName;

        /// <summary>
        /// The meta data path of quantity in the item temp model data db.
        /// </summary>
        private static readonly string quantityDBPath = BuildMetadataPath(typeof(ItemTempModel).GetProperty("Quantity"));

        /// <summary>
        /// The meta data path of lot size (GX_LOTSIZE) in the item temp model data db.
        /// </summary>
        private static readonly string lotSizeDBPath = BuildMetadataPath(typeof(ItemTempModel).GetProperty("LotSize"));

        /// <summary>
        /// The meta data path of target cost (UKOST) in the item temp model data db.
        /// </summary>
        private static readonly string targetCostDBPath = BuildMetadataPath(typeof(ItemTempModel).GetProperty("TargetCost"));

        /// <summary>
        /// The meta data path of price fixed portion (NETPR) in the item temp model data db.
        /// </summary>
        private static readonly string priceFixedPortionDBPath = BuildMetadataPath(typeof(ItemTempModel).GetProperty("PriceFixedPortion"));

        /// <summary>
        /// The meta data path of price variable portion (NETWR) in the item temp model data db.
        /// </summary>
        private static readonly string priceVariablePortionDBPath = BuildMetadataPath(typeof(ItemTempModel).GetProperty("PriceVariablePortion"));

        /// <summary>
        /// The meta data path of price unit (PEINH) in the item temp model data db.
        /// </summary>
        private static readonly string priceUnitDBPath = BuildMetadataPath(typeof(ItemTempModel).GetProperty("PriceUnit"));

        /// <summary>
        /// The meta data path of base quantity in the item temp model data db.
        /// </summary>
        private static readonly string baseQuantityDBPath = BuildMetadataPath(typeof(ItemTempModel).GetProperty("BaseQuantity"));

        /// <summary>
        /// Defines the mapping between the DBPath of a standard field which is overwritable by formular and its corresponding IsManual-property in the ItemTempModel.
        /// </summary>
        private static readonly IDictionary<string, PropertyInfo> formulaOverwriteableStandardFieldsIsManual = new Dictionary<string, PropertyInfo>
        {
            { quantityDBPath, typeof(ItemTempModel).GetProperty("QuantityIsManual") },
            { lotSizeDBPath, typeof(ItemTempModel).GetProperty("LotSizeIsManual") },
            { targetCostDBPath, typeof(ItemTempModel).GetProperty("TargetCostIsManual") },
            { priceFixedPortionDBPath, typeof(ItemTempModel).GetProperty("PriceFixedPortionIsManual") },
            { priceVariablePortionDBPath, typeof(ItemTempModel).GetProperty("PriceVariablePortionIsManual") },
            { priceUnitDBPath, typeof(ItemTempModel).GetProperty("PriceUnitIsManual") },
            { baseQuantityDBPath, typeof(ItemTempModel).GetProperty("BaseQuantityIsManual") }
        };

        /// <summary>
        /// Contains a mapping for standard fields to be updated with their default value during Import.
        /// </summary>
        private static readonly IDictionary<string, PropertyInfo> importDefaultValues = new Dictionary<string, PropertyInfo>
        {
            { priceFixedPortionDBPath, typeof(ItemTempModel).GetProperty("PriceFixedPortion") },
            { priceVariablePortionDBPath, typeof(ItemTempModel).GetProperty("PriceVariablePortion") },
            { priceUnitDBPath, typeof(ItemTempModel).GetProperty("PriceUnit") }
        };

        /// <summary>
        /// The formula active mapping.
        /// </summary>
        private readonly IDictionary<string, bool> formulaActiveInStandardField;

        /// <summary>
        /// The service.
        /// </summary>
        private static ItemTempModelService service;

        /// <summary>
        /// Builds the meta data path by using the meta data attribute of a property.
        /// </summary>
        /// <param name="propertyInfo">The property info.</param>
        /// <returns>Meta data path of the given property.</returns>
        private static string BuildMetadataPath(PropertyInfo propertyInfo)
        {
            // A missing property or attribute yields an empty path instead of an exception during
            // static initialisation.
            if (propertyInfo == null)
            {
                return string.Empty;
            }

            var metadataProperty = propertyInfo.GetCustomAttribute<MetadataAttribute>()?.MetadataPropertyName;
            if (string.IsNullOrEmpty(metadataProperty))
            {
                return string.Empty;
            }

            // Paths are upper case so that they match keys such as those checked against Metadata
            // and MetadataAttributes. For example, a model name "ItemTemp" and a property
            // "Quantity" give "ITEMTEMP.QUANTITY".
            return (itemTempModelMetadataName + "." + metadataProperty).ToUpperInvariant();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ItemTempModelService"/> class.
        /// </summary>
        internal ItemTempModelService()
        {
            // Computed once per instance from the category metadata.
            // DetermineIsManualFlagForStandardFields and DetermineIsValidForItemCategory index
            // this map by every standard field path, so every key of
            // formulaOverwriteableStandardFieldsIsManual must also be present here.
            formulaActiveInStandardField = new Dictionary<string, bool>
            {
                { quantityDBPath, StandardFieldUsesFormula(quantityDBPath) },
                { lotSizeDBPath, StandardFieldUsesFormula(lotSizeDBPath) },
                { targetCostDBPath, StandardFieldUsesFormula(targetCostDBPath) },
                { priceFixedPortionDBPath, StandardFieldUsesFormula(priceFixedPortionDBPath) },
                { priceVariablePortionDBPath, StandardFieldUsesFormula(priceVariablePortionDBPath) },
                { priceUnitDBPath, StandardFieldUsesFormula(priceUnitDBPath) },
                { baseQuantityDBPath, StandardFieldUsesFormula(baseQuantityDBPath) }
            };
        }

        /// <summary>
        /// Creates the instance of ItemTempModelService.
        /// </summary>
        /// <returns>
        /// The created instance of the <see cref="ItemTempModelService" />.
        /// </returns>
        public static ItemTempModelService Create()
        {
            // Lazily creates one shared instance; the check is not locked, so concurrent first
            // calls may each construct one.
            if (service == null)
            {
                service = new ItemTempModelService();
            }

            return service;
        }

        /// <summary>
        /// Standard fields are rolled up automatically depending on whether item is leaf, assembly or calculation version. This method checks if a standard field can be rolled up in any of the item categories.
        /// </summary>
        /// <param name="dbPath">Metadata path of standard field.</param>
        /// <returns>True, any of the item categories contains usage of formula for the specific standard field, else false.</returns>
        private static bool StandardFieldUsesFormula(string dbPath)
        {
            var usesFormula = false;
            // Scans every category template so that the result covers the field for the whole
            // application, not just for one item.
            foreach (ItemCategoryTemplate itemCategory in Enum.GetValues(typeof(ItemCategoryTemplate)))
            {
                var categoryMetadata = MetadataRegistry.GetItemCategoryMetadataAttributes(itemCategory);

                if (categoryMetadata != null && (!categoryMetadata.WithChildren.IsNullOrEmpty() || !categoryMetadata.WithoutChildren.IsNullOrEmpty()))
                {
                    // If ItemCategory.WithChildren or ItemCategory.WithoutChildren does not have the specified standard field, then that indicates it will not happen for all ItemCategories.
                    if (categoryMetadata.WithChildren.ContainsKey(dbPath) || categoryMetadata.WithoutChildren.ContainsKey(dbPath))
                    {
                        // Accumulates with OR across all categories, so a single category with a
                        // formula on this field is enough to make the result true.
                        usesFormula = usesFormula ||
                            (categoryMetadata.WithChildren.TryGetValue(dbPath, out var withChildren) && withChildren.HasFormula) ||
                            (categoryMetadata.WithoutChildren.TryGetValue(dbPath, out var withoutChildren) && withoutChildren.HasFormula);
                    }
                }
            }

            return usesFormula;
        }

        /// <summary>
        /// Changes the item category.
        /// </summary>
        /// <param name="itemTempModel">The item temp model.</param>
        /// <param name="newItemCategory">New item category.</param>
        /// <returns>
        /// Tuple containing dictionaries of standard and custom fields whose IsManual don't align with the IsValid-Metadata anymore and needs to be adjusted.
        /// </returns>
        internal Tuple<Dictionary<PropertyInfo, object>, Dictionary<ICustomFieldValue, Dictionary<CustomFieldComponent, object>>> ChangeItemCategory(ItemTempModel itemTempModel, CustomItemCategory newItemCategory)
        {
            // A null item with a null new category also returns here. A null item with a non-null
            // category reaches the following dereferences.
            if (itemTempModel?.ItemCategory == newItemCategory)
            {
                // There is no need to change item category or update standard/custom field values.
                return null;
            }

            // The root item of a calculation version keeps its category, so the change is refused
            // with an exception.
            if (itemTempModel.CalculationVersion?.RootItem != null && itemTempModel == itemTempModel.CalculationVersion.RootItem)
            {
                throw new InvalidOperationException($"Cannot change item category of item {itemTempModel.Description} (id: {itemTempModel.Id}) since it is not allowed for its state.");
            }

            // An item without a category is treated as the calculation version template when
            // validity for the old category is computed.
            var oldItemCategory = itemTempModel.ItemCategory?.Template ?? ItemCategoryTemplate.CalculationVersion;

            // The category is assigned and the metadata attributes are switched before any field
            // values are determined, because the rules below read the visibility and formula
            // attributes of the new category.
            itemTempModel.ItemCategory = newItemCategory;
            AdjustMetadataAttributesInItem(itemTempModel);

            // The result here is two empty dictionaries rather than null, which tells the caller a
            // change happened with nothing to restore.
            if (itemTempModel.ItemCategory?.Template == ItemCategoryTemplate.ReferencedVersion)
            {
                // In SmartLibs (ReferencedVersion), there is no depedency on an ItemCategory. Therefore no need to update standard fields (IsManual), if the ItemCategory changes.
                return new Tuple<Dictionary<PropertyInfo, object>, Dictionary<ICustomFieldValue, Dictionary<CustomFieldComponent, object>>>(new Dictionary<PropertyInfo, object>(), new Dictionary<ICustomFieldValue, Dictionary<CustomFieldComponent, object>>());
            }

            // Initialize standard fields (QUANTITYISMANUAL, LOTSIZEISMANUAL, etc.).
            var changedStandardFields = InitializeStandardFieldValues(itemTempModel, false);

            // Adapt custom fields and formula values for changing the item category.
            var mapCFandFormulaFieldChanges = AdaptCustomFieldAndFormulaValuesForChangingCategory(itemTempModel, oldItemCategory);

            // Workcenter should preferably be child of the process which is its ItemCategory/non leaf ItemCategory. When changing to internal activity, workcenter needs to be set for the created child internal activity.
            AssignWorkCenterToChildItem(itemTempModel, changedStandardFields);

            // Standard field changes are merged into the standard field part of the result, so the
            // caller receives one set of old values to restore.
            mapCFandFormulaFieldChanges?.Item1?.AddRange(changedStandardFields);
            return mapCFandFormulaFieldChanges;
        }

        /// <summary>
        /// Adjusts the is-active on the given item and all connected items (ancestors and descendants).
        /// </summary>
        /// <param name="itemTempModel">The item temp model.</param>
        /// <param name="newIsActive">
        /// if set to <c>true</c> [new is active].
        /// </param>
        /// <returns>The changed items.</returns>
        internal ReadOnlyCollection<ItemTempModel> AdjustIsActiveHierarchical(ItemTempModel itemTempModel, bool newIsActive)
        {
            var changedItems = new List<ItemTempModel>();
            // Descendants are set first and the ancestors are recomputed last, because an ancestor
            // assembly's state depends on its children's new IsActive values. Only items whose
            // value actually flipped are added to the list, which UndoAdjustIsActive relies on
            // when it toggles each entry back.
            this.AdjustIsActiveOnDescendents(newIsActive, itemTempModel, ref changedItems);
            // The item itself is always added, even if its value did not change, so an undo
            // toggles it back as well.
            itemTempModel.IsActive = newIsActive;
            changedItems.Add(itemTempModel);
            this.AdjustIsActiveOnAncestors(itemTempModel, ref changedItems);
            return changedItems.AsReadOnly();
        }

        /// <summary>
        /// Adjusts the is-active on the ancestors of the specified item.
        /// </summary>
        /// <param name="item">The item temp model.</param>
        internal ReadOnlyCollection<ItemTempModel> AdjustIsActiveOnAncestors(ItemTempModel item)
        {
            var changedItems = new List<ItemTempModel>();
            this.AdjustIsActiveOnAncestors(item, ref changedItems);
            return changedItems.AsReadOnly();
        }

        /// <summary>
        /// Adjusts the is-active on the specified item (specifically on the ancestors).
        /// </summary>
        /// <param name="item">The item temp model.</param>
        /// <param name="changedItems">
        /// List of items which is updated with the changes made to isActive on the ancestors.
        /// When updating operation completed then all changes can be undone by calling <see cref="UndoAdjustIsActive"/> with the updated list.
        /// </param>
        private void AdjustIsActiveOnAncestors(ItemTempModel item, ref List<ItemTempModel> changedItems)
        {
            // Check whether item is having parent and the parent is an assembly.
            // If so, update the isActive property of the parent with the value of 
            // the isActive properties of all of its children.
            if (item.Parent != null)
            {
                var assemblyToUpdate = item.Parent;
                // Propagation stops at the first ancestor that is not an assembly, so items above
                // it are left untouched.
                if (assemblyToUpdate.IsAssembly == false)
                {
                    return;
                }

                // An assembly is active when at least one child is active, and inactive when it
                // has no children or all of them are inactive.
                bool newIsActive = assemblyToUpdate.ChildItems.Any(ci => ci.IsActive);
                if (assemblyToUpdate.IsActive != newIsActive)
                {
                    assemblyToUpdate.IsActive = newIsActive;
                    changedItems.Add(assemblyToUpdate);
                }
                else
                {
                    // Refresh IsActive in UI in order to clear the prior invalid checkbox status.
                    assemblyToUpdate.OnChanged(nameof(ItemTempModel.IsActive));
                }

                // Recursion climbs one parent per call and ends at the root, where Parent is null.
                this.AdjustIsActiveOnAncestors(assemblyToUpdate, ref changedItems);
            }
        }

        /// <summary>
        /// Adjusts the is-active on descendents, recursively.
        /// <param name="newIsActive">if true; adjusts all descendento to be active; and vice-versa</param>
        /// <param name="item">Item object, on which isActive is changed</param>
        /// <param name="changedItems">List of items which is updated with the changes made to isActive on the ancestors.</param>
        /// </summary>
        internal void AdjustIsActiveOnDescendents(bool newIsActive, ItemTempModel item, ref List<ItemTempModel> changedItems)
        {
            foreach (var child in item.ChildItems)
            {
                if (child.IsActive != newIsActive)
                {
                    child.IsActive = newIsActive;
                    changedItems.Add(child);
                }

                // Descendants are handled depth first, so a nested assembly's children are set
                // before its own change notification below is raised.
                this.AdjustIsActiveOnDescendents(newIsActive, child, ref changedItems);
                if (child.IsAssembly)
                {
                    // Refresh IsActive in UI in order to clear the prior invalid checkbox status.
                    child.OnChanged(nameof(ItemTempModel.IsActive));
                }
            }
        }

        /// <summary>
        /// Revertibly adjusts the isActive on ancestors e.g. in case something in higher hierachy failed.
        /// </summary>
        /// <param name="changedItems">Items changed by AdjustIsActive</param>
        internal void UndoAdjustIsActive(IEnumerable<ItemTempModel> changedItems)
        {
            if (changedItems == null)
            {
                return;
            }

            // Each entry is simply negated, so the list must contain only items whose IsActive was
            // flipped exactly once, as the AdjustIsActive methods build it. Passing the same list
            // twice restores the changed values.
            foreach (var item in changedItems)
            {
                // Revertibly adjusts IsActive.
                item.IsActive = !item.IsActive;

                // A child might change the IsActive (although IsActive might stays same), therefore calling the OnChanged method.
                item.Parent?.OnChanged(nameof(ItemTempModel.IsActive));
            }
        }

        /// <summary>
        /// Initializes QuantityUoM and the price transaction currency based on whether the column has a formula attached in case of any manual changes in the grid.
        /// </summary>
        /// <param name="item">ItemTempModel whose QuantityUoM and  price transaction currency value need to be updated.</param>
        internal void InitializeQuantityAndPriceTransactionCurrency(ItemTempModel item)
        {
            // An item without a category still gets the report currency; categories other than the
            // ones below are left unchanged.
            if (item.ItemCategory == null)
            {
                this.SetDefaultPriceTransactionCurrency(item);
                return;
            }

            switch (item.ItemCategory.Template)
            {
                case ItemCategoryTemplate.Process:
                    SetDefaultPriceTransactionCurrency(item);
                    return;
                case ItemCategoryTemplate.Material:
                    this.SetDefaultValuesForMaterialItem(item);
                    SetDefaultPriceTransactionCurrency(item);
                    return;
            }
        }

        /// <summary>
        /// Sets the default values for quantity and QuantityUoM of a material item when the quantity changes.
        /// </summary>
        /// <param name="item">ItemTempModel whose QuantityUoM and total quantity value need to be updated.</param>
        private void SetDefaultValuesForMaterialItem(ItemTempModel item)
        {
            // A material item without a parent gets a total quantity of zero.
            item.TotalQuantity = item.Parent?.TotalQuantity ?? 0;
            item.TotalQuantityUoM = item.QuantityUoM;
        }

        /// <summary>
        /// Sets the default price transaction currency.
        /// </summary>
        /// <param name="item">Item for which default price transaction currency value needs to be updated.</param>
        private void SetDefaultPriceTransactionCurrency(ItemTempModel item)
        {
            // Without a calculation version the currency is left as it is.
            if (item.CalculationVersion != null)
            {
                item.PriceTransactionCurrency = item.CalculationVersion.ReportCurrency;
            }
        }

        /// <summary>
        /// Sets the custom field, standard field's(Quantity Manual, etc.) and formula fields metadata.
        /// </summary>
        /// <param name="modelObject">Item whose metadata attribute needs to be set.</param>
        internal void SetAllMetadata(ItemTempModel modelObject)
        {
            base.SetAllMetadata(modelObject);

            AdjustMetadataAttributesInItem(modelObject);
        }

        /// <summary>
        /// Adjusts the metadata attributes in the case of changing the item category.
        /// </summary>
        /// <param name="itemTempModel">Item temp model whose custom field and standard field's metadata attributes need to be adjusted based on the item category.</param>
        internal void AdjustMetadataAttributesInItem(ItemTempModel itemTempModel)
        {
            if (itemTempModel.ItemCategory == null)
            {
                return;
            }

            var visibilityMetadata = MetadataRegistry.GetItemCategoryMetadataAttributes(itemTempModel.ItemCategory.Template);
            if (visibilityMetadata == null)
            {
                // The item keeps its previous attributes when the category has no metadata.
                Log.Error($"No meta data found for item category {itemTempModel.ItemCategory}");
                return;
            }

            // Assemblies and non-assemblies use different attribute sets of the same category, so
            // this must be re-run whenever IsAssembly or the category changes.
            itemTempModel.MetadataAttributes = this.SelectItemCategoryContextMetadata(itemTempModel.IsAssembly, visibilityMetadata);
        }

        /// <summary>
        /// Selects the visibility metadata from the given item category metadata attributes depending on whether the item is assembly or not.
        /// </summary>
        /// <param name="isAssembly">Value indicating whether the given item has children.</param>
        /// <param name="categoryMetadata">Item category metadata attributes of given item whose child/without child attributes need to be selected.</param>
        /// <returns>Metadata attributes based on item category of the given item and whether the item is an assembly.</returns>
        private Dictionary<string, PropertyMetadataAttributes> SelectItemCategoryContextMetadata(bool isAssembly, ItemCategoryMetadataAttributes categoryMetadata)
        {
            categoryMetadata.ThrowIfNull(nameof(categoryMetadata));
            return isAssembly ? categoryMetadata.WithChildren : categoryMetadata.WithoutChildren;
        }

        /// <summary>
        /// Only when operation is not a child, should the parents workcenter value be assigned to child.
        /// </summary>
        /// <param name="itemTempModel">New/current item temp model.</param>
        /// <param name="changedStandardFields">Standard fields that were changed.</param>
        private static void AssignWorkCenterToChildItem(ItemTempModel itemTempModel, IDictionary<PropertyInfo, object> changedStandardFields)
        {
            // Only an internal activity directly below a process that has a work center inherits
            // that work center.
            if (itemTempModel.ItemCategory?.Template == ItemCategoryTemplate.InternalActivity)
            {
                if (itemTempModel.Parent != null)
                {
                    if (itemTempModel.Parent.ItemCategory?.Template == ItemCategoryTemplate.Process && itemTempModel.Parent.WorkCenter != null)
                    {
                        var oldWorkCenter = itemTempModel.WorkCenter;
                        itemTempModel.WorkCenter = itemTempModel.Parent.WorkCenter;
                        // The property is looked up through the standard field metadata, and only
                        // when it is found is the change recorded with the item's old work center.
                        var workcenterTypeProperty = MetadataRegistry.GetPropertiesOfStandardFieldsForModelType(itemTempModel.GetType(), true).FirstOrDefault(x => x.Name == "WorkCenter");
                        if (workcenterTypeProperty != null)
                        {
                            workcenterTypeProperty.SetValue(itemTempModel, itemTempModel.WorkCenter);
                            changedStandardFields.Add(workcenterTypeProperty, oldWorkCenter);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Initializes the custom field, standard field's (Quantity Manual, etc.) and overwritable formula field values.
        /// </summary>
        /// <param name="modelObject">IMetadataEnrichedObject whose values need to be initialized/adjusted.</param>
        public override void InitializeCustomFieldValues(IMetadataEnrichedObject modelObject)
        {
            // Metadata and its attributes are required by every rule below, so missing ones fail
            // early with an exception.
            modelObject.ThrowIfNull(nameof(modelObject));

            modelObject.Metadata.ThrowIfNull(nameof(modelObject.Metadata));
            modelObject.MetadataAttributes.ThrowIfNull(nameof(modelObject.MetadataAttributes));

            if (modelObject is ItemTempModel itemTempModel)
            {
                this.DetermineValues(itemTempModel);
            }
            else
            {
                Log.Error("Initialize values for objects other than ItemTempModel is not supported by the ItemTempModelService.");
            }
        }

        /// <summary>
        /// Adapt the custom field and formula field values during changing the item category.
        /// </summary>
        /// <param name="item">Item whose custom field and formula values needs to be adapted.</param>
        /// <param name="oldItemCategory">Previous item category.</param>
        /// <returns>Tuple containing dictionaries of standard and custom fields whose IsManual don't align with the IsValid-Metadata anymore and needs to be adjusted.</returns>
        internal Tuple<Dictionary<PropertyInfo, object>, Dictionary<ICustomFieldValue, Dictionary<CustomFieldComponent, object>>> AdaptCustomFieldAndFormulaValuesForChangingCategory(ItemTempModel item, ItemCategoryTemplate oldItemCategory)
        {
            // Validity is computed for the old category but with the current IsAssembly flag,
            // since only the category is changing here.
            var validForOldCategory = this.DetermineIsValidForItemCategory(item.IsAssembly, oldItemCategory);
            return this.DetermineValues(item, true, validForOldCategory);
        }

        /// <summary>
        /// Determines whether the flag/metadata AND the parameter isAssembly + the itemCategory makes a custom field/overwritable Standardfield valid for the itemCategory.
        /// Precondition: you can only use this method with DBFilter.ItemTemp.
        /// In the ItemTemp the standard fields and custom fields have a sepparated _visibility metadata, but only the custom fields contain only a isValid flag. This method adds for the standard fields having an _ISFORMULACOMPONENT_ flag,
        /// which are relevant regarding the formula, a combinition between both types of metadata.
        /// </summary>
        /// <param name="isAssembly">Value of the flag.</param>
        /// <param name="itemCategory">The Item Category.</param>
        /// <returns>Returns a dictionary with all keys of custom fields and relevant standard fields (see furhter description of the method) and the combination of the flag and their visilbity metadata.</returns>
        private Dictionary<string, bool> DetermineIsValidForItemCategory(bool isAssembly, ItemCategoryTemplate itemCategory)
        {
            var itemCategoryMetadata = MetadataRegistry.GetItemCategoryMetadataAttributes(itemCategory);
            var isValidDictionary = new Dictionary<string, bool>();

            if (itemCategoryMetadata != null)
            {
                var selectedVisibilityMetadata = this.SelectItemCategoryContextMetadata(isAssembly, itemCategoryMetadata);
                var customFields = MetadataRegistry.GetCustomFieldsForModelTypeOnly(itemTempModelType);

                // Only keys that are custom fields of this model type are taken from the
                // visibility metadata; other standard fields come from the loop below.
                foreach (var (key, value) in selectedVisibilityMetadata)
                {
                    if (customFields.ContainsKey(key))
                    {
                        isValidDictionary.Add(key, value.IsVisible);
                    }
                }

                foreach (var standardField in formulaOverwriteableStandardFieldsIsManual)
                {
                    // Standard fields are added only if some category drives them by formula and
                    // the selected visibility metadata has an entry for them.
                    if (formulaActiveInStandardField[standardField.Key] && selectedVisibilityMetadata.ContainsKey(standardField.Key))
                    {
                        isValidDictionary.Add(standardField.Key, selectedVisibilityMetadata[standardField.Key].IsVisible);
                    }
                }
            }

            return isValidDictionary;
        }

        /// <summary>
        /// Adapts the custom field and formula field values for the "IsAssembly" flag (e.g. leaf - bought part).
        /// </summary>
        /// <param name="item">Item whose custom field and formula values needs to be adapted.</param>
        /// <exception cref="System.ArgumentNullException"></exception>
        public void AdaptCustomFieldAndFormulaValuesForIsAssembly(ItemTempModel item)
        {
            if (item == null)
            {
                throw new ArgumentNullException($"The item with the id  is null");
            }

            var itemCategory = item.ItemCategory?.Template ?? ItemCategoryTemplate.CalculationVersion;
            // Here the category stays and IsAssembly is what changed, so the current category is
            // evaluated with the new IsAssembly value. Changes are not tracked in this case.
            var validForOldCategory = this.DetermineIsValidForItemCategory(item.IsAssembly, itemCategory);

            this.DetermineValues(item, false, validForOldCategory);
        }

        /// <summary>
        /// Determines the value of the IsManual flag for standard fields, the IsManual and Unit flag for CF fields.
        /// </summary>
        /// <param name="itemTempModel">The ItemTempModel.</param>
        /// <param name="trackChanges">Determines if changes should be tracked.</param>
        /// <param name="validForOldCategory">Determines if the field was valid for the previous item cateogry.</param>
        /// <returns>The changed values in a dictionary: old standard fields in Dictionary&lt;PropertyInfo, object>, old custom fields in Dictionary&lt;ICustomFieldValue, Dictionary&lt;string, object>>.</returns>
        private Tuple<Dictionary<PropertyInfo, object>, Dictionary<ICustomFieldValue, Dictionary<CustomFieldComponent, object>>> DetermineValues(ItemTempModel itemTempModel, bool trackChanges = false, Dictionary<string, bool> validForOldCategory = null)
        {
            var changedStandardFields = this.DetermineIsManualFlagForStandardFields(itemTempModel, trackChanges, validForOldCategory);

            var changedCustomFields = this.DetermineValuesForCustomFields(itemTempModel, trackChanges, validForOldCategory);

            return new Tuple<Dictionary<PropertyInfo, object>, Dictionary<ICustomFieldValue, Dictionary<CustomFieldComponent, object>>>(changedStandardFields, changedCustomFields);
        }

        private Dictionary<PropertyInfo, object> DetermineIsManualFlagForStandardFields(ItemTempModel item, bool trackChanges, Dictionary<string, bool> validForOldCategory)
        {
            // Without tracking, the result is null, and callers must not expect a dictionary.
            var changedValues = trackChanges ? new Dictionary<PropertyInfo, object>() : null;

            if (this.formulaActiveInStandardField[quantityDBPath])
            {
                item.QuantityIsManual = this.DetermineIsManualFlagForStandardField(quantityDBPath, item, item.QuantityIsManual, changedValues);
            }

            if (this.formulaActiveInStandardField[lotSizeDBPath])
            {
                item.LotSizeIsManual = this.DetermineIsManualFlagForStandardField(lotSizeDBPath, item, item.LotSizeIsManual, changedValues);
            }

            if (this.formulaActiveInStandardField[priceFixedPortionDBPath])
            {
                item.PriceFixedPortionIsManual = this.DetermineIsManualFlagForStandardField(priceFixedPortionDBPath, item, item.PriceFixedPortionIsManual, changedValues);
            }

            if (this.formulaActiveInStandardField[priceVariablePortionDBPath])
            {
                item.PriceVariablePortionIsManual = this.DetermineIsManualFlagForStandardField(priceVariablePortionDBPath, item, item.PriceVariablePortionIsManual, changedValues);
            }

            if (this.formulaActiveInStandardField[priceUnitDBPath])
            {
                item.PriceUnitIsManual = this.DetermineIsManualFlagForStandardField(priceUnitDBPath, item, item.PriceUnitIsManual, changedValues);
            }

            if (this.formulaActiveInStandardField[targetCostDBPath])
            {
                item.TargetCostIsManual = this.DetermineIsManualFlagForStandardField(targetCostDBPath, item, item.TargetCostIsManual, changedValues);
            }

            if (this.formulaActiveInStandardField[baseQuantityDBPath])
            {
                item.BaseQuantityIsManual = this.DetermineIsManualFlagForStandardField(baseQuantityDBPath, item, item.BaseQuantityIsManual, changedValues);
            }

            return changedValues;
        }

        private bool? DetermineIsManualFlagForStandardField(string fieldDBPath, ItemTempModel item, bool? oldValue, Dictionary<PropertyInfo, object> changedProperties)
        {
            // A field without metadata or attributes keeps its previous flag and is never recorded
            // as changed.
            if (item.Metadata.ContainsKey(fieldDBPath) && item.MetadataAttributes.ContainsKey(fieldDBPath))
            {
                var value = this.DetermineIsManualFlag(item.MetadataAttributes[fieldDBPath].IsVisible, oldValue, this.GetIsRolledUpValue(item, fieldDBPath), item.MetadataAttributes[fieldDBPath].HasFormula, item.IsAssembly);

                if (changedProperties != null)
                {
                    if (!Equals(oldValue, value))
                    {
                        // The key is the IsManual property, not the value property, so restoring
                        // sets the flag back to the recorded value.
                        if (!changedProperties.ContainsKey(formulaOverwriteableStandardFieldsIsManual[fieldDBPath]))
                        {
                            changedProperties.Add(formulaOverwriteableStandardFieldsIsManual[fieldDBPath], oldValue);
                        }
                        else
                        {
                            changedProperties[formulaOverwriteableStandardFieldsIsManual[fieldDBPath]] = oldValue;
                        }
                    }
                }

                return value;
            }

            return oldValue;
        }

        /// <summary>
        /// Determines the values for custom fields.
        /// </summary>
        /// <param name="item">The item, of which the custom fields are updated.</param>
        /// <param name="trackChanges">Determines if changes should be tracked.</param>
        /// <param name="validForOldCategory">Determines if tracked values are valid for old category.</param>
        /// <returns>Custom fields changed.</returns>
        private Dictionary<ICustomFieldValue, Dictionary<CustomFieldComponent, object>> DetermineValuesForCustomFields(ItemTempModel item, bool trackChanges, Dictionary<string, bool> validForOldCategory)
        {
            var changedValues = trackChanges ? new Dictionary<ICustomFieldValue, Dictionary<CustomFieldComponent, object>>() : null;

            foreach (var (key, customFieldValue) in item.DynamicProperties)
            {
                var metadataPath = MetadataAttributeParser.GetMetadataPathForColumnId(key, itemTempModelType);
                // Fields representing master data keep their IsManual flag; it is only recomputed
                // for other fields.
                var isDirectMasterDataRepresentant = CustomFieldValueService.IsMasterdataField(key);

                if (item.Metadata.ContainsKey(metadataPath) && item.MetadataAttributes.ContainsKey(metadataPath))
                {
                    var isVisibleForNewCategory = item.MetadataAttributes[metadataPath].IsVisible;
                    var isRolledUpValue = this.GetIsRolledUpValue(item, metadataPath);

                    // Read-only fields keep their value, unit and currency; only their IsManual
                    // flag may still be recomputed below.
                    if (!item.MetadataAttributes[metadataPath].IsReadOnly)
                    {
                        var oldValue = customFieldValue.GetValue();
                        // Null when the old category's validity map has no entry for this path.
                        bool? isValidForOldCategory = validForOldCategory != null && validForOldCategory.TryGetValue(metadataPath, out var isValid) ? isValid : null;
                        var newManualValue = this.DetermineManualValue(isDirectMasterDataRepresentant, isVisibleForNewCategory, isRolledUpValue, item.IsAssembly, item.MetadataAttributes[metadataPath].DefaultValue, oldValue, isValidForOldCategory);
                        customFieldValueService.SetCustomFieldValueManual(customFieldValue, newManualValue, item.Metadata[metadataPath], item.UnitOfMeasures, item.Currencies);
                        UpdateCustomFieldComponentInDictionary(customFieldValue, changedValues, CustomFieldComponent.Value, oldValue, customFieldValue.GetValue());

                        if (item.Metadata[metadataPath].UoMCurrencyReference is PlcPropertyMetadata uomOrCurrencyReference)
                        {
                            switch (uomOrCurrencyReference.PropertyType)
                            {
                                case PropertyType.UoM:
                                    var defaultUoM = ModelService.GetDefaultUnit<UnitOfMeasure>(item, uomOrCurrencyReference);
                                    var oldUoMValue = customFieldValue.ValueUoM;
                                    var newUoMValue = this.DetermineUoMValue(isDirectMasterDataRepresentant, isVisibleForNewCategory, defaultUoM, oldUoMValue, isValidForOldCategory);
                                    // A null result leaves the existing unit in place, so a
                                    // missing default never clears a unit.
                                    if (newUoMValue != null)
                                    {
                                        customFieldValue.ValueUoM = newUoMValue;
                                        UpdateCustomFieldComponentInDictionary(customFieldValue, changedValues, CustomFieldComponent.ValueUoM, oldUoMValue, customFieldValue.ValueUoM);
                                    }

                                    break;
                                case PropertyType.Currency:
                                    var defaultCurrency = item.CalculationVersion?.ReportCurrency;
                                    var currentCurrencyValue = customFieldValue.ValueCurrency;
                                    var newCurrencyValue = this.DetermineCurrencyValue(isDirectMasterDataRepresentant, isVisibleForNewCategory, defaultCurrency, currentCurrencyValue, isValidForOldCategory);
                                    // As with units, a null currency never overwrites the existing
                                    // one.
                                    if (newCurrencyValue != null)
                                    {
                                        customFieldValue.ValueCurrency = newCurrencyValue;
                                        UpdateCustomFieldComponentInDictionary(customFieldValue, changedValues, CustomFieldComponent.ValueCurrency, currentCurrencyValue, customFieldValue.ValueCurrency);
                                    }

                                    break;
                            }
                        }
                    }

                    if (!isDirectMasterDataRepresentant)
                    {
                        var oldIsManualValue = customFieldValue.ValueIsManual;
                        customFieldValue.ValueIsManual = this.DetermineIsManualFlag(isVisibleForNewCategory, customFieldValue.ValueIsManual, isRolledUpValue, item.MetadataAttributes[metadataPath].HasFormula, item.IsAssembly);
                        UpdateCustomFieldComponentInDictionary(customFieldValue, changedValues, CustomFieldComponent.ValueIsManual, oldIsManualValue, customFieldValue.ValueIsManual);
                    }
                }
                else
                {
                    // Such a field is skipped entirely and the remaining fields are still
                    // processed.
                    Log.Error($"Could not set _MANUAL and _UNIT values for field {metadataPath} due to missing metadata.");
                }
            }

            return changedValues;
        }

        /// <summary>
        /// Updates a changed custom field component in a dictionary.
        /// </summary>
        /// <param name="key">Key of changed item (custom field).</param>
        /// <param name="changedProperties">Changed values in a dictionary.</param>
        /// <param name="customFieldComponent">Changed property component.</param>
        /// <param name="oldValue">Old value of changed property component.</param>
        /// <param name="newValue">New value of changed property component.</param>
        private void UpdateCustomFieldComponentInDictionary(ICustomFieldValue key, Dictionary<ICustomFieldValue, Dictionary<CustomFieldComponent, object>> changedProperties, CustomFieldComponent customFieldComponent, object oldValue, object newValue)
        {
            // Records a component only when its value actually changed; two nulls count as equal,
            // and a null old value against a non-null new value counts as a change. The stored
            // entry holds the old value, so the caller can restore it, and a repeated entry for
            // the same field and component replaces the earlier old value.
            if (changedProperties != null && !(oldValue?.Equals(newValue) ?? newValue == null))
            {
                if (!changedProperties.ContainsKey(key))
                {
                    changedProperties.Add(key, new Dictionary<CustomFieldComponent, object>
                    {
                        { customFieldComponent, oldValue }
                    });
                }
                else
                {
                    if (!changedProperties[key].ContainsKey(customFieldComponent))
                    {
                        changedProperties[key].Add(customFieldComponent, oldValue);
                    }
                    else
                    {
                        changedProperties[key][customFieldComponent] = oldValue;
                    }
                }
            }
        }

        /// <summary>
        /// Determines the IsManual flag for an item temp model object, according to the metadata.
        /// </summary>
        /// <param name="isItemLevelRepresentativeOfCFonMasterData">Whether or not the passed item temp model object is representative for the CF on master data.</param>
        /// <param name="validForNewCategory">Whether or not the item temp model object is valid for the new item category.</param>
        /// <param name="rolledUp">Determines if _MANUAL value is rolled up.</param>
        /// <param name="isAssembly">Determines if item is an assembly.</param>
        /// <param name="defaultValue">The default value.</param>
        /// <param name="oldManualValue">The old manual value.</param>
        /// <param name="validForOldCategory">Determines if old value is valid.</param>
        /// <returns>New manual value.</returns>
        internal object DetermineManualValue(bool isItemLevelRepresentativeOfCFonMasterData, bool validForNewCategory, bool rolledUp, bool isAssembly, string defaultValue, object oldManualValue, bool? validForOldCategory)
        {
            // Same order as the IsManual rules. A field hidden for the new category keeps its
            // value untouched. A rolled-up value on an assembly is cleared to null so that it
            // comes from the roll-up. A value already valid for the old category is kept, and only
            // a field that becomes valid now receives the metadata default. A null
            // validForOldCategory, meaning the field had no entry for the old category, counts as
            // not valid and also takes the default.
            if (!validForNewCategory)
            {
                return oldManualValue;
            }

            if (rolledUp && isAssembly)
            {
                return null;
            }

            if (validForOldCategory == true)
            {
                return oldManualValue;
            }

            return defaultValue;
        }

        /// <summary>
        /// Determines the UoM value to be set, according to the metadata.
        /// </summary>
        /// <param name="isItemLevelRepresentativeOfCFonMasterData">Whether or not the passed item temp model object is representative for the CF on master data.</param>
        /// <param name="validForNewCategory">Whether or not the item temp model object is valid for the new item category.</param>
        /// <param name="defaultUoM">The default UoM of the field (e.g. Material.BaseUoM).</param>
        /// <param name="oldUoMValue">The value of the field UoM before the category update.</param>
        /// <param name="validForOldCategory">Whether or not the metadata object is valid for the item temp model object old item category.</param>
        /// <returns>The new UoM value to set.</returns>
        internal UnitOfMeasure DetermineUoMValue(bool isItemLevelRepresentativeOfCFonMasterData, bool validForNewCategory, UnitOfMeasure defaultUoM, UnitOfMeasure oldUoMValue, bool? validForOldCategory)
        {
            // Mirrors DetermineManualValue without the roll-up step: a unit of measure is kept
            // when the field is hidden now or was valid before; otherwise the default unit
            // applies.
            if (!validForNewCategory)
            {
                return oldUoMValue;
            }

            if (validForOldCategory == true)
            {
                return oldUoMValue;
            }

            return defaultUoM;
        }

        /// <summary>
        /// Determines the currency value to be set, according to the metadata.
        /// </summary>
        /// <param name="isItemLevelRepresentativeOfCFonMasterData">Whether or not the passed item temp model object is representative for the CF on master data.</param>
        /// <param name="validForNewCategory">Whether or not the item temp model object is valid for the new item category.</param>
        /// <param name="defaultCurrency">The default currency of the field (e.g. Material.TransactionCurrency or CalcVersion.ReportCurrency).</param>
        /// <param name="oldCurrencyValue">The value of the field UoM before the category update.</param>
        /// <param name="validForOldCategory">Whether or not the metadata object is valid for the item temp model object old item category.</param>
        /// <returns>The new currency value to set.</returns>
        internal Currency DetermineCurrencyValue(bool isItemLevelRepresentativeOfCFonMasterData, bool validForNewCategory, Currency defaultCurrency, Currency oldCurrencyValue, bool? validForOldCategory)
        {
            // Mirrors DetermineUoMValue for currencies; the default currency may be null when the
            // item has no calculation version.
            if (!validForNewCategory)
            {
                return oldCurrencyValue;
            }

            if (validForOldCategory == true)
            {
                return oldCurrencyValue;
            }

            return defaultCurrency;
        }

        /// <summary>
        /// Determines if the field should be manual.
        /// If value of flag changes, also the attribute 'IsValid' of metadata should be adjusted.
        /// </summary>
        /// <param name="validForNewCategory">Determines if flag is valid.</param>
        /// <param name="oldValue">Old value of the flag.</param>
        /// <param name="isRolledUpValue">Determines if the metadata object is rolled up.</param>
        /// <param name="usesFormulaForNewCategory">Tells if the new category contains a formula in the metadata.</param>
        /// <param name="isAssembly">Tells if the item temp model object is an assembly.</param>
        /// <returns>The new flag value.</returns>
        internal bool? DetermineIsManualFlag(bool validForNewCategory, bool? oldValue, bool isRolledUpValue, bool usesFormulaForNewCategory, bool isAssembly)
        {
            // Order matters: validity is checked first, so a field hidden for the category always
            // gets null. A rolled-up assembly field then always gets false, even if it has a
            // formula. A formula field keeps its previous flag, with null read as false. Any other
            // visible field is manual. For example, a visible leaf field with a formula and a null
            // flag gives false, and the same field without a formula gives true.
            if (!validForNewCategory)
            {
                return null;
            }

            if (isAssembly && isRolledUpValue)
            {
                return false;
            }

            if (usesFormulaForNewCategory)
            {
                return oldValue ?? false;
            }

            return true;
        }

        /// <summary>
        /// Gets the is rolled up value. Only assembly can has/need a rolled up value.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <param name="metadataPath">The metadata path of the field.</param>
        /// <returns>Determines whether metadata object is rolled up or not.</returns>
        private bool GetIsRolledUpValue(ItemTempModel item, string metadataPath)
        {
            // Only assemblies roll values up from their children, so a leaf always reports false.
            // A RollupTypeId that is missing, zero or negative means no roll-up.
            if (item.Metadata[metadataPath] is PlcPropertyMetadata itemMetadata)
            {
                if (item.IsAssembly)
                {
                    return itemMetadata.RollupTypeId.HasValue && itemMetadata.RollupTypeId > 0;
                }
                else
                {
                    return false;
                }
            }

            return false;
        }

        /// <summary>
        /// Loads the default values from metadata.
        /// </summary>
        /// <param name="item">Item whose standard fields (<see cref="priceFixedPortionDBPath"/>, <see cref="priceVariablePortionDBPath"/> and <see cref="priceUnitDBPath"/>) need to be updated with default values.</param>
        internal void LoadImportDefaultValues(ItemTempModel item)
        {
            // Items without metadata are left without default prices.
            if (item.Metadata == null || item.MetadataAttributes == null)
            {
                return;
            }

            foreach (var (key, value) in importDefaultValues)
            {
                // Defaults fill only editable fields that are still null; a value already set,
                // including a zero, is kept.
                if (item.MetadataAttributes.ContainsKey(key) && !item.MetadataAttributes[key].IsReadOnly)
                {
                    var convertedValue = TypeConversions.ConvertValueToPropertyType(item.MetadataAttributes[key].DefaultValue, value, item.UnitOfMeasures, item.Currencies);
                    if (convertedValue != null && value.GetValue(item) == null)
                    {
                        value.SetValue(item, convertedValue);
                    }
                }
            }

            // These fallbacks apply even when a field has no metadata: the price unit of measure
            // follows the quantity unit, the base quantity becomes 1, and the currency becomes the
            // report currency.
            item.PriceUnitUoM = item.PriceUnitUoM ?? item.QuantityUoM;
            item.BaseQuantity = item.BaseQuantity ?? 1;
            item.PriceTransactionCurrency = item.PriceTransactionCurrency ?? item.CalculationVersion?.ReportCurrency;
        }
    }
}
