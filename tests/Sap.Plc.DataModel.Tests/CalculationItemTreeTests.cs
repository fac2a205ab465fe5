/*
 * xUnit tests for the item tree of an open calculation version and for the helpers that walk it,
 * change it and insert into it. xUnit creates a fresh instance for each test, so the constructor
 * rebuilds the same tree every time. The root is of the calculation-version category and has two
 * material children; the first child has one material grandchild. The constructor also clears and
 * refills the static MetadataRegistry. The class joins the ProcessState collection, so it does not
 * run in parallel with other tests of that collection that share this process-wide state.
 */
using System;
using System.Collections.Generic;
using Sap.Plc.DataModel.Enums;
using Sap.Plc.DataModel.Master;
using Sap.Plc.DataModel.Metadata;
using Sap.Plc.DataModel.Services;
using Sap.Plc.DataModel.Transactional.Calculation;
using Sap.Plc.DataModel.Utilities;
using Xunit;

namespace Sap.Plc.DataModel.Tests
{
    // J19, J13: the item tree of an open version and its helpers.
    [Collection(ProcessState.Name)]
    public class CalculationItemTreeTests
    {
        /// <summary>
        /// The metadata path under which both categories register their quantity attributes.
        /// </summary>
        private const string QuantityPath = "ITEM.QUANTITY";

        /// <summary>
        /// Each category's Id is the integer value of its template, as Category builds it.
        /// </summary>
        private readonly CustomItemCategory rootCategory = Category("I5_CV", ItemCategoryTemplate.CalculationVersion);
        private readonly CustomItemCategory material = Category("I5_MAT", ItemCategoryTemplate.Material);
        private readonly CustomItemCategory process = Category("I5_PRC", ItemCategoryTemplate.Process);
        /// <summary>
        /// These fields are rebuilt for each test, so changes one test makes to the tree do not
        /// reach another.
        /// </summary>
        private readonly CalculationVersionTempModel version;
        private readonly ItemTempModel root;
        private readonly ItemTempModel first;
        private readonly ItemTempModel second;
        private readonly ItemTempModel grandchild;

        public CalculationItemTreeTests()
        {
            MetadataRegistry.Initialize().GetAwaiter().GetResult();
            // Clear runs after Initialize on every construction, as it also does in the weight
            // test's finally block, so each test registers its category attributes afresh.
            MetadataRegistry.Clear();
            User.Current = "ANNA";
            foreach (var template in new[] { ItemCategoryTemplate.Material, ItemCategoryTemplate.Process })
            {
                var attributes = new ItemCategoryMetadataAttributes();
                // Without children, a material item defaults its quantity to "1" and a process
                // item to "3". The category-change test reads 1m before the switch and 3m after
                // it.
                attributes.WithoutChildren.Add(QuantityPath, new PropertyMetadataAttributes((int)template, isVisible: true, isReadOnly: false, defaultValue: template == ItemCategoryTemplate.Process ? "3" : "1"));
                // Items that have children get quantity attributes that are visible but carry no
                // default.
                attributes.WithChildren.Add(QuantityPath, new PropertyMetadataAttributes((int)template, hasChildren: true, isVisible: true));
                MetadataRegistry.RegisterItemCategoryMetadataAttributes(template, attributes);
            }

            // The calculation name Bike and the version name V1 set below come back as "Bike - V1"
            // in the description test.
            var project = new ProjectModelService().CreateExistingProject("P1");
            var calculation = new CalculationModelService().CreateCalculation(project, 5);
            calculation.Name = "Bike";
            // EUR is the report currency that the currency test still expects on the leaf items.
            this.version = new CalculationVersionTempModel(new CalculationVersionTempModelService(), calculation, new Currency("EUR")) { Name = "V1" };
            // The root item is created first; the first test expects the version's RootItem to be
            // this item.
            this.root = new ItemTempModel(this.rootCategory, this.version);
            this.first = new ItemTempModel(this.material, this.version);
            this.second = new ItemTempModel(this.material, this.version);
            this.grandchild = new ItemTempModel(this.material, this.version);
            // Adding to ChildItems sets each child's Parent through the collection's InsertItem.
            // After these lines root holds first and second, and first holds grandchild.
            this.root.ChildItems.Add(this.first);
            this.root.ChildItems.Add(this.second);
            this.first.ChildItems.Add(this.grandchild);
        }

        private static CustomItemCategory Category(string code, ItemCategoryTemplate template)
        {
            return new CustomItemCategory(code) { Id = (int)template, Template = template };
        }

        [Fact]
        public void RootItemOfTheVersionHoldsTheTree()
        {
            Assert.Same(this.root, this.version.RootItem);
            Assert.Same(this.first, this.grandchild.Parent);
            // Ancestors are expected nearest first: the parent, then the root.
            Assert.Equal(new[] { this.first, this.root }, this.grandchild.GetAncestors());
            // Descendants are expected depth first: first, then its child grandchild, then second.
            Assert.Equal(new[] { this.first, this.grandchild, this.second }, this.root.GetDescendants());
            Assert.True(this.first.IsAssembly && !this.second.IsAssembly);
        }

