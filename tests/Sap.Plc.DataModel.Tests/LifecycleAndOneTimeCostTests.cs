/*
 * Checks which attributes lifecycle configurations, lifecycle models and one-time product costs
 * report as read-only, and the default surcharge strategy. It also checks how the one-time cost
 * service numbers new project costs and links product costs to them by key. The constructor
 * initialises and clears the metadata registry before each test.
 */
using Sap.Plc.DataModel.Enums;
using Sap.Plc.DataModel.Lifecycle;
using Sap.Plc.DataModel.Master;
using Sap.Plc.DataModel.Services;
using Xunit;

namespace Sap.Plc.DataModel.Tests
{
    // J24: lifecycle configuration and periods; J25: one-time project and product costs.
    [Collection(ProcessState.Name)]
    public class LifecycleAndOneTimeCostTests
    {
        public LifecycleAndOneTimeCostTests()
        {
            MetadataRegistry.Initialize().GetAwaiter().GetResult();
            MetadataRegistry.Clear();
        }

        [Fact]
        public void LifecycleModelsLockTheirDerivedColumns()
        {
            // Assigning null to the surcharge strategy reads back as NoSurcharge.
            var configuration = new LifecycleConfigurationModel { MaterialPriceSurchargeStrategy = null };
            var lifecycle = new LifecycleModel();

            // The calculation name and total quantity unit are locked, while the one-time cost
            // stays editable.
            Assert.True(configuration.CheckAttributeIsReadOnly("LIFECYCLECONFIGURATION.CALCULATION.CALCULATION_NAME"));
            Assert.True(configuration.CheckAttributeIsReadOnly("LIFECYCLECONFIGURATION.TOTAL_QUANTITY_UOM"));
            Assert.False(configuration.CheckAttributeIsReadOnly("LIFECYCLECONFIGURATION.ONE_TIME_COST"));
            Assert.Equal(SurchargeStrategy.NoSurcharge, configuration.MaterialPriceSurchargeStrategy);
            Assert.True(lifecycle.CheckAttributeIsReadOnly("LIFECYCLEMODEL.PERIODS_VALUE_SUM"));
            Assert.False(lifecycle.CheckAttributeIsReadOnly("LIFECYCLEMODEL.OTHER"));
        }

        [Fact]
        public void ProjectCostsGetDescendingNegativeIdsAndProductCostsShareThem()
        {
            var project = new ProjectModelService().CreateExistingProject("P1");
            project.ControllingArea = new ControllingArea("CA1");
            var calculation = new CalculationModelService().CreateCalculation(5);
            calculation.Name = "Bike";
            var service = new OneTimeCostModelService();

            var firstCost = service.CreateOneTimeProjectCostModel(project);
            // Each new project cost gets a negative id one below the previous one. If the first is
            // x, the second is x - 1.
            var secondCost = service.CreateOneTimeProjectCostModel(project);
            // The product cost's key pairs the project cost's key with calculation id 5. It copies
            // the calculation name and starts unselected.
            var productCost = service.CreateOneTimeProductCostModel(secondCost, calculation);

            Assert.True(firstCost.OneTimeCostId < 0);
            Assert.Equal(firstCost.OneTimeCostId - 1, secondCost.OneTimeCostId);
            // A new project cost starts with a fixed portion of 100 and takes the project's id.
            Assert.True(firstCost.FixedCostPortion == 100m && firstCost.ProjectId == "P1");
            Assert.Same(project.ControllingArea, firstCost.ControllingArea);
            Assert.Equal((secondCost.Key, 5L), productCost.Key);
            Assert.Equal("Bike", productCost.CalculationName);
            Assert.False(productCost.IsSelected);
            // Equality follows the key: the same cost id and calculation id compare equal, while a
            // different cost id does not.
            Assert.Equal(new OneTimeProductCostModel(secondCost.OneTimeCostId, 5), productCost);
            Assert.NotEqual(new OneTimeProductCostModel(firstCost.OneTimeCostId, 5), productCost);
        }

        /// <summary>
        /// Cost to distribute is editable only when distribution is manual and the calculation has
        /// lifecycle quantities. If either is false, it is locked.
        /// </summary>
        [Theory]
        [InlineData(true, true, false)]
        [InlineData(true, false, true)]
        [InlineData(false, true, true)]
        public void CostToDistributeIsEditableOnlyForManualDistributionWithQuantities(bool manual, bool quantities, bool locked)
        {
            var productCost = new OneTimeProductCostModel(-1, 5)
            {
                IsLifecycleDistributionProjectManual = manual,
                HasLifecyleQuantitiesForCalculation = quantities,
            };

            Assert.Equal(locked, productCost.CheckAttributeIsReadOnly("ONETIMECOST_CALCULATION.COST_TO_DISTRIBUTE"));
        }

        [Fact]
        public void SelectionAndDistributionTypeLocksFollowTheSelection()
        {
            // A new product cost is unselected, and in that state both the selection and the
            // distribution type are locked.
            var productCost = new OneTimeProductCostModel(-1, 5);

            Assert.True(productCost.CheckAttributeIsReadOnly("ONETIMECOST_CALCULATION.IS_SELECTED"));
            Assert.True(productCost.CheckAttributeIsReadOnly("ONETIMECOST_CALCULATION.DISTRIBUTION_TYPE"));

            // Selecting the product cost unlocks both attributes.
            productCost.IsSelected = true;

            Assert.False(productCost.CheckAttributeIsReadOnly("ONETIMECOST_CALCULATION.IS_SELECTED"));
            Assert.False(productCost.CheckAttributeIsReadOnly("ONETIMECOST_CALCULATION.DISTRIBUTION_TYPE"));
        }
    }
}
