/*
 * Each test gets a fresh project, calculation, temporary EUR version and one item attached to that
 * version. It then checks how the item derives its price and totals from portions, how calculation
 * results are cloned and cleared, and how projects, calculations and versions become cockpit
 * entries. Update refreshes those entries in place. The tests run in the process-state collection
 * because they set shared static state: the metadata registry, the current user and the status
 * object pool.
 */
using Sap.Plc.DataModel.Enums;
using Sap.Plc.DataModel.Master;
using Sap.Plc.DataModel.Master.Sheet;
using Sap.Plc.DataModel.Services;
using Sap.Plc.DataModel.Transactional;
using Sap.Plc.DataModel.Transactional.Calculation;
using Sap.Plc.DataModel.Transactional.Cockpit;
using Xunit;

namespace Sap.Plc.DataModel.Tests
{
    // J20: cost and price figures of an item; J23: cockpit entries.
    [Collection(ProcessState.Name)]
    public class ItemFiguresAndCockpitTests
    {
        private readonly CalculationModel calculation;
        private readonly CalculationVersionTempModel version;
        private readonly ItemTempModel item;

        /// <summary>
        /// xUnit builds a new instance for each test, so every test starts from new models. The
        /// registry is initialised and cleared, and the current user is set, before any model is
        /// created.
        /// </summary>
        public ItemFiguresAndCockpitTests()
        {
            MetadataRegistry.Initialize().GetAwaiter().GetResult();
            MetadataRegistry.Clear();
            User.Current = "ANNA";
            var project = new ProjectModelService().CreateExistingProject("P1");
            this.calculation = new CalculationModelService().CreateCalculation(project, 5);
            this.version = new CalculationVersionTempModel(new CalculationVersionTempModelService(), this.calculation, new Currency("EUR"));
            // The item uses the calculation-version template and belongs to the version. The
            // version-entry test reads its totals through the version.
            this.item = new ItemTempModel(new CustomItemCategory("I5_CV") { Template = ItemCategoryTemplate.CalculationVersion }, this.version);
        }

        [Fact]
        public void PriceTakesTheManualPortionUnlessThePriceSplitIsActive()
        {
            this.item.PriceFixedPortion = 10;
            this.item.PriceFixedPortionCalculated = 12;
            this.item.PriceFixedPortionIsManual = true;
            this.item.PriceVariablePortionIsManual = false;
            this.item.PriceVariablePortionCalculated = 5;

            // With the split inactive, the price is the manual fixed portion 10 plus the
            // calculated variable portion 5, giving 15. The calculated fixed value 12 is ignored
            // because the fixed portion is marked manual.
            Assert.Equal(15m, this.item.Price);

            this.item.IsPriceSplitActive = true;

            // With the split active, the manual flag no longer applies: calculated 12 plus
            // calculated 5 gives 17.
            Assert.Equal(17m, this.item.Price);
        }

        [Fact]
        public void TotalsCountMissingPortionsAsZero()
        {
            // Null portions count as zero instead of making the totals null: TotalCost is 10 and
            // TotalCost2 is 4.
            this.item.UpdateTotalCost(10, null, null, 4, null, null);
            // Here too the null is counted as zero, so OtherCost ends at 7.
            this.item.UpdateOtherCost(null, 7);

            Assert.Equal(10m, this.item.TotalCost);
            Assert.Equal(4m, this.item.TotalCost2);
            Assert.Equal(7m, this.item.OtherCost);
        }

        [Fact]
        public void CalculationResultUpdatesClearsAndClones()
        {
            var result = new CalculationResult();
            // The portions 10 and 5 sum to a Total of 15, and Total2 reads 1.
            result.Update(10, 5, 1, null, null, null);
            // The clone is taken before Clear to show it is independent: it keeps 15 and 1 after
            // the original is cleared.
            var copy = (CalculationResult)result.Clone();

            result.Clear();

            Assert.Null(result.FixedPortion);
            // After Clear the portions read null while Total reads 0, not null.
            Assert.Equal(0m, result.Total);
            Assert.Equal(15m, copy.Total);
            Assert.Equal(1m, copy.Total2);
        }