        [Fact]
        public void ReportingCurrencyChangeReachesAssembliesButNotLeaves()
        {
            var usd = new Currency("USD");

            // The new currency is expected on the version and on the items that have children
            // (root and first), while second and grandchild stay at EUR.
            this.version.ChangeReportingCurrencyAndAdaptAssemblies(usd);

            Assert.Same(usd, this.version.ReportCurrency);
            Assert.True(this.root.PriceTransactionCurrency == usd && this.first.PriceTransactionCurrency == usd);
            Assert.Equal("EUR", this.second.PriceTransactionCurrency.Key);
            Assert.Equal("EUR", this.grandchild.PriceTransactionCurrency.Key);
        }

        [Fact]
        public void ReplaceChildTakesThePositionOfADirectChildOnly()
        {
            var replacement = new ItemTempModel(this.material, this.version);

            // grandchild is not a direct child of root, so the first call returns false and
            // changes nothing; only the second call swaps first out.
            Assert.False(this.root.ReplaceChild(this.grandchild, replacement));
            Assert.True(this.root.ReplaceChild(this.first, replacement));

            Assert.Equal(new[] { replacement, this.second }, this.root.ChildItems);
            Assert.Same(this.root, replacement.Parent);
            // The removed child loses its Parent, as ItemChildCollection.SetItem releases the item
            // it overwrites.
            Assert.Null(this.first.Parent);
        }

        [Fact]
        public void CloneIsADeepCopyThatSharesNoChildren()
        {
            var clone = (ItemTempModel)this.first.Clone();

            var clonedChild = Assert.Single(clone.ChildItems);
            Assert.NotSame(this.grandchild, clonedChild);
            Assert.Same(clone, clonedChild.Parent);
            // The original grandchild keeps first as its parent, so cloning copied it instead of
            // moving it.
            Assert.Same(this.first, this.grandchild.Parent);
        }

        [Fact]
        public void ItemFollowsTheUnitsAndCurrenciesOfItsCurrentVersion()
        {
            var other = new CalculationVersionTempModel(new CalculationVersionTempModelService(), this.version.Calculation, new Currency("EUR"));
            // second now belongs to other, so setting other's MasterDataContainer is expected to
            // raise UnitOfMeasures and then Currencies on second, in that order.
            this.second.CalculationVersion = other;
            var raised = new List<string>();
            this.second.PropertyChanged += (sender, e) => raised.Add(e.PropertyName);

            other.MasterDataContainer = new MasterDataContainer();

            Assert.Equal(new[] { nameof(ItemTempModel.UnitOfMeasures), nameof(ItemTempModel.Currencies) }, raised);
        }

        [Fact]
        public void ChangeItemCategorySwitchesMetadataAndReturnsTheValuesToRestore()
        {
            Assert.Equal(1m, this.second.Quantity);

            // Item1 of the result is expected to hold the previous property values; here Quantity
            // maps to its old 1m.
            var restore = this.second.ChangeItemCategory(this.process);

            Assert.Same(MetadataRegistry.GetItemCategoryMetadataAttributes(ItemCategoryTemplate.Process).WithoutChildren, this.second.MetadataAttributes);
            Assert.Equal(3m, this.second.Quantity);
            Assert.Contains(restore.Item1, change => change.Key.Name == nameof(ItemTempModel.Quantity) && 1m.Equals(change.Value));
        }

        [Fact]
        public void ChangeItemCategoryGivesACustomFieldUnknownToTheOldCategoryItsNewDefault()
        {
            const string WeightPath = "ITEM.CUST_WEIGHT";
            MetadataRegistry.RegisterPropertyMetadataForType(typeof(ItemTempModel), new Dictionary<string, PlcPropertyMetadata>
            {
                [WeightPath] = new PlcPropertyMetadata("", businessObject: "Item", columnId: "CUST_WEIGHT", isCustom: true, semanticDataType: SemanticDataType.Decimal)
            });
            // TextItem gets empty attributes, so the weight field has no default on the text item;
            // the test then sets it to 7 by hand.
            MetadataRegistry.RegisterItemCategoryMetadataAttributes(ItemCategoryTemplate.TextItem, new ItemCategoryMetadataAttributes());
            // This adds the 2.5 default to the registered Material attributes object itself, so
            // the change stays in the registry until Clear runs.
            MetadataRegistry.GetItemCategoryMetadataAttributes(ItemCategoryTemplate.Material).WithoutChildren
                .Add(WeightPath, new PropertyMetadataAttributes((int)ItemCategoryTemplate.Material, isVisible: true, isReadOnly: false, defaultValue: "2.5"));
            // The finally block clears the registry so that the weight field and the TextItem
            // attributes do not reach other tests.
            try
            {
                var text = new ItemTempModel(Category("I5_TXT", ItemCategoryTemplate.TextItem), this.version);
                this.root.ChildItems.Add(text);
                var weight = text.DynamicProperties["CUST_WEIGHT"];
                weight.SetValue(7m);

                var restore = text.ChangeItemCategory(this.material);

                Assert.Equal(2.5m, weight.GetValue());
                // Item2 is keyed by the custom field and then by its component, and it keeps the
                // old 7 for restoring.
                Assert.Equal(7m, restore.Item2[weight][CustomFieldComponent.Value]);
            }
            finally
            {
                MetadataRegistry.Clear();
            }
        }

