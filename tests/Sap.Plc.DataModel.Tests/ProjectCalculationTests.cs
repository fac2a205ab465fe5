/*
 * Tests for the project, calculation and calculation version services, checked through the models
 * they return. The constructor prepares the shared metadata registry and sets the current user to
 * "ANNA" before each test, and the default calculation name depends on that user. Project defaults
 * come from a DefaultSettingsRegistry holding user and global settings. Temporary calculation
 * versions are expected to take their report currency, valuation date, material price strategy and
 * exchange rate type from the project of their calculation. The class joins the ProcessState
 * collection, so its tests never run alongside other tests that change the same process-wide
 * state.
 */
using System;
using Sap.Plc.DataModel.Enums;
using Sap.Plc.DataModel.Master;
using Sap.Plc.DataModel.Messages;
using Sap.Plc.DataModel.Services;
using Sap.Plc.DataModel.Settings;
using Sap.Plc.DataModel.Transactional;
using Sap.Plc.DataModel.Transactional.Calculation;
using Xunit;

namespace Sap.Plc.DataModel.Tests
{
    // J15, J16, J17: projects, calculations and versions made through their services.
    [Collection(ProcessState.Name)]
    public class ProjectCalculationTests
    {
        /// <summary>
        /// One instance is shared so that Assert.Same can check that a project or version holds
        /// this exact currency object.
        /// </summary>
        private readonly Currency euro = new Currency("EUR");

        public ProjectCalculationTests()
        {
            // A constructor cannot await, so Initialize is run to completion here before Clear is
            // called.
            MetadataRegistry.Initialize().GetAwaiter().GetResult();
            MetadataRegistry.Clear();
            // DefaultCalculationIsNamedForTheCurrentUser expects the name "Calculation ANNA",
            // which is built from this value.
            User.Current = "ANNA";
        }

        /// <summary>
        /// Pairs the settings with a new LockStatusContainer, the tuple shape the
        /// DefaultSettingsRegistry properties take.
        /// </summary>
        private static Tuple<LockStatusContainer, DefaultSettings> Settings(DefaultSettings settings)
        {
            return Tuple.Create(new LockStatusContainer(), settings);
        }

        /// <summary>
        /// The user settings set only a plant, yet the expected project takes neither the
        /// controlling area nor the currency from the global settings; only the lifecycle interval
        /// comes from the global side, Monthly here.
        /// </summary>
        [Fact]
        public void NewProjectTakesUserDefaultsFieldByFieldAndTheIntervalFromGlobal()
        {
            var plant = new Plant("1000");
            var registry = new DefaultSettingsRegistry
            {
                UserDefaultSettingsData = Settings(new DefaultSettings { Plant = plant }),
                GlobalDefaultSettingsData = Settings(new DefaultSettings { ControllingArea = new ControllingArea("CA1"), Currency = this.euro, LifecyclePeriodInterval = LifecyclePeriodInterval.Monthly }),
            };

            var project = new ProjectModelService(registry).CreateNewProjectWithDefaults();

            Assert.Same(plant, project.Plant);
            Assert.Null(project.ControllingArea);
            Assert.Null(project.ReportingCurrency);
            Assert.Equal(LifecyclePeriodInterval.Monthly, project.LifecyclePeriodInterval);
            Assert.False(project.IsPersisted);
            Assert.True(project.IsWritable);
        }

        /// <summary>
        /// With empty user settings, the controlling area and currency come from the global
        /// settings. No interval is set there, so Yearly is expected.
        /// </summary>
        [Fact]
        public void NewProjectTakesGlobalDefaultsWhenNoUserFieldIsSetAndFallsBackToYearly()
        {
            var area = new ControllingArea("CA1");
            var registry = new DefaultSettingsRegistry
            {
                UserDefaultSettingsData = Settings(new DefaultSettings()),
                GlobalDefaultSettingsData = Settings(new DefaultSettings { ControllingArea = area, Currency = this.euro }),
            };

            var project = new ProjectModelService(registry).CreateNewProjectWithDefaults();

            Assert.Same(area, project.ControllingArea);
            Assert.Same(this.euro, project.ReportingCurrency);
            Assert.Equal(LifecyclePeriodInterval.Yearly, project.LifecyclePeriodInterval);
        }

