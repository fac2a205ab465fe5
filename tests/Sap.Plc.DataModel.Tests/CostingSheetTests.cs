/*
 * Tests for costing sheet rows. They check when an overhead row's cost portion and percentage
 * columns are read-only, which references sum and overhead rows list, and how the sheet's total
 * cost flag and description texts behave. Every test uses one new sheet "CS1" created in the
 * constructor.
 */
using System;
using Sap.Plc.DataModel.Master.Sheet;
using Xunit;

namespace Sap.Plc.DataModel.Tests
{
    /// <summary>
    /// J21: costing sheet rows, the overhead read-only rules and the total cost flags.
    /// </summary>
    [Collection(ProcessState.Name)]
    public class CostingSheetTests : MasterDataTestBase
    {
        /// <summary>
        /// Column ids that are passed to CheckAttributeIsReadOnly.
        /// </summary>
        private const string CostPortionColumn = "OVERHEAD.CREDIT_FIXED_COST_PORTION";

        private const string PercentageColumn = "OVERHEAD.OVERHEAD_PERCENTAGE";

        /// <summary>
        /// A new sheet for every test, because xUnit creates a new class instance per test.
        /// </summary>
        private readonly CostingSheet sheet;

        public CostingSheetTests()
        {
            this.sheet = new CostingSheet("CS1");
        }

        [Fact]
        public void OverheadWithoutDefaultCostPortionLeavesCostPortionEditable()
        {
            var ownPortion = new OverheadRow(Tuple.Create(1L, new Overhead(Tuple.Create("O1", this.sheet), false)));
            // With the second Overhead argument set to true, the cost portion column is read-only;
            // with false it stays editable.
            var defaultPortion = new OverheadRow(Tuple.Create(2L, new Overhead(Tuple.Create("O2", this.sheet), true)));

            Assert.False(ownPortion.CheckAttributeIsReadOnly(CostPortionColumn));
            Assert.True(defaultPortion.CheckAttributeIsReadOnly(CostPortionColumn));
        }

        [Fact]
        public void CustomOverheadLocksThePercentage()
        {
            // An overhead built without that argument leaves the percentage editable until a
            // custom text is set.
            var row = new OverheadRow(Tuple.Create(1L, new Overhead(Tuple.Create("O1", this.sheet))));
            Assert.False(row.CheckAttributeIsReadOnly(PercentageColumn));

            // Setting any custom text locks the percentage, while the custom column itself stays
            // editable.
            row.OverheadCustom = "formula";

            Assert.True(row.CheckAttributeIsReadOnly(PercentageColumn));
            Assert.False(row.CheckAttributeIsReadOnly("OVERHEAD.OVERHEAD_CUSTOM"));
        }

        [Fact]
        public void RowsListTheirReferences()
        {
            var baseRow = new Base(Tuple.Create("B1", this.sheet));
            var overhead = new Overhead(Tuple.Create("O1", this.sheet)) { Reference = baseRow };
            var sum = new Sum(Tuple.Create("S1", this.sheet));

            // References keep the order they were added in: first the single base row, then the
            // overhead from the list.
            sum.AddReference(baseRow);
            sum.AddReferences(new CostingSheetRow[] { overhead });

            Assert.Equal(new CostingSheetRow[] { baseRow, overhead }, sum.References);
            // The overhead lists its Reference as its only entry, and a base row lists none.
            Assert.Equal(new CostingSheetRow[] { baseRow }, overhead.References);
            Assert.Empty(baseRow.References);
            sum.ClearReferences();
            Assert.Empty(sum.References);
        }

        [Fact]
        public void TotalCostStaysEnabledAndTotalDescriptionsKeepTheirOwnTexts()
        {
            // Assigning false has no effect; the flag still reads true afterwards.
            this.sheet.IsTotalCostEnabled = false;
            this.sheet.Description = "Sheet";
            this.sheet.TotalCost2Description = "With overhead";

            Assert.True(this.sheet.IsTotalCostEnabled);
            // The third total description was never set and reads as an empty string rather than
            // null.
            Assert.Equal(("Sheet", "With overhead", ""), (this.sheet.Description, this.sheet.TotalCost2Description, this.sheet.TotalCost3Description));
        }
    }
}