        [Fact]
        public void ChangeItemCategoryIsRefusedForTheRootAndSkippedWhenUnchanged()
        {
            // Switching to the same category returns null rather than empty restore sets.
            Assert.Null(this.second.ChangeItemCategory(this.material));
            Assert.Throws<InvalidOperationException>(() => this.root.ChangeItemCategory(this.material));

            // Switching to a referenced-version category is expected to return two empty restore
            // sets.
            var toReference = this.second.ChangeItemCategory(Category("I5_REF", ItemCategoryTemplate.ReferencedVersion));

            Assert.Empty(toReference.Item1);
            Assert.Empty(toReference.Item2);
        }

        [Fact]
        public void DeactivatingAnItemDeactivatesItsSubtreeAndAssembliesAndCanBeUndone()
        {
            // second is already inactive here. Deactivating first is then expected to take its
            // child grandchild and the assembly root inactive with it.
            this.second.IsActive = false;

            var changed = this.first.AdjustIsActiveHierarchical(false);

            Assert.False(this.grandchild.IsActive || this.first.IsActive || this.root.IsActive);
            // The changed items are expected in the order grandchild, first, root;
            // UndoAdjustIsActive takes this same list back.
            Assert.Equal(new[] { this.grandchild, this.first, this.root }, changed);

            this.first.UndoAdjustIsActive(changed);

            Assert.True(this.grandchild.IsActive && this.first.IsActive && this.root.IsActive);
        }

        [Fact]
        public void PersistedItemOfTheRootCategoryBecomesTheVersionRoot()
        {
            var persisted = new CalculationVersionModelService().CreateCalculationVersionModel(7);
            var rootItem = new ItemModel(1, this.rootCategory, persisted);
            var child = new ItemModel(2, this.material, persisted);

            // Adding the child to a persisted item sets its Parent in the same way as for temp
            // items.
            rootItem.ChildItems.Add(child);

            Assert.Same(rootItem, persisted.RootItem);
            Assert.Same(rootItem, child.Parent);
            // A persisted item without a version is rejected.
            Assert.Throws<ArgumentNullException>(() => new ItemModel(3, this.material, null));
        }

        [Fact]
        public void DescriptionFallsBackOnTheMasterDataOfTheCategory()
        {
            // This item is not added to the tree; its description comes only from its process and
            // work center.
            var item = new ItemTempModel(this.process, this.version) { Process = new Process { Description = "Drill" }, WorkCenter = new WorkCenter { Description = "WC1" } };
            this.root.Description = "Old";
            this.second.Material = new Material { Description = "Steel" };
            this.second.Description = "Own";

            // A process item joins the process and work center descriptions with " - ".
            Assert.Equal("Drill - WC1", item.GetItemDescriptionBasedOnItemCategory());
            // The root's own "Old" is not used. The description comes from the calculation and
            // version names, and the root's Description ends up null.
            Assert.Equal("Bike - V1", this.root.GetItemDescriptionBasedOnItemCategory());
            Assert.Null(this.root.Description);
            // An item's own description wins over its material's description.
            Assert.Equal("Own", this.second.GetItemDescriptionBasedOnItemCategory());
        }

        /// <summary>
        /// second sits at index 1 under root. Before gives root and index 1, After gives root and
        /// index 2, and AsChild gives second itself and index 0.
        /// </summary>
        [Theory]
        [InlineData(ItemPosition.Before, true, 1)]
        [InlineData(ItemPosition.After, true, 2)]
        [InlineData(ItemPosition.AsChild, false, 0)]
        public void InsertPositionGivesParentAndIndex(ItemPosition position, bool intoParent, int index)
        {
            var target = this.second;

            var (parent, insertIndex) = position.GetInsertParentAndIndexForItemPosition(target);

            Assert.Same(intoParent ? this.root : target, parent);
            Assert.Equal(index, insertIndex);
        }

        [Fact]
        public void InsertPositionRulesForRootAndReferencedVersion()
        {
            var reference = new ItemTempModel(Category("I5_REF", ItemCategoryTemplate.ReferencedVersion), this.version);
            this.root.ChildItems.Add(reference);

            // The root takes no siblings, so it accepts only AsChild.
            Assert.False(ItemPosition.After.IsValidInsertPosition(this.root) || ItemPosition.Before.IsValidInsertPosition(this.root));
            Assert.True(ItemPosition.AsChild.IsValidInsertPosition(this.root));
            // A referenced-version item cannot take children.
            Assert.False(ItemPosition.AsChild.IsValidInsertPosition(reference));
            // A null position resolves to AsChild for the root and to After for any other item.
            Assert.Equal(ItemPosition.AsChild, ((ItemPosition?)null).ResolvePositionForTargetItem(this.root));
            Assert.Equal(ItemPosition.After, ((ItemPosition?)null).ResolvePositionForTargetItem(this.second));
        }
    }
}
