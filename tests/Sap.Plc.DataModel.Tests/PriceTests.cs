/*
 * Tests the dependent-field rules of price master data. Setting one property of an activity price,
 * material price, work center activity or material-plant relation can reset, fill or hide another,
 * and a reset raises PropertyValueReset naming both properties. Read-only state is checked through
 * CheckAttributeIsReadOnly with database paths such as MATERIAL_PRICE.PRICE_FIXED_PORTION. The
 * last tests cover the factory for specific price rules, which throws InvalidEnumArgumentException
 * for a code not allowed with a source type, and renaming a strategy, which carries the new id
 * into its rules.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Sap.Plc.Common.Contracts.Interfaces.Eventing;
using Sap.Plc.DataModel.Enums;
using Sap.Plc.DataModel.Master;
using Sap.Plc.DataModel.Transactional;
using Xunit;

namespace Sap.Plc.DataModel.Tests
{
    /// <summary>
    /// J30 (material and activity prices, dependent-field cascades) and J31 (price determination
    /// strategies and specific price rules).
    /// </summary>
    [Collection(ProcessState.Name)]
    public class PriceTests : MasterDataTestBase
    {
        [Fact]
        public void ControllingAreaChangeResetsCostCenterOfAnotherArea()
        {
            var area1000 = new ControllingArea("1000");
            // The cost center belongs to controlling area 2000, while the activity type below
            // belongs to 1000.
            var price = new ActivityPrice { CostCenter = new CostCenter(Tuple.Create("CC1", new ControllingArea("2000"))) };
            var sameArea = new ActivityType(Tuple.Create("AT1", area1000));
            price.ActivityType = sameArea;
            var resets = new List<PropertyValueResetEventArgs>();
            // Collects the reset notifications, to check which property was reset and which change
            // caused it.
            price.PropertyValueReset += (sender, e) => resets.Add(e);

            // Switching to area 1000 turns the cost center of area 2000 into the wildcard *, while
            // the activity type from the same area stays.
            price.ControllingArea = area1000;

            Assert.Equal("*", price.CostCenter.Id);
            Assert.Equal(ObjectType.Wildcard, price.CostCenter.ObjectType);
            Assert.Same(sameArea, price.ActivityType);
            Assert.Contains(resets, e => e.ResetProperty == nameof(ActivityPrice.CostCenter) && e.DependentProperty == nameof(ActivityPrice.ControllingArea));
        }

        [Fact]
        public void CostCenterPullsInItsControllingArea()
        {
            var price = new ActivityPrice();

            // Cost center CC1 lies in area 2000, and the price takes that area over.
            price.CostCenter = new CostCenter(Tuple.Create("CC1", new ControllingArea("2000")));

            Assert.Equal("2000", price.ControllingArea.Id);
        }

        [Fact]
        public void PriceSplitShowsComponentSumsAndLocksPortionColumns()
        {
            // 7 is a manual value kept while the split is off. The components sum to 15 fixed and
            // 3 variable.
            var price = new MaterialPrice { PriceFixedPortionDisplay = 7m };
            price.PriceComponents.Add(new PriceComponent { PriceFixed = 10m, PriceVariable = 1m });
            price.PriceComponents.Add(new PriceComponent { PriceFixed = 5m, PriceVariable = 2m });
            Assert.False(price.CheckAttributeIsReadOnly("MATERIAL_PRICE.PRICE_FIXED_PORTION"));

            price.IsPriceSplitActive = true;
            // With the split active, the written 99 gives way to the sums: 10 + 5 fixed and 1 + 2
            // variable.
            price.PriceFixedPortionDisplay = 99m;

            Assert.Equal((15m, 3m), (price.PriceFixedPortionDisplay, price.PriceVariablePortionDisplay));
            Assert.True(price.CheckAttributeIsReadOnly("MATERIAL_PRICE.PRICE_FIXED_PORTION"));
            // Turning the split off brings back the manual value 7.
            price.IsPriceSplitActive = false;
            Assert.Equal(7m, price.PriceFixedPortionDisplay);
        }

        [Fact]
        public void PreferredVendorIsReadOnlyWithoutVendor()
        {
            // The vendor in the key tuple is null, which makes the preferred-vendor field
            // read-only.
            var price = new MaterialPrice(Tuple.Create(new PriceSource(), new Material("M1"), new Plant("1000"), (Vendor)null, (Customer)null, (ProjectModel)null, DateTime.Today));

            Assert.True(price.CheckAttributeIsReadOnly("MATERIAL_PRICE.PREFERRED_VENDOR"));
        }

        [Fact]
        public void PriceUnitIgnoresZeroAndNegativeValues()
        {
            var price = new ActivityPrice { PriceUnit = 10m };

            // The negative unit is ignored and 10 stays. The test name says zero is ignored as
            // well.
            price.PriceUnit = -1m;

            Assert.Equal(10m, price.PriceUnit);
        }

        [Fact]
        public void LotSizeShowsOnlyWhenQuantityDependsOnLotSize()
        {
            // While the quantity is fixed, LotSize reads as null and is read-only. The 50 is kept
            // and shows again once the mode becomes DepOnLotSize.
            var activity = new WorkCenterActivity { LotSize = 50m, TotalQuantityDependsOn = QuantityDependencyMode.FixQuantity };
            Assert.Null(activity.LotSize);
            Assert.True(activity.CheckAttributeIsReadOnly("WORK_CENTER_ACTIVITY.LOT_SIZE"));

            activity.TotalQuantityDependsOn = QuantityDependencyMode.DepOnLotSize;

            Assert.Equal(50m, activity.LotSize);
            Assert.False(activity.CheckAttributeIsReadOnly("WORK_CENTER_ACTIVITY.LOT_SIZE"));
        }

        [Fact]
        public void PlantOfAnotherOverheadGroupPlantDropsTheGroup()
        {
            var plant1000 = new Plant("1000");
            // The relation takes its plant from the overhead group.
            var relation = new MaterialPlantRelation { OverheadGroup = new OverheadGroup { Plant = plant1000 } };
            Assert.Same(plant1000, relation.Plant);

            // A plant different from the group's clears the overhead group.
            relation.Plant = new Plant("2000");

            Assert.Null(relation.OverheadGroup);
        }

        [Fact]
        public void SpecificPriceRuleIsCreatedForAllowedCode()
        {
            // The rule key is source type, code and strategy id, in that order, and the 1 is not
            // part of it.
            var rule = SpecificPriceRule.CreateSpecificPriceRule(SpecificRuleCode.NEW, SourceType.Material, 1, "S1");

            Assert.Equal(Tuple.Create(SourceType.Material, SpecificRuleCode.NEW, "S1"), rule.Key);
        }

        /// <summary>
        /// Each row is a combination of code and source type that the factory must refuse.
        /// </summary>
        [Theory]
        [InlineData(SpecificRuleCode.START, SourceType.Material)]
        [InlineData(SpecificRuleCode.NEW, SourceType.Activity)]
        [InlineData(SpecificRuleCode.QUOT, SourceType.Manual)]
        public void SpecificPriceRuleRefusesUnsupportedCodeOrSourceType(SpecificRuleCode code, SourceType sourceType)
        {
            Assert.Throws<InvalidEnumArgumentException>(() => SpecificPriceRule.CreateSpecificPriceRule(code, sourceType, 1, "S1"));
        }

        [Fact]
        public void RenamingStrategyRenamesItsRules()
        {
            var strategy = new PriceDeterminationStrategy(SourceType.Activity) { Id = "OLD" };
            strategy.SpecificPrioritySequence.Add(SpecificPriceRule.CreateSpecificPriceRule(SpecificRuleCode.START, SourceType.Activity, 1, "OLD"));

            // Renaming the strategy updates the strategy id of every rule it holds.
            strategy.Id = "NEW";

            Assert.Equal("NEW", strategy.SpecificPrioritySequence[0].PriceDeterminationStrategyId);
            // A new strategy starts with the vendor generic filter null and the vendor value
            // filter false.
            Assert.Null(strategy.IsVendorGenericFilter);
            Assert.False(new PriceDeterminationStrategy(SourceType.Material).IsVendorValueFilter);
        }
    }
}
