/*
 * Exercises the static metadata registry and the attribute parser that fills it. Initialize builds
 * a map for each type from upper-case database paths such as PROJECT.PROJECT_ID to property
 * metadata; later calls read, register or clear entries in that shared state. The registry is
 * static, so the class joins the ProcessState xUnit collection, which keeps it from running in
 * parallel with other tests in that collection. Each test first calls Initialize or Clear, or
 * restores what it registers, so the tests do not depend on their order. The custom-field checks
 * read fields from a live ProjectMetadataScope.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Sap.Plc.DataModel.Enums;
using Sap.Plc.DataModel.Master;
using Sap.Plc.DataModel.Metadata;
using Sap.Plc.DataModel.Services;
using Sap.Plc.DataModel.Transactional;
using Sap.Plc.DataModel.Transactional.Calculation;
using Xunit;

namespace Sap.Plc.DataModel.Tests
{
    [Collection(ProcessState.Name)]
    public class MetadataRegistryTests
    {
        [Fact]
        public async Task InitializeMapsTheDatabasePathsOfEveryAnnotatedType()
        {
            await MetadataRegistry.Initialize();

            // Keys join the table name and the column in upper case with a dot. The value carries
            // the property path used for binding and the property's type.
            var projectId = MetadataRegistry.GetPropertyMetadataForAllTypes()[typeof(ProjectModel)]["PROJECT.PROJECT_ID"];
            Assert.Equal("ProjectId", projectId.BindingPath);
            Assert.Equal(typeof(string), projectId.PropertyDataType);

            // Nested objects extend the path; a nullable decimal is recorded as decimal; the
            // version -> item -> version cycle is followed only once.
            var versionPaths = MetadataRegistry.GetPropertyMetadataForModelType(typeof(CalculationVersionTempModel));
            // Key CALCULATION_VERSION.ROOT_ITEM.QUANTITY maps to binding path RootItem.Quantity,
            // because each nested object adds one dotted step on both sides.
            Assert.Equal("RootItem.Quantity", versionPaths["CALCULATION_VERSION.ROOT_ITEM.QUANTITY"].BindingPath);
            Assert.Equal(typeof(decimal), versionPaths["CALCULATION_VERSION.ROOT_ITEM.QUANTITY"].PropertyDataType);
            // This is a substring match, so any deeper key that re-enters
            // REFERENCED_CALCULATION_VERSION below a root item fails the test, not only an exact
            // key.
            Assert.DoesNotContain(versionPaths.Keys, k => k.Contains("REFERENCED_CALCULATION_VERSION.ROOT_ITEM.REFERENCED_CALCULATION_VERSION"));
        }

        [Fact]
        public async Task RegisteredCustomFieldsAreReadBackEvenAfterAnEarlierQuery()
        {
            // Initialize is awaited again because xUnit does not fix the order of the tests.
            await MetadataRegistry.Initialize();
            // Creating a project first queries (and caches) the custom fields of its type.
            new ProjectModelService().CreateExistingProject("P0");

            // The scope's fields must show up here even though the project above was created
            // before the scope existed. A custom-field query cached earlier must not hide
            // registrations made later.
            using (var scope = new ProjectMetadataScope())
            {
                // Keys are compared after sorting, so the registry's own order does not matter.
                // Four custom columns are expected, the unit column CF_QTY_UNIT among them.
                Assert.Equal(
                    new[] { "PROJECT.CF_INT", "PROJECT.CF_QTY", "PROJECT.CF_QTY_UNIT", "PROJECT.CF_TEXT" },
                    MetadataRegistry.GetCustomFieldsForModelTypeOnly(typeof(ProjectModel)).Keys.OrderBy(k => k));
                // Of the four custom columns, only the unit column counts as a unit-of-measure or
                // currency field.
                Assert.Equal(new[] { "PROJECT.CF_QTY_UNIT" }, MetadataRegistry.GetUoMAndCurrencyFieldsForModelType(typeof(ProjectModel)).Keys);
                // This is the reverse lookup from the unit field to the quantity field that refers
                // to it, checked by reference.
                Assert.Same(scope.Quantity, MetadataRegistry.GetPropertyMetadataReferencingUoMOrCurrency(scope.Unit));
                // Column cf_text matches key CF_TEXT, so the column is matched without regard to
                // case. The business object is given as Project.
                Assert.Same(scope.Text, MetadataRegistry.GetPropertyMetadataForDBPath("Project", "PROJECT", "cf_text"));
                // The inverse lookup returns only the table part, PROJECT, not the full key.
                Assert.Equal("PROJECT", MetadataRegistry.GetDBPathForPropertyMetadata(scope.Text));
            }
        }

        [Fact]
        public async Task GetPropertyMetadataForDBPathRefusesAHitOfAnotherBusinessObject()
        {
            // Initialize parses only while nothing is registered, so it must run first.
            await MetadataRegistry.Initialize();
            // The probe has business object Probe and a single key, PROBE.X.
            var probe = new PlcPropertyMetadata("X", businessObject: "Probe", columnId: "X");
            MetadataRegistry.RegisterPropertyMetadataForType(typeof(RegistryProbe), new Dictionary<string, PlcPropertyMetadata> { ["PROBE.X"] = probe });
            try
            {
                // The table is given as lower-case probe and still finds PROBE.X.
                Assert.Same(probe, MetadataRegistry.GetPropertyMetadataForDBPath("Probe", "probe", "X"));
                // The same business object and column under table Item give null, as the test name
                // puts it: a hit outside the requested business object is refused.
                Assert.Null(MetadataRegistry.GetPropertyMetadataForDBPath("Probe", "Item", "X"));
            }
            finally
            {
                // The finally block registers an empty map for the probe type, so the X column
                // does not stay in the shared registry even when an assertion fails.
                MetadataRegistry.RegisterPropertyMetadataForType(typeof(RegistryProbe), new Dictionary<string, PlcPropertyMetadata>());
            }
        }

        [Fact]
        public void ReadOnlyPathsAreThoseReadOnlyInEveryCategoryAndContextAndClearForgetsAll()
        {
            // Clear runs first because this test uses no parsed metadata and needs an empty
            // registry.
            MetadataRegistry.Clear();
            // Material: A is read-only with and without children, B is read-only only with
            // children, and C is read-only with children.
            var material = new ItemCategoryMetadataAttributes();
            material.WithChildren["ITEM.A"] = ReadOnly(true);
            material.WithChildren["ITEM.B"] = ReadOnly(true);
            material.WithChildren["ITEM.C"] = ReadOnly(true);
            material.WithoutChildren["ITEM.A"] = ReadOnly(true);
            material.WithoutChildren["ITEM.B"] = ReadOnly(false);
            // Document: A is read-only and C is editable. B fails because it is editable in
            // material without children, and C fails because it is editable in document, which
            // leaves only A.
            var document = new ItemCategoryMetadataAttributes();
            document.WithChildren["ITEM.A"] = ReadOnly(true);
            document.WithChildren["ITEM.C"] = ReadOnly(false);
            MetadataRegistry.RegisterItemCategoryMetadataAttributes(ItemCategoryTemplate.Material, material);
            MetadataRegistry.RegisterItemCategoryMetadataAttributes(ItemCategoryTemplate.Document, document);
            var group = new SidePanelGroup { Id = 1 };
            // The same group instance is passed twice next to id 2, and two groups are expected.
            MetadataRegistry.RegisterGroups(new List<SidePanelGroup> { group, group, new SidePanelGroup { Id = 2 } });

            Assert.Equal(new[] { "ITEM.A" }, MetadataRegistry.GetDBPathsForAttributesReadonlyInAllContexts());
            Assert.Equal(2, MetadataRegistry.GetGroups().Count);

            // A second Clear must also wipe the categories and groups, not only the parsed type
            // metadata.
            MetadataRegistry.Clear();

            Assert.Empty(MetadataRegistry.GetDBPathsForAttributesReadonlyInAllContexts());
            Assert.Empty(MetadataRegistry.GetGroups());
            // An unregistered template gives null rather than an exception.
            Assert.Null(MetadataRegistry.GetItemCategoryMetadataAttributes(ItemCategoryTemplate.Material));
        }

        [Fact]
        public async Task ParserResolvesPathsPropertiesAndTypes()
        {
            await MetadataRegistry.Initialize();

            // Property to path: ProjectId on ProjectModel maps to PROJECT.PROJECT_ID.
            Assert.Equal("PROJECT.PROJECT_ID", MetadataAttributeParser.GetMetadataPathForProperty(typeof(ProjectModel).GetProperty("ProjectId"), typeof(ProjectModel)));
            // The lower-case column id cf1 comes back upper-cased, with the item type's table ITEM
            // in front.
            Assert.Equal("ITEM.CF1", MetadataAttributeParser.GetMetadataPathForColumnId("cf1", typeof(ItemTempModel)));
            // Annotation to property: column PROJECT_ID finds the ProjectId property.
            Assert.Equal("ProjectId", MetadataAttributeParser.GetPropertyInfoForAnnotation("PROJECT_ID", typeof(ProjectModel)).Name);
            // The type is found from the first segment of the path, and the mixed-case
            // Unit_Of_Measure still resolves. An unknown object name gives null.
            Assert.Equal(typeof(UnitOfMeasure), MetadataAttributeParser.GetTypeByPath("Unit_Of_Measure.X"));
            Assert.Null(MetadataAttributeParser.GetTypeByPath("NO_SUCH_OBJECT.X"));
            // A property without a database mapping yields an empty string, not null.
            Assert.Equal(string.Empty, MetadataAttributeParser.GetMetadataPathForProperty(typeof(ProjectModel).GetProperty("ChangeTracker"), typeof(ProjectModel)));
            // An interface with several annotated implementers may return either of them, so only
            // membership is checked.
            Assert.Contains(MetadataAttributeParser.GetAnnotatedConcreteType(typeof(IPrice)), new[] { typeof(ActivityPrice), typeof(MaterialPrice) });
            // Every implementer's base also implements IMasterModelBase, so the interface stays.
            Assert.Equal(typeof(IMasterModelBase), MetadataAttributeParser.GetAnnotatedConcreteType(typeof(IMasterModelBase)));
        }

        [Fact]
        public void MasterDataDictionariesFollowTheConstantsAndTheirAttributes()
        {
            // Both dictionaries are built here from constants and their attributes, with no call
            // to Initialize.
            MetadataRegistry.InitializeMasterDataObjectTypeDictionary();
            MetadataRegistry.InitializePublicBackendRedirectDictionary();

            var types = MetadataRegistry.MasterDataObjectTypeDictionary;
            // The sorted keys are joined into one string, which lists all six master data object
            // types.
            Assert.Equal("Activity_Price Custom_Item_Categories Material_Price Price_Determination_Strategy Price_Source Status", string.Join(" ", types.Keys.OrderBy(k => k)));
            Assert.Equal(typeof(CustomItemCategory), types["Custom_Item_Categories"]);
            // The redirect map has 66 entries. The next line checks that its keys with value true
            // are exactly the six object type keys.
            Assert.Equal(66, MetadataRegistry.PublicBackendRedirectDictionary.Count);
            Assert.Equal(types.Keys.OrderBy(k => k), MetadataRegistry.PublicBackendRedirectDictionary.Where(kv => kv.Value).Select(kv => kv.Key).OrderBy(k => k));
        }

        /// <summary>
        /// Builds attributes that differ only in the read-only flag, which keeps the category setup
        /// readable.
        /// </summary>
        private static PropertyMetadataAttributes ReadOnly(bool isReadOnly)
        {
            return new PropertyMetadataAttributes(isReadOnly: isReadOnly);
        }

        /// <summary>
        /// An empty type that serves only as a registry key no real model shares.
        /// </summary>
        private class RegistryProbe
        {
        }
    }
}
