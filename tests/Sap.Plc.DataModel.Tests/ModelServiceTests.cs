/*
 * Checks the project model service against the custom-field metadata held by a
 * ProjectMetadataScope. Creating a project attaches metadata and one typed value holder per custom
 * field, and the Initialize methods apply default values. Validate and ValidateItems turn bad
 * values into validation entries with one code each. xUnit builds a new instance for every test,
 * so each test gets its own scope and service, and Dispose ends the scope afterwards. The class is
 * in the ProcessState collection because the metadata registry it reads is static.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Sap.Plc.DataModel.Master;
using Sap.Plc.DataModel.Messages;
using Sap.Plc.DataModel.Metadata;
using Sap.Plc.DataModel.Services;
using Sap.Plc.DataModel.Transactional;
using Sap.Plc.DataModel.Utilities;
using Xunit;

namespace Sap.Plc.DataModel.Tests
{
    [Collection(ProcessState.Name)]
    public class ModelServiceTests : IDisposable
    {
        /// <summary>
        /// Created once per test instance. Its Text, Quantity and Unit fields are the metadata the
        /// assertions compare against.
        /// </summary>
        private readonly ProjectMetadataScope scope = new ProjectMetadataScope();
        private readonly ProjectModelService service = new ProjectModelService();

        public void Dispose()
        {
            this.scope.Dispose();
        }

        [Fact]
        public void SetAllMetadataAttachesMetadataAttributesAndOneValuePerCustomField()
        {
            // No separate metadata call is made, so CreateExistingProject itself must attach
            // Metadata, MetadataAttributes and DynamicProperties.
            var project = this.service.CreateExistingProject("P1");

            // This is the same reference as the scope's field, so the metadata is attached and not
            // copied.
            Assert.Same(this.scope.Text, project.Metadata["PROJECT.CF_TEXT"]);
            Assert.Equal("abc", project.MetadataAttributes["PROJECT.CF_TEXT"].DefaultValue);
            // The unit column gets no value of its own.
            Assert.Equal(new[] { "CF_INT", "CF_QTY", "CF_TEXT" }, project.DynamicProperties.Keys.OrderBy(k => k));
            // Each value holder is generic over its field's type: string for text, long? for the
            // integer field and decimal? for the quantity.
            Assert.IsType<CustomFieldValue<string>>(project.DynamicProperties["CF_TEXT"]);
            Assert.IsType<CustomFieldValue<long?>>(project.DynamicProperties["CF_INT"]);
            Assert.IsType<CustomFieldValue<decimal?>>(project.DynamicProperties["CF_QTY"]);
        }

        [Fact]
        public void StandardDefaultsReturnTheOldValuesAndSkipReadOnlyFields()
        {
            var project = this.service.CreateExistingProject("P1");

            // The result maps each changed property to the value it held before. With the default
            // reset, the read-only SalesDocument is left out and stays null.
            var changed = this.service.InitializeStandardFieldValues(project);

            Assert.Equal(new[] { "ProjectId", "ProjectName", "SalesPrice" }, changed.Keys.Select(p => p.Name).OrderBy(n => n));
            // The old value P1 comes back for ProjectId.
            Assert.Equal("P1", changed.Single(kv => kv.Key.Name == "ProjectId").Value);
            Assert.Equal(12.5m, project.SalesPrice);
            Assert.Null(project.SalesDocument);
        }

        [Fact]
        public void WithoutResetOnlyFilledMandatoryFieldsKeepTheirValue()
        {
            var project = this.service.CreateExistingProject("P1");
            // SalesPrice is filled, yet as the asserts show it still gets its default 12.5. The
            // filled ProjectId keeps P1, and ProjectName takes its default.
            project.SalesPrice = 1m;

            this.service.InitializeStandardFieldValues(project, reset: false);

            Assert.Equal("P1", project.ProjectId);
            Assert.Equal("New project", project.ProjectName);
            Assert.Equal(12.5m, project.SalesPrice);
        }

        [Fact]
        public void CustomDefaultsSetValuesAndTheDefaultUnit()
        {
            // The unit pool is process-wide, so KG is added only when it is missing.
            if (UnitOfMeasure.ObjectPool.GetObject("KG") == null)
            {
                UnitOfMeasure.ObjectPool.AddObject("KG", new UnitOfMeasure("KG"));
            }

            var project = this.service.CreateExistingProject("P1");

            // Sets each custom field's default. For CF_QTY that is 2.5 with the pooled KG unit,
            // compared by reference.
            this.service.InitializeCustomFieldValues(project);

            Assert.Equal("abc", project.DynamicProperties["CF_TEXT"].GetValue());
            Assert.Equal(2.5m, project.DynamicProperties["CF_QTY"].GetValue());
            Assert.Same(UnitOfMeasure.ObjectPool.GetObject("KG"), project.DynamicProperties["CF_QTY"].ValueUoM);
        }

        [Fact]
        public void ValidateGivesNoEntryForGoodValuesAndOneCodePerFault()
        {
            var project = this.service.CreateExistingProject("P1");
            // A local helper that expects exactly one entry, since Single throws on zero or
            // several, and returns that entry's code.
            ValidationInfoCode Code(object value, string name) => this.service.Validate(project, value, name).Single().ValidationInfoCode;

            Assert.Empty(this.service.Validate(project, "Short", nameof(ProjectModel.ProjectName)));
            // Both long -5 and int -5 are accepted. They lie inside the range that the theory
            // below probes with 11 and -11.
            Assert.Empty(this.service.Validate(project, -5L, "CF_INT", isCustom: true));
            Assert.Empty(this.service.Validate(project, -5, "CF_INT", isCustom: true));
            Assert.Empty(this.service.Validate(project, -123.45m, nameof(ProjectModel.SalesPrice)));
            // Text made only of whitespace counts as missing.
            Assert.Equal(ValidationInfoCode.MissingMandatoryEntry, Code("  ", nameof(ProjectModel.ProjectName)));
            // The thirteen characters of "Much too long" exceed the name length, while the five of
            // "Short" fit.
            Assert.Equal(ValidationInfoCode.RangeError, Code("Much too long", nameof(ProjectModel.ProjectName)));
            // 1234.5 is rejected, while -123.45 passed above. 1.234 fails on its third decimal
            // place, and an int 5 in the decimal field is a SyntacticError.
            Assert.Equal(ValidationInfoCode.RangeError, Code(1234.5m, nameof(ProjectModel.SalesPrice)));
            Assert.Equal(ValidationInfoCode.RangeError, Code(1.234m, nameof(ProjectModel.SalesPrice)));
            Assert.Equal(ValidationInfoCode.SyntacticError, Code(5, nameof(ProjectModel.SalesPrice)));
            // A start date with a time of day gives a SemanticError.
            Assert.Equal(ValidationInfoCode.SemanticError, Code(new DateTime(2020, 1, 1, 10, 0, 0), nameof(ProjectModel.StartOfProject)));
            // Comment has no metadata, so it reports MissingMetadata instead of passing.
            Assert.Equal(ValidationInfoCode.MissingMetadata, Code("x", nameof(ProjectModel.Comment)));
            // Read-only, non-transferable fields are not validated.
            Assert.Empty(this.service.Validate(project, "x", nameof(ProjectModel.SalesDocument)));
            // A long in a text field is checked as its text.
            Assert.Empty(this.service.Validate(project, 5L, nameof(ProjectModel.ProjectName)));
            // As text, 12345678901 has eleven characters, which is over the name length, while 5L
            // as text fits.
            Assert.Equal(ValidationInfoCode.RangeError, Code(12345678901L, nameof(ProjectModel.ProjectName)));
        }

        [Theory]
        [InlineData(11L)]
        [InlineData(-11L)]
        [InlineData(11)]
        public void ValidateEnforcesTheRangeOfAnIntegerField(object value)
        {
            var project = this.service.CreateExistingProject("P1");

            var entry = this.service.Validate(project, value, "CF_INT", isCustom: true).Single();

            Assert.Equal(ValidationInfoCode.RangeError, entry.ValidationInfoCode);
        }

        [Fact]
        public void ValidateChecksALongInAPositiveIntegerFieldAsItIs()
        {
            var project = this.service.CreateExistingProject("P1");
            // Swaps in a copy of the project's metadata map in which CF_INT is a positive integer,
            // keeping every other entry.
            MetadataRegistry.RegisterPropertyMetadataForType(typeof(ProjectModel), new Dictionary<string, PlcPropertyMetadata>(MetadataRegistry.GetPropertyMetadataForModelType(typeof(ProjectModel)))
            {
                ["PROJECT.CF_INT"] = new PlcPropertyMetadata(string.Empty, "Project", "CF_INT", isCustom: true, semanticDataType: SemanticDataType.PositiveInteger),
            });

            // 7 passes and -1 fails with RangeError, so the long is checked as a number rather
            // than as text.
            Assert.Empty(this.service.Validate(project, 7L, "CF_INT", isCustom: true));
            Assert.Equal(ValidationInfoCode.RangeError, this.service.Validate(project, -1L, "CF_INT", isCustom: true).Single().ValidationInfoCode);
        }

        [Fact]
        public void ValidateItemsChecksStandardAndCustomFieldsOfEveryItem()
        {
            var first = this.service.CreateExistingProject("P1");
            var second = this.service.CreateExistingProject("P2");
            first.ProjectName = "Fine";
            // 50 is out of the integer field's range. P2's name also stays unset, while P1 gets
            // the name Fine.
            second.DynamicProperties["CF_INT"].SetValue(50L);

            var entries = this.service.ValidateItems(new[] { first, second });

            // MissingMetadata entries are left out of the comparison. In the expected sequence,
            // P2's standard-field entry comes before its custom-field entry.
            Assert.Equal(
                new[] { "ProjectName:MissingMandatoryEntry:P2", "CF_INT:RangeError:P2" },
                entries.Where(e => e.ValidationInfoCode != ValidationInfoCode.MissingMetadata)
                       .Select(e => $"{e.Input.PropertyName}:{e.ValidationInfoCode}:{((ProjectModel)e.Input.ValidatedObject).ProjectId}"));
        }
    }
}