        [Fact]
        public void ExistingProjectIsPersistedAndRefusesANullId()
        {
            var service = new ProjectModelService();

            var project = service.CreateExistingProject("P1");

            // The id given to CreateExistingProject is what ToString returns.
            Assert.Equal("P1", project.ToString());
            Assert.True(project.IsPersisted);
            Assert.Throws<ArgumentNullException>(() => service.CreateExistingProject(null));
        }

        [Fact]
        public void DefaultCalculationIsNamedForTheCurrentUser()
        {
            var project = new ProjectModelService().CreateExistingProject("P1");

            var calculation = new CalculationModelService().CreateDefaultCalculation(project);

            Assert.Equal("Calculation ANNA", calculation.Name);
            // A calculation that has not yet been saved is expected to have id -1.
            Assert.Equal(-1, calculation.Id);
            Assert.Same(project, calculation.Project);
        }

        [Fact]
        public void CalculationIsAddedToItsProjectAndVersionOnlyOncePerId()
        {
            var project = new ProjectModelService().CreateExistingProject("P1");
            var calculation = new CalculationModelService().CreateCalculation(project, 5);
            var versionService = new CalculationVersionModelService();

            versionService.CreateCalculationVersionModel(7, calculation);
            // The second call uses the same version id 7. Neither the version nor the calculation
            // may be added a second time.
            versionService.CreateCalculationVersionModel(7, calculation);

            Assert.Same(calculation, Assert.Single(project.Calculations));
            Assert.Equal(7, Assert.Single(calculation.CalculationVersions).Id);
        }

        [Fact]
        public void NewTempVersionTakesItsDefaultsFromTheProject()
        {
            var calculation = CalculationOfProject(out var project);
            var usd = new Currency("USD");

            // A null material strategy lets the project's strategy apply. In the second
            // constructor call the third positional argument is a currency, and it replaces the
            // project's reporting currency.
            var fromProject = new CalculationVersionTempModel(new CalculationVersionTempModelService(), calculation, materialStrategy: null);
            var withCurrency = new CalculationVersionTempModel(new CalculationVersionTempModelService(), calculation, usd);

            Assert.True(fromProject.Id == -1 && fromProject.IsDirty && fromProject.IsWritable);
            Assert.Equal("TOTAL_COST", fromProject.SelectedTotalCostingSheet);
            Assert.Same(this.euro, fromProject.ReportCurrency);
            Assert.Equal(new DateTime(2026, 1, 1), fromProject.ValuationDate);
            Assert.Same(project.MaterialPriceDeterminationStrategy, fromProject.MaterialPriceStrategy);
            Assert.Same(project.ExchangeRateType, fromProject.ExchangeRateType);
            Assert.Same(usd, withCurrency.ReportCurrency);
            // A temporary version cannot be built without a calculation.
            Assert.Throws<ArgumentNullException>(() => new CalculationVersionTempModel(new CalculationVersionTempModelService(), null, materialStrategy: null));
        }

        /// <summary>
        /// Gives the project a currency, valuation date, material price strategy and exchange rate
        /// type. These are the values the temporary version is expected to copy.
        /// </summary>
        private CalculationModel CalculationOfProject(out ProjectModel project)
        {
            project = new ProjectModelService().CreateExistingProject("P1");
            project.ReportingCurrency = this.euro;
            project.ValuationDate = new DateTime(2026, 1, 1);
            project.MaterialPriceDeterminationStrategy = new PriceDeterminationStrategy(SourceType.Material);
            project.ExchangeRateType = new ExchangeRateType("M");
            return new CalculationModelService().CreateCalculation(project, 5);
        }
    }
}
