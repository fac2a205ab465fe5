/*
 * Tests that drive the entity change tracker through a project model, the way a caller uses it.
 * Each test makes a project, optionally registers custom field values, starts tracking, changes
 * values, and then checks the recorded descriptors, the emitted change names, HasChanges and
 * ModelEntityState. Registering custom fields has to come before StartTrackingChanges. Clear,
 * Stop, Dispose, SetInitialValuesOnEntity and SetTrackedValuesOnEntity each end or reset the
 * recording in their own way.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Sap.Plc.DataModel.Enums;
using Sap.Plc.DataModel.Services;
using Sap.Plc.DataModel.Transactional;
using Sap.Plc.DataModel.Utilities.ChangeTracking;
using Xunit;

namespace Sap.Plc.DataModel.Tests
{
    /// <summary>
    /// J11: change tracking on a model entity, as a caller runs it.
    /// </summary>
    [Collection(ProcessState.Name)]
    public class ChangeTrackingTests
    {
        /// <summary>
        /// xUnit builds a new instance for every test, so this model analysis runs again before
        /// each test.
        /// </summary>
        public ChangeTrackingTests()
        {
            // Analyzes every model type in the assembly that declares ProjectModel; the trackers
            // used below are created after this has run.
            EntityChangeTracker.AnalyzeModelTypes(typeof(ProjectModel).Assembly);
        }

        /// <summary>
        /// The name is set after creation, so it is the value the tracker sees as initial once
        /// tracking starts.
        /// </summary>
        private static ProjectModel CreateProject(string name)
        {
            var project = new ProjectModelService().CreateExistingProject("P1");
            project.ProjectName = name;
            return project;
        }

        [Fact]
        public void J11_StartedTrackerRecordsInitialAndLatestValueAndEmitsChange()
        {
            var project = CreateProject("Old");
            var emitted = new List<string>();
            // Subscribed before tracking starts; each notification adds the changed property's
            // name, so repeated changes to one property show up repeatedly.
            project.ChangeTracker.Changes.Subscribe(descriptor => emitted.Add(descriptor.Name));
            // Values present now become the initial values, so InitialValue for ProjectName is
            // "Old".
            project.ChangeTracker.StartTrackingChanges();

            project.ProjectName = "New";
            // Two changes to one property give a single descriptor that keeps the first initial
            // value ("Old") and the latest value ("Newer"), but two notifications.
            project.ProjectName = "Newer";

            var descriptor = Assert.Single(project.ChangeTracker.ChangedProperties);
            Assert.Equal(nameof(ProjectModel.ProjectName), descriptor.Name);
            Assert.Equal("Old", descriptor.InitialValue);
            Assert.Equal("Newer", descriptor.Value);
            Assert.Equal(ModelEntityState.Changed, project.ChangeTracker.ModelEntityState);
            Assert.Equal(new[] { "ProjectName", "ProjectName" }, emitted);

            // After Dispose, later changes are not recorded; the existing descriptor still holds
            // "Newer".
            project.ChangeTracker.Dispose();
            project.ProjectName = "After dispose";
            Assert.Equal("Newer", Assert.Single(project.ChangeTracker.ChangedProperties).Value);
        }

        [Fact]
        public void IgnoredAndMetadataLessPropertiesAreSkipped()
        {
            var project = CreateProject("Old");
            // The third argument names properties to leave out; Comment is listed there, so
            // changing it records nothing.
            var tracker = new EntityChangeTracker(project, true, new[] { nameof(ProjectModel.Comment) });
            var emitted = 0;
            tracker.Changes.Subscribe(descriptor => emitted++);
            tracker.StartTrackingChanges();

            project.Comment = "ignored";
            // Path is the property the test name describes as having no metadata; it is skipped as
            // well.
            project.Path = "no metadata";

            Assert.False(tracker.HasChanges);
            Assert.Equal(0, emitted);
            Assert.Equal(ModelEntityState.Unchanged, tracker.ModelEntityState);
        }

        [Fact]
        public void PlainPropertyChangedTakesTheCurrentValueAsOldAndNew()
        {
            var project = CreateProject("Current");
            project.ChangeTracker.StartTrackingChanges();

            // Raising a change without assigning a value records the current value as both initial
            // and current, here "Current" and "Current".
            project.OnChanged(nameof(ProjectModel.ProjectName));

            var descriptor = Assert.Single(project.ChangeTracker.ChangedProperties);
            Assert.Equal("Current", descriptor.InitialValue);
            Assert.Equal("Current", descriptor.Value);
        }

        [Fact]
        public void ClearForgetsChangesAndStopEndsTracking()
        {
            var project = CreateProject("Old");
            var customField = new CustomFieldValue<decimal?>("CPR_RISK", 1m);
            var tracker = project.ChangeTracker;
            // Custom fields are tracked only if they are registered this way before tracking
            // starts.
            tracker.AnalyzeCustomFields(new ICustomFieldValue[] { customField });
            tracker.StartTrackingChanges();
            project.ProjectName = "New";
            customField.Value = 12.5m;

            // Clearing forgets the recorded changes but keeps tracking, and the values at this
            // moment become the new baseline.
            tracker.ClearTrackedChanges();
            Assert.Equal(ModelEntityState.Unchanged, tracker.ModelEntityState);

            customField.ValueIsManual = true;
            project.ProjectName = "B";
            // Only ValueIsManual changed after the clear, so the custom field descriptor lists
            // just that one component.
            var changedField = tracker.ChangedProperties.Single(descriptor => descriptor.IsCustomField);
            Assert.Equal(CustomFieldComponent.ValueIsManual, Assert.Single(changedField.ChangedCustomFieldComponents).Item1);
            tracker.SetInitialValuesOnEntity();
            // Restored values are the baseline taken at the clear ("New", 12.5) plus the untouched
            // null flag, not the values from before StartTrackingChanges.
            Assert.Equal(("New", 12.5m, (bool?)null), (project.ProjectName, customField.Value, customField.ValueIsManual));

            // Once stopped, the state is Untracked and later assignments are not recorded.
            tracker.StopTrackingChanges();
            project.ProjectName = "Later";
            Assert.Equal(ModelEntityState.Untracked, tracker.ModelEntityState);
            Assert.False(tracker.HasChanges);
        }

        [Fact]
        public void CustomFieldChangeIsRecordedAfterAnalyzeCustomFields()
        {
            var project = CreateProject("Old");
            var customField = new CustomFieldValue<decimal?>("CUST_WEIGHT", 1m);
            var tracker = project.ChangeTracker;
            tracker.AnalyzeCustomFields(new ICustomFieldValue[] { customField });
            tracker.StartTrackingChanges();
            ((CustomFieldValue<decimal?>)customField.Clone()).Value = 7m;
            Assert.False(tracker.HasChanges);

            customField.Value = 5m;
            customField.ValueIsManual = true;

            var descriptor = Assert.Single(tracker.ChangedProperties);
            Assert.True(descriptor.IsCustomField);
            Assert.Equal("CUST_WEIGHT", descriptor.Name);
            var components = descriptor.ChangedCustomFieldComponents.ToDictionary(c => c.Item1, c => c.Item2);
            Assert.Equal(5m, components[CustomFieldComponent.Value]);
            Assert.Equal(true, components[CustomFieldComponent.ValueIsManual]);
            // Taking the descriptor with another value still lists both changed components, Value
            // and ValueIsManual.
            Assert.Equal(2, descriptor.WithValueOfInstance(project, 6m).ChangedCustomFieldComponents.Count());
        }

        [Fact]
        public void SetInitialValuesUndoesChangesAndKeepsTracking()
        {
            var project = CreateProject("Old");
            // Clears the project's own HasChanges flag, so the later check that it is false again
            // shows SetInitialValuesOnEntity resets it.
            project.ResetHasChanges();
            var customField = new CustomFieldValue<decimal?>("CPR_RISK", 1m);
            var tracker = project.ChangeTracker;
            tracker.AnalyzeCustomFields(new ICustomFieldValue[] { customField });
            tracker.StartTrackingChanges();
            project.ProjectName = "New";
            project.SalesPrice = 12m;
            customField.Value = 12.5m;
            customField.ValueIsManual = true;

            // Puts back "Old", a null SalesPrice, 1 and a null manual flag while tracking goes on,
            // so the next change is still recorded against "Old".
            tracker.SetInitialValuesOnEntity();

            Assert.Equal("Old", project.ProjectName);
            Assert.Null(project.SalesPrice);
            Assert.Equal((1m, (bool?)null), (customField.Value, customField.ValueIsManual));
            Assert.False(project.HasChanges);
            Assert.False(tracker.HasChanges);
            project.ProjectName = "Again";
            Assert.Equal("Old", Assert.Single(tracker.ChangedProperties).InitialValue);
        }

        [Fact]
        public void SetTrackedValuesReappliesTrackedValues()
        {
            var project = CreateProject("Old");
            var customField = new CustomFieldValue<decimal?>("CPR_RISK", 1m);
            var tracker = project.ChangeTracker;
            tracker.AnalyzeCustomFields(new ICustomFieldValue[] { customField });
            tracker.StartTrackingChanges();
            project.ProjectName = "Tracked";
            customField.Value = 12.5m;
            // Stopping before the overwrites keeps "Tracked" and 12.5 as the tracked values; the
            // next two assignments are not recorded.
            tracker.StopTrackingChanges();
            project.ProjectName = "Overwritten";
            customField.Value = 3m;

            // Writes the tracked values back over the overwritten ones and leaves the tracker
            // without changes, in the Unchanged state.
            tracker.SetTrackedValuesOnEntity();

            Assert.Equal("Tracked", project.ProjectName);
            Assert.Equal(12.5m, customField.Value);
            Assert.False(tracker.HasChanges);
            Assert.Equal(ModelEntityState.Unchanged, tracker.ModelEntityState);
        }
    }
}
