using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Sap.Plc.DataModel.Enums;
using Sap.Plc.DataModel.Master;
using Sap.Plc.DataModel.Messages;
using Sap.Plc.DataModel.Metadata;
using Sap.Plc.DataModel.Services;
using Sap.Plc.DataModel.Settings;
using Sap.Plc.DataModel.Transactional.Calculation;

namespace Sap.Plc.DataModel.Example
{
    /// <summary>
    /// What a caller of the library does: it sets up metadata, settings and pools, then creates a
    /// project, a calculation, a version and an item, and validates a value.
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            // 0. Multi-language texts of master data are kept per UI culture.
            CultureInfo.CurrentUICulture = CultureInfo.GetCultureInfo("en-US");

            // 1. The metadata paths of the annotated model types, then the field metadata and
            //    attributes that the caller loaded (here: the project name, a mandatory string).
            MetadataRegistry.Initialize().GetAwaiter().GetResult();
            var projectName = new PlcPropertyMetadata("ProjectName", "Project", "PROJECT_NAME",
                semanticDataType: SemanticDataType.String, displayName: "Project Name");
            MetadataRegistry.RegisterPropertyMetadataForType(typeof(Transactional.ProjectModel),
                new Dictionary<string, PlcPropertyMetadata> { ["PROJECT.PROJECT_NAME"] = projectName });
            MetadataRegistry.RegisterModelMetadataAttributes(typeof(Transactional.ProjectModel),
                new Dictionary<string, PropertyMetadataAttributes>
                {
                    ["PROJECT.PROJECT_NAME"] = new PropertyMetadataAttributes(isVisible: true, isMandatory: true, isReadOnly: false)
                });

            // 2. Pools and default settings, from values in code.
            var euro = new Currency("EUR") { Name = "Euro" };
            PooledMasterModel<string, Currency>.StoreModelInstances(new List<Currency> { euro, new Currency("USD") { Name = "US Dollar" } });
            PooledMasterModel<string, UnitOfMeasure>.StoreModelInstances(new List<UnitOfMeasure> { new UnitOfMeasure("PC") { Name = "Piece" } });
            PooledMasterModel<string, CustomItemCategory>.StoreModelInstances(new List<CustomItemCategory>
            {
                new CustomItemCategory("CALCULATION_VERSION") { Id = (int)ItemCategoryTemplate.CalculationVersion, Template = ItemCategoryTemplate.CalculationVersion }
            });
            var settings = new DefaultSettingsRegistry
            {
                UserDefaultSettingsData = Tuple.Create(new LockStatusContainer(), new DefaultSettings { Currency = euro }),
                GlobalDefaultSettingsData = Tuple.Create(new LockStatusContainer(), new DefaultSettings { LifecyclePeriodInterval = LifecyclePeriodInterval.Monthly })
            };
            User.Current = "ANNA";

            // 3. A project, a calculation, a version and its root item.
            var projectService = new ProjectModelService(settings);
            var project = projectService.CreateNewProjectWithDefaults();
            project.ProjectId = "P-1000";
            var calculation = new CalculationModelService().CreateDefaultCalculation(project);
            var version = new CalculationVersionTempModel(new CalculationVersionTempModelService(), calculation, materialStrategy: null);
            var rootItem = new ItemTempModel(CustomItemCategory.Get(ItemCategoryTemplate.CalculationVersion), version);

            Console.WriteLine($"Project {project.ProjectId} '{project.ProjectName}': currency {project.ReportingCurrency?.Code}, interval {project.LifecyclePeriodInterval}");
            Console.WriteLine($"Calculation '{calculation.Name}' of project {calculation.Project.ProjectId}");
            Console.WriteLine($"Version {version.Id}: report currency {version.ReportCurrency?.Code}, root item is the new item: {ReferenceEquals(version.RootItem, rootItem)}");
            Console.WriteLine($"Item {rootItem.Id}: category {rootItem.ItemCategory.Template}, active {rootItem.IsActive}, children {rootItem.ChildItems.Count}");

            // 4. Validation of the mandatory project name.
            foreach (var value in new[] { "Pump housing", "  " })
            {
                var messages = projectService.Validate(project, value, nameof(project.ProjectName));
                Console.WriteLine($"Validate project name '{value}': {(messages.Any() ? string.Join(", ", messages.Select(m => m.ValidationInfoCode)) : "valid")}");
            }
        }
    }
}
