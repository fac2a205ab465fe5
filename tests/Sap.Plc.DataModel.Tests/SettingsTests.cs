/*
 * Tests for three settings areas. Setting models compare equal by name and corporate flag. The
 * lifecycle interval for new projects is read from the global default settings. An AoBipConnection
 * reports property changes, but not for its default display text. The class uses no collection
 * attribute.
 */
using System;
using System.Collections.Generic;
using Sap.Plc.Common.Contracts;
using Sap.Plc.DataModel.AoConnection;
using Sap.Plc.DataModel.Enums;
using Sap.Plc.DataModel.Messages;
using Sap.Plc.DataModel.Services;
using Sap.Plc.DataModel.Settings;
using Xunit;

namespace Sap.Plc.DataModel.Tests
{
    /// <summary>
    /// J33: default settings and the simple setting models.
    /// </summary>
    public class SettingsTests
    {
        /// <summary>
        /// The first two settings are expected to be equal although their type, Id and ImportLimit
        /// differ. A different IsCorporate flag or a different name is enough to make two settings
        /// unequal.
        /// </summary>
        [Fact]
        public void SettingsAreEqualByNameAndCorporateFlagOnly()
        {
            var import = new NumberOfItemsToImportSettingModel { Id = 1, Name = "Limits", IsCorporate = true, ImportLimit = 10 };
            var variants = new NumberOfVariantsSettingModel { Id = 2, Name = "Limits", IsCorporate = true };
            var personal = new HelpLinkConfiguration { Id = 1, Name = "Limits", IsCorporate = false };

            Assert.True(import.Equals(variants));
            Assert.False(import.Equals(personal));
            Assert.False(import.Equals(new AnalyticsIntegrationConfiguration { Name = "Other", IsCorporate = true }));
            Assert.False(import.Equals(null));
            // List.Contains compares with Equals, so variants is found in a list that holds only
            // import.
            Assert.Contains(variants, new List<SettingModel> { import });
        }

        [Fact]
        public void GlobalDefaultSettingsGiveTheLifecycleIntervalOfNewProjects()
        {
            var registry = new DefaultSettingsRegistry();
            var service = new ProjectModelService(registry);
            // With no global settings, Yearly is expected.
            Assert.Equal(LifecyclePeriodInterval.Yearly, service.GetLifecycleIntervalFromGlobalSettings());

            // Global settings whose interval is not set still give Yearly.
            registry.GlobalDefaultSettingsData = Tuple.Create(new LockStatusContainer(), new DefaultSettings());
            Assert.Equal(LifecyclePeriodInterval.Yearly, service.GetLifecycleIntervalFromGlobalSettings());

            // The settings object is changed in place, and the next call sees the change. The
            // service therefore reads the registry's current settings on each call.
            registry.GlobalDefaultSettingsData.Item2.LifecyclePeriodInterval = LifecyclePeriodInterval.Quarterly;
            Assert.Equal(LifecyclePeriodInterval.Quarterly, service.GetLifecycleIntervalFromGlobalSettings());
        }

        [Fact]
        public void ConnectionSettingsReportChangesExceptTheDefaultDisplayText()
        {
            var connection = new AoBipConnection();
            var changes = new List<PlcPropertyChangedEventArgs>();
            connection.PropertyChanged += (sender, args) =>
            {
                if (args is PlcPropertyChangedEventArgs change)
                {
                    changes.Add(change);
                }
            };

            // Setting DefaultDisplayText must neither raise an event nor mark the connection as
            // changed.
            connection.DefaultDisplayText = "Default";
            Assert.Empty(changes);
            Assert.False(connection.HasChanges);

            connection.Port = "8080";
            // Setting the same value a second time must not raise a second event, so exactly one
            // change is expected.
            connection.Port = "8080";
            var portChange = Assert.Single(changes);
            Assert.Equal(nameof(AoBipConnection.Port), portChange.PropertyName);
            // The port had no value before, so the old value reported with the change is null.
            Assert.Null(portChange.OldValue);
            Assert.Equal("8080", portChange.NewValue);
            Assert.True(connection.HasChanges);
        }
    }
}
