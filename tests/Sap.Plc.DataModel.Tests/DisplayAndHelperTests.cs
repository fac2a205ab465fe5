/*
 * Tests for display name lookup, custom field binding paths, the mapping between display types and
 * semantic types, and several helpers. The helpers cover predecessor sorting of import items,
 * copying properties between a base class and a derived class, and picking distinct identifiers
 * with exclusions. Each test calls one static helper directly and compares its result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Sap.Plc.Common.Resources;
using Sap.Plc.DataModel.Enums;
using Sap.Plc.DataModel.Import;
using Sap.Plc.DataModel.Metadata;
using Sap.Plc.DataModel.Transactional;
using Sap.Plc.DataModel.Utilities;
using Xunit;

namespace Sap.Plc.DataModel.Tests
{
    [Collection(ProcessState.Name)]
    public class DisplayAndHelperTests
    {
        [Fact]
        public void DisplayNamesPreferResourceTextThenDisplayNameThenColumnId()
        {
            // A resource key takes precedence over the display name, the display name over the
            // column id, and the description falls back to the column id when none is given.
            Assert.Equal(Resource.XFLD_No_Status, DisplayNameLocator.GetDisplayNameFromMetadata(new PlcPropertyMetadata("", columnId: "CF", displayName: "Name", resourceKeyDisplayName: "XFLD_No_Status")));
            Assert.Equal("Name", DisplayNameLocator.GetDisplayNameFromMetadata(new PlcPropertyMetadata("", columnId: "CF", displayName: "Name")));
            Assert.Equal("CF", DisplayNameLocator.GetDisplayDescriptionFromMetadata(new PlcPropertyMetadata("", columnId: "CF", displayName: "Name")));
        }

        [Fact]
        public void DisplayNamesAreFoundByColumnAndByReferencedUnit()
        {
            // The metadata scope is disposed at the end of the block.
            using (new ProjectMetadataScope())
            {
                Assert.Equal("Remark", DisplayNameLocator.GetDisplayNameForColumnName("CF_TEXT", typeof(ProjectModel)));
                // An unknown column name comes back unchanged.
                Assert.Equal("NO_SUCH", DisplayNameLocator.GetDisplayNameForColumnName("NO_SUCH", typeof(ProjectModel)));
                // A unit column resolves to the display name of the field that uses it as unit; a
                // column that is no one's unit comes back unchanged.
                Assert.Equal("Weight", DisplayNameLocator.GetDisplayNamesForFieldsHavingColumnNameAsUoM("CF_QTY_UNIT", typeof(ProjectModel)));
                Assert.Equal("CF_TEXT", DisplayNameLocator.GetDisplayNamesForFieldsHavingColumnNameAsUoM("CF_TEXT", typeof(ProjectModel)));
            }
        }

        [Fact]
        public void CustomFieldBindingPathsAddTheDynamicPropertyAndUnitMember()
        {
            var path = MetadataHelper.CreateCustomFieldBindingPath("Item", "CF1");

            Assert.Equal("Item.DynamicProperties[CF1].Value", path);
            // Without a prefix the path starts directly at "DynamicProperties".
            Assert.Equal("DynamicProperties[CF1].Value", MetadataHelper.CreateCustomFieldBindingPath(null, "CF1"));
            // The unit path appends "UoM" directly to the value path.
            Assert.Equal(path + "UoM", MetadataHelper.CreateCustomFieldUnitBindingPath(path, PropertyType.UoM));
        }

        [Fact]
        public void DisplayTypesAndSemanticTypesMapBothWays()
        {
            // Every display type survives the round trip through its semantic type.
            foreach (var displayType in Enum.GetValues<CustomFieldDisplayType>())
            {
                Assert.Equal(displayType, displayType.ToSemanticDataType().ToCustomFieldDisplayType());
            }

            // Several semantic types map onto one display type, for example BooleanInt to Checkbox
            // and UTCTimestamp to Text; an undefined display type such as 99 maps to String.
            Assert.Equal(CustomFieldDisplayType.Checkbox, SemanticDataType.BooleanInt.ToCustomFieldDisplayType());
            Assert.Equal(CustomFieldDisplayType.Text, SemanticDataType.UTCTimestamp.ToCustomFieldDisplayType());
            Assert.Equal(SemanticDataType.String, ((CustomFieldDisplayType)99).ToSemanticDataType());
        }

        [Fact]
        public void ItemsAreSortedAlongTheirPredecessorChain()
        {
            // Item 1 has no predecessor, 3 follows 1 and 2 follows 3, giving the order 1, 3, 2.
            var sorted = Items((1, null), (3, 1), (2, 3)).SortByPredecessor();

            Assert.Equal(new long[] { 1, 3, 2 }, sorted.Select(i => i.ItemId));
        }

        [Fact]
        public void ABrokenChainFallsBackToItemIdOrder()
        {
            // None of these items has a predecessor, so the result is ordered by ItemId: 1, 2, 3.
            var sorted = Items((3, null), (1, null), (2, null)).SortByPredecessor();

            Assert.Equal(new long[] { 1, 2, 3 }, sorted.Select(i => i.ItemId));
        }

        [Fact]
        public void ConstructFromBaseCopiesTheWritableProperties()
        {
            var source = new Person { Name = "Ann", Age = 30, Title = "Dr" };

            // The writable base properties Name, Age and Title, which is overridden, are copied;
            // Company has no source and stays null.
            var employee = ClassUtils.ConstructFromBase<Person, Employee>(source);
            var copy = ClassUtils.ConstructFromDerived<Person, Employee>(employee);
            var fromPerson = ClassUtils.ConstructFromDerived<Person, Employee>(source);

            Assert.Equal(("Ann", 30, null, "Dr"), (employee.Name, employee.Age, employee.Company, employee.Title));
            Assert.Equal(("Ann", 30), (copy.Name, copy.Age));
            Assert.Equal("Dr", fromPerson.Title);
        }

        [Fact]
        public void DistinctIdentifiersLeaveOutDuplicatesAndExclusions()
        {
            // Calculation 1 and version 10 each appear twice, so the test shows that duplicates
            // are removed.
            var ids = new List<CalculationVersionIdentifiers>
            {
                new CalculationVersionIdentifiers { ProjectId = "P1", CalculationId = 1, CalculationVersionId = 10 },
                new CalculationVersionIdentifiers { ProjectId = "P1", CalculationId = 1, CalculationVersionId = 11 },
                new CalculationVersionIdentifiers { ProjectId = "P2", CalculationId = 2, CalculationVersionId = 10 },
                new CalculationVersionIdentifiers { ProjectId = "P3", CalculationId = 3, CalculationVersionId = 12 },
            };

            // Excluding calculation 2 leaves 1 and 3, and excluding P2 leaves P1 and P3; the
            // version ids 10, 11, 10, 12 give 10, 11, 12.
            Assert.Equal(new long[] { 1, 3 }, ids.GetDistinctCalculationIds(new long[] { 2 }));
            Assert.Equal(new[] { "P1", "P3" }, ids.GetDistinctProjectIds(new[] { "P2" }));
            Assert.Equal(new long[] { 10, 11, 12 }, ids.GetDistinctVersionIds());
        }

        private static List<ItemImportDto> Items(params (long Id, long? Predecessor)[] items)
        {
            // Builds import items from pairs of (id, predecessor).
            return items.Select(i => new ItemImportDto { ItemId = i.Id, PredecessorItemId = i.Predecessor }).ToList();
        }

        public class Person
        {
            public string Name { get; set; }

            public int Age { get; set; }

            public virtual string Title { get; set; }
        }

        /// <summary>
        /// Overrides Title so the copy helpers also cover a virtual property redeclared in the
        /// derived class.
        /// </summary>
        public class Employee : Person
        {
            public string Company { get; set; }

            public override string Title { get; set; }
        }
    }
}
