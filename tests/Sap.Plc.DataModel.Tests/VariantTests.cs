/*
 * Tests for variants built with VariantModelService from a calculation version, and for copying,
 * resetting and deleting them. The helper builds a version whose root item has a total quantity of
 * 10, with material items added below it. A plain variant gets a new negative id and is chosen. A
 * sum variant uses the undefined id, and its items are read-only. Resetting or deleting a sum
 * variant is expected to emit the variant's id on ResetSumVariantObservable. Change tracking is
 * expected to record only some header properties; a change to an item raises HasChanges on the
 * variant but not on its own ChangeTracker.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Sap.Plc.Common.Resources;
using Sap.Plc.DataModel.Enums;
using Sap.Plc.DataModel.Master;
using Sap.Plc.DataModel.Services;
using Sap.Plc.DataModel.Transactional;
using Sap.Plc.DataModel.Transactional.Calculation;
using Sap.Plc.DataModel.Transactional.Variants;
using Sap.Plc.DataModel.Utilities.ChangeTracking;
using Xunit;

namespace Sap.Plc.DataModel.Tests
{
    /// <summary>
    /// J22: variants built from a calculation version, copied, reset and deleted.
    /// </summary>
    [Collection(ProcessState.Name)]
    public class VariantTests
    {
        /// <summary>
        /// One service per test instance; each test that needs the observable subscribes to it
        /// itself.
        /// </summary>
        private readonly VariantModelService service = new VariantModelService(new VariantItemModelService());

        public VariantTests()
        {
            // Change tracking analyzes the model types in the assembly of VariantModelBase before
            // any variant is built.
            EntityChangeTracker.AnalyzeModelTypes(typeof(VariantModelBase).Assembly);
        }

        /// <summary>
        /// A version with a root (total quantity 10), two children and one grandchild.
        /// </summary>
        private static CalculationVersionModel CreateBaseVersion(string name, int childCount)
        {
            var version = new CalculationVersionModelService().CreateCalculationVersionModel(100);
            version.Name = name;
            version.SalesPrice = 99m;
            // The template of the root's category is CalculationVersion, and its TotalQuantity of
            // 10 becomes the quantity of the variant's root.
            var root = new ItemModel(1, Category(ItemCategoryTemplate.CalculationVersion), version) { TotalQuantity = 10m, IsActive = true };
            ItemModel parent = root;
            // Each new item is added under the previous one, so the items form one chain below the
            // root. A childCount of 3 gives ids 1, 2, 3 and 4.
            for (var id = 2; id < 2 + childCount; id++)
            {
                var child = new ItemModel(id, Category(ItemCategoryTemplate.Material), version) { IsActive = true };
                parent.ChildItems.Add(child);
                parent = child;
            }

            return version;
        }

        private static CustomItemCategory Category(ItemCategoryTemplate template)
        {
            // The category takes the template's name as its id and keeps the template.
            return new CustomItemCategory(template.ToString()) { Template = template };
        }

        [Fact]
        public void J22_CreateVariantFromVersionMirrorsItemsAndMarksRootWithBaseQuantity()
        {
            var version = CreateBaseVersion("Version A", 3);

            var variant = service.CreateVariant<VariantModel>(version);

            // A new plain variant is expected to have an id below -1; the sum variant test below
            // expects UndefinedId.
            Assert.True(variant.Id < -1);
            Assert.True(variant.IsChosen);
            Assert.Equal("Version A", variant.Name);
            Assert.Equal(99m, variant.SalesPrice);
            // The version's items are mirrored, so three children give ids 1 to 4.
            Assert.Equal(new long[] { 1, 2, 3, 4 }, variant.VariantItems.Select(i => i.Id).OrderBy(i => i));
            var root = Assert.Single(variant.VariantItems, i => i.IsRoot);
            Assert.Same(root, variant.RootItem);
            Assert.Equal(1, root.Id);
            Assert.Equal(10m, root.Quantity);
            // Only the root gets a quantity, taken from TotalQuantity and marked as a manual
            // value. All other items have none.
            Assert.Equal(VariantQuantityState.ManualValue, root.QuantityState);
            Assert.All(variant.VariantItems.Where(i => !i.IsRoot), i => Assert.Null(i.Quantity));
        }

        [Fact]
        public void SumVariantFromVersionHasReadOnlyItemsAndTheSharedSumId()
        {
            var variant = service.CreateVariant<VariantSumModel>(CreateBaseVersion("Version A", 2));

            Assert.Equal(TransactionalModelBase.UndefinedId, variant.Id);
            Assert.Equal(3, variant.VariantItems.Count);
            Assert.All(variant.VariantItems, i => Assert.True(i.IsReadOnly));
            Assert.True(variant.RootItem.IsRoot);
            Assert.Null(variant.RootItem.Quantity);
        }

        [Fact]
        public void CreateVariantWithIdKeepsIdExceptNegativeSumIds()
        {
            var variant = service.CreateVariant<VariantModel>(7);

            Assert.Equal(7, variant.Id);
            Assert.Empty(variant.VariantItems);
            Assert.Equal(VariantType.Default, variant.VariantType);
            // Negative ids given for a sum variant become -1, and positive ids are kept.
            Assert.Equal(-1, VariantModelFactory.Create<VariantSumModel>(-5).Id);
            Assert.Equal(5, VariantModelFactory.Create<VariantSumModel>(5).Id);
        }

        [Fact]
        public void CopyVariantCopiesItemsAsNewInstancesAndFindsTheRoot()
        {
            var version = CreateBaseVersion("Version A", 2);
            var source = service.CreateVariant<VariantModel>(version);
            source.Comment = "note";
            source.VariantItems.Single(i => i.Id == 2).Quantity = 4m;

            var copy = service.CopyVariant(source, version);

            Assert.NotEqual(source.Id, copy.Id);
            Assert.Equal("note", copy.Comment);
            Assert.Equal(3, copy.VariantItems.Count);
            // Intersect finds no item shared with the source, so the copy has items of its own.
            Assert.Empty(copy.VariantItems.Intersect(source.VariantItems));
            Assert.Equal(1, copy.RootItem.Id);
            Assert.True(copy.RootItem.IsRoot);
            Assert.Equal(10m, copy.RootItem.TotalQuantity);
            // The quantity of 4 set on item 2 of the source carries over, and every copied item is
            // expected to be Unchanged.
            Assert.Equal(4m, copy.VariantItems.Single(i => i.Id == 2).Quantity);
            Assert.All(copy.VariantItems, i => Assert.Equal(VariantItemState.Unchanged, i.ChangeState));
        }

        [Fact]
        public void CopyVariantStaysEmptyWhenNoItemHasTheBaseRootId()
        {
            var source = service.CreateVariant<VariantModel>(CreateBaseVersion("Version A", 1));
            var otherVersion = new CalculationVersionModelService().CreateCalculationVersionModel(200);
            // The other version's only item has id 50, not the source's root id 1. The copy
            // therefore finds no root and no items.
            new ItemModel(50, Category(ItemCategoryTemplate.CalculationVersion), otherVersion);

            var copy = service.CopyVariant(source, otherVersion);

            Assert.Empty(copy.VariantItems);
            Assert.Null(copy.RootItem);
        }

        [Fact]
        public void ResetSumVariantRebuildsItemsFromBaseVersionAndEmitsId()
        {
            var sum = service.CreateVariant<VariantSumModel>(CreateBaseVersion("Version A", 3));
            var oldItems = sum.VariantItems.ToList();
            sum.Comment = "old";
            sum.IsChosen = false;
            var emitted = new List<long>();
            service.ResetSumVariantObservable.Subscribe(emitted.Add);

            // Version B has one child, so after the reset the variant holds two new items in place
            // of the four old ones.
            service.ResetSumVariant(sum, CreateBaseVersion("Version B", 1));

            Assert.Equal(2, sum.VariantItems.Count);
            Assert.Empty(sum.VariantItems.Intersect(oldItems));
            Assert.Equal(Resource.XFLD_VariantHeader_VariantSum, sum.Name);
            Assert.Null(sum.Comment);
            Assert.True(sum.IsChosen);
            // IsChosen was set to false before the reset and back to true by it. It is the only
            // change the tracker is expected to record; the name and comment are not recorded.
            Assert.Equal(new[] { nameof(VariantModelBase.IsChosen) }, sum.ChangeTracker.ChangedProperties.Select(d => d.Name));
            Assert.Equal(new[] { sum.Id }, emitted);
        }

        [Fact]
        public void DeleteSumVariantUnchoosesItAndEmitsId()
        {
            var sum = service.CreateVariant<VariantSumModel>(CreateBaseVersion("Version A", 1));
            var emitted = new List<long>();
            service.ResetSumVariantObservable.Subscribe(emitted.Add);

            service.DeleteSumVariant(sum);

            Assert.False(sum.IsChosen);
            // Deleting only unchooses the sum variant; its two items remain.
            Assert.Equal(2, sum.VariantItems.Count);
            Assert.Equal(new[] { sum.Id }, emitted);
        }

        [Fact]
        public void ItemOrHeaderChangeMarksTrackedVariantChanged()
        {
            var variant = service.CreateVariant<VariantModel>(CreateBaseVersion("Version A", 2));
            variant.ClearTrackedChanges();
            variant.StartTrackingChanges();
            Assert.False(variant.HasChanges);

            variant.VariantItems.Single(i => i.Id == 3).Quantity = 2m;
            Assert.True(variant.HasChanges);
            // An item change marks the variant as changed, but its own header tracker stays clean.
            Assert.False(variant.ChangeTracker.HasChanges);

            variant.TotalCost = 5m;
            variant.Comment = "changed";
            // TotalCost is not tracked, so only Comment appears among the changed properties.
            Assert.Equal(new[] { nameof(VariantModelBase.Comment) }, variant.ChangeTracker.ChangedProperties.Select(d => d.Name));
        }

        [Fact]
        public void SumVariantDoesNotTrackSalesPrice()
        {
            var sum = service.CreateVariant<VariantSumModel>(CreateBaseVersion("Version A", 1));
            sum.ClearTrackedChanges();

            sum.SalesPrice = 5m;

            // A sum variant does not track SalesPrice, so setting it leaves the tracker without
            // changes.
            Assert.False(sum.ChangeTracker.HasChanges);
        }

        [Fact]
        public void RemoveVariantItemsEmptiesTheVariantWhenGivenItsOwnView()
        {
            var variant = service.CreateVariant<VariantModel>(CreateBaseVersion("Version A", 4));

            // The variant's own VariantItems collection is passed in. Every item is expected to be
            // removed, leaving it empty.
            variant.RemoveVariantItems(variant.VariantItems);

            Assert.Empty(variant.VariantItems);
        }
    }
}