        [Fact]
        public void CostingSheetResultsAreKeptOnlyWhileTheVersionHasACostingSheet()
        {
            this.version.CostingSheet = new CostingSheet("CS1");
            this.item.CostingSheetCalculationResults.Add("R1", new CalculationResult(1, 2, null, null, null, null));
            // Cloning the item copies its costing-sheet results entry by entry, so the clone holds
            // a different CalculationResult under "R1".
            var clone = (ItemTempModel)this.item.Clone();

            Assert.NotSame(this.item.CostingSheetCalculationResults["R1"], clone.CostingSheetCalculationResults["R1"]);

            // Taking the costing sheet away from the version empties the item's costing-sheet
            // results.
            this.version.CostingSheet = null;

            Assert.Empty(this.item.CostingSheetCalculationResults);
        }

        [Fact]
        public void ProjectEntryFollowsTheProject()
        {
            var project = new ProjectModelService().CreateExistingProject("P2");
            project.ProjectName = "Bikes";

            // The entry is taken before the rename. Update(project) then returns the same entry,
            // now holding the new name and a non-empty state.
            var entry = project.ToCockpitItemModel();
            project.ProjectName = "E-Bikes";
            project.NumberOfCalculations = 1;

            Assert.Equal(CockpitItemType.Project, entry.Type);
            // A project with no calculations gives an empty entry; once NumberOfCalculations is 1,
            // it no longer does.
            Assert.True(entry.IsEmpty);
            Assert.Same(entry, entry.Update(project));
            Assert.Equal("E-Bikes", entry.Name);
            Assert.False(entry.IsEmpty);
        }

        [Fact]
        public void CalculationEntryWorksWithAndWithoutACurrentVersion()
        {
            this.calculation.Name = "Bike";

            var entry = this.calculation.ToCockpitItemModel();

            // The calculation has no current version yet, so its entry carries no version id.
            Assert.Null(entry.CurrentCalculationVersionId);

            this.calculation.CurrentCalculationVersion = this.version;
            // The id is set after the version is assigned, and a new entry still reads 9, so the
            // id is taken when the entry is built.
            this.version.Id = 9;

            Assert.Equal(9, this.calculation.ToCockpitItemModel().CurrentCalculationVersionId);
        }

        [Fact]
        public void VersionEntryTakesRootTotalsFlagsAndStatus()
        {
            var status = new Status("I5_DONE");
            // The status goes into the shared object pool, and the entry is expected to hold that
            // very instance.
            PooledMasterModel<string, Status>.ObjectPool.AddObject(status.Key, status);
            // With both flags set, the entry reports a variant matrix, counts as generated and is
            // not manual.
            this.version.VersionType = CalculationVersionType.VariantBase | CalculationVersionType.GeneratedFromVariant;
            this.version.Status = status;
            this.item.UpdateTotalCost(10, 5, null, null, null, null);

            var entry = this.version.ToCockpitItemModel();

            Assert.Equal(CockpitItemType.CalculationVersion, entry.Type);
            // The root item's 10 and 5 come through as a TotalCost of 15.
            Assert.Equal(15m, entry.TotalCost);
            Assert.True(entry.HasVariantMatrix && entry.IsGenerated && !entry.IsManual);
            Assert.Same(status, entry.Status);
            Assert.True(entry.IsEmpty);

            // Once lifecycles exist, an updated entry is no longer empty.
            this.version.HasLifecycles = true;

            Assert.False(entry.Update(this.version).IsEmpty);
        }

        [Fact]
        public void VersionEntryWithoutRootItemIsALifecycleEntryForLifecycleTypes()
        {
            // A version made by the model service with id 7 has no root item attached.
            var persisted = new CalculationVersionModelService().CreateCalculationVersionModel(7, this.calculation);
            persisted.VersionType = CalculationVersionType.ManualLifecycleVersion;

            var entry = persisted.ToCockpitItemModel();

            // Without a root item, a lifecycle version type produces a LifecycleVersion entry with
            // no TotalCost.
            Assert.Equal(CockpitItemType.LifecycleVersion, entry.Type);
            Assert.True(entry.IsManual);
            Assert.Null(entry.TotalCost);
            Assert.Null(entry.Update(persisted).createdBy);
        }
    }
}
