/*
 * Builds ProjectModel instances for new and existing projects. New projects are marked unpersisted
 * and writable and take their defaults from the optional DefaultSettingsRegistry: user settings
 * first and global settings only as a fallback, plus a lifecycle interval that always comes from
 * global settings. Existing projects get only their id, the persisted flag and metadata. A missing
 * registry is tolerated everywhere through null-conditional access.
 */
using Sap.Plc.Common.Utilities.Extensions;
using Sap.Plc.DataModel.Enums;
using Sap.Plc.DataModel.Transactional;
using Sap.Plc.DataModel.Settings;
using System;

namespace Sap.Plc.DataModel.Services
{
    public class ProjectModelService : ModelService
    {
        private readonly DefaultSettingsRegistry defaultSettingsRegistry;

        /// <summary>
        /// With this constructor the registry stays null, so new projects get no user or global
        /// defaults and the lifecycle interval falls back to Yearly.
        /// </summary>
        public ProjectModelService()
        {
        }

        public ProjectModelService(DefaultSettingsRegistry defaultSettingsRegistry)
        {
            this.defaultSettingsRegistry = defaultSettingsRegistry;
        }

        /// <summary>
        /// Creates the new project with defaults.
        /// </summary>
        /// <returns></returns>
        public ProjectModel CreateNewProjectWithDefaults()
        {
            ProjectModel model = new ProjectModel();
            SetAllMetadata(model);

            model.IsPersisted = false;
            model.IsWritable = true;

            // User and global defaults are not merged. If even one of the six user fields is
            // non-null, global settings are skipped completely. Example: user settings with only
            // Plant set leave ControllingArea, CompanyCode, ReportingCurrency, CostingSheet and
            // ComponentSplit at the model's own values.
            if (!GetDefaultsFromUserSettings(model))
            {
                GetDefaultsFromGlobalSettings(model);
            }

            // Taken from global settings whether or not user defaults were applied.
            model.LifecyclePeriodInterval = GetLifecycleIntervalFromGlobalSettings();

            return model;
        }

        /// <summary>
        /// Creates the existing project.
        /// </summary>
        /// <param name="projectId">The project guid.</param>
        /// <returns></returns>
        public ProjectModel CreateExistingProject(string projectId)
        {
            projectId.ThrowIfNull(nameof(projectId));

            // No defaults or lifecycle interval are applied here, and IsWritable is not set,
            // unlike for new projects.
            ProjectModel model = new ProjectModel(projectId) { IsPersisted = true };

            SetAllMetadata(model);

            return model;
        }

        /// <summary>
        /// Gets the lifecycle interval from global settings or fallback to default.
        /// </summary>
        /// <returns>The lifecycle interval from global settings.</returns>
        public LifecyclePeriodInterval GetLifecycleIntervalFromGlobalSettings()
        {
            Tuple<Messages.LockStatusContainer, DefaultSettings> globalSettings =
                this.defaultSettingsRegistry?.GlobalDefaultSettingsData;

            // A missing registry, tuple, settings object or interval value all end in the Yearly
            // fallback.
            if (globalSettings?.Item2 != null)
            {
                if (globalSettings.Item2.LifecyclePeriodInterval.HasValue)
                {
                    return globalSettings.Item2.LifecyclePeriodInterval.Value;
                }
            }
            
            return LifecyclePeriodInterval.Yearly;
        }

        /// <summary>
        /// Gets the defaults from settings.
        /// </summary>
        /// <param name="project">The project.</param>
        private void GetDefaultsFromGlobalSettings(ProjectModel project)
        {
            Tuple<Messages.LockStatusContainer, DefaultSettings> globalSettings =
                this.defaultSettingsRegistry?.GlobalDefaultSettingsData;

            // All six fields are copied as they are, nulls included, so a null global field
            // overwrites whatever the model held.
            if (globalSettings?.Item2 != null)
            {
                project.ControllingArea = globalSettings.Item2.ControllingArea;
                project.CompanyCode = globalSettings.Item2.CompanyCode;
                project.Plant = globalSettings.Item2.Plant;
                project.ReportingCurrency = globalSettings.Item2.Currency;
                project.CostingSheet = globalSettings.Item2.CostingSheet;
                project.ComponentSplit = globalSettings.Item2.ComponentSplit;
            }
        }

        /// <summary>
        /// Gets the user default data.
        /// </summary>
        private bool GetDefaultsFromUserSettings(ProjectModel project)
        {
            // Stays false unless at least one user field is non-null; the caller uses this to
            // decide whether to fall back to global settings.
            bool isUserDefaultSetted = false;
            if (this.defaultSettingsRegistry != null)
            {
                Tuple<Messages.LockStatusContainer, DefaultSettings> userSettings =
                    this.defaultSettingsRegistry.UserDefaultSettingsData;

                if (userSettings?.Item2 != null)
                {
                    // Each field is copied only when non-null, so user settings can set a subset
                    // of the fields.
                    if (userSettings.Item2.ControllingArea != null)
                    {
                        project.ControllingArea = userSettings.Item2.ControllingArea;
                        isUserDefaultSetted = true;
                    }

                    if (userSettings.Item2.CompanyCode != null)
                    {
                        project.CompanyCode = userSettings.Item2.CompanyCode;
                        isUserDefaultSetted = true;
                    }

                    if (userSettings.Item2.Plant != null)
                    {
                        project.Plant = userSettings.Item2.Plant;
                        isUserDefaultSetted = true;
                    }

                    if (userSettings.Item2.Currency != null)
                    {
                        project.ReportingCurrency = userSettings.Item2.Currency;
                        isUserDefaultSetted = true;
                    }

                    if (userSettings.Item2.CostingSheet != null)
                    {
                        project.CostingSheet = userSettings.Item2.CostingSheet;
                        isUserDefaultSetted = true;
                    }

                    if (userSettings.Item2.ComponentSplit != null)
                    {
                        project.ComponentSplit = userSettings.Item2.ComponentSplit;
                        isUserDefaultSetted = true;
                    }
                }
            }

            return isUserDefaultSetted;
        }
    }
}
