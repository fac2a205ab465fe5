/*
 * Checks a per-type store of master data objects keyed by id. On add, nested objects are swapped
 * for stored instances, and the first instance under a key stays until it is replaced. Objects can
 * be created on lookup, and lists are sorted, filtered, cleared and pruned per type. It also
 * checks an update container that groups objects and texts by server operation. Registry setup and
 * UI-culture restore come from MasterDataTestBase.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Sap.Plc.DataModel.Enums;
using Sap.Plc.DataModel.Master;
using Xunit;

namespace Sap.Plc.DataModel.Tests
{
    /// <summary>
    /// J26 (master data container) and J32 (master data update container).
    /// </summary>
    [Collection(ProcessState.Name)]
    public class MasterDataContainerTests : MasterDataTestBase
    {
        [Fact]
        public void AddingPriceReplacesNestedPlantByStoredInstance()
        {
            var container = new MasterDataContainer();
            var storedPlant = new Plant("1000");
            container.Add(storedPlant);
            var material = new Material("M1");
            var price = new MaterialPrice { Plant = new Plant("1000"), Material = material };

            // Adding the price swaps its own plant for the stored plant with the same key. The
            // material, which was not yet stored, is stored as it is.
            container.Add(price);

            Assert.Same(storedPlant, price.Plant);
            Assert.Same(price, container.Get(price));
            Assert.Same(material, container.GetObject<Material>("M1"));
        }

        [Fact]
        public void FirstInstanceStoredUnderKeyWinsUntilReplaced()
        {
            var container = new MasterDataContainer();
            var first = new Plant("1000");
            var second = new Plant("1000");
            container.Add(first);

            // Adding a second plant under an existing key does not overwrite the first, and
            // GetOrAdd returns the first.
            container.Add(second);
            Assert.Same(first, container.GetOrAdd(second));

            // ReplaceOrAdd does overwrite, so the second instance is now found under "1000".
            container.ReplaceOrAdd(second);
            Assert.Same(second, container.Get(new Plant("1000")));
        }

        [Fact]
        public void GetObjectCreatesStoresOrHandsOutUnstoredObjects()
        {
            var container = new MasterDataContainer();

            // With allowCreate, a missing key creates a plant and stores it, so a later plain
            // lookup returns the same instance.
            var created = container.GetObject<Plant>("1000", allowCreate: true);
            // The key "*" yields a wildcard plant that is not stored: each call returns a new
            // instance.
            var wildcard = container.GetObject<Plant>("*", allowCreate: true);
            // With allowTemporary, the plant is marked temporary and not stored, so a later lookup
            // of "T1" returns null.
            var temporary = container.GetObject<Plant>("T1", allowTemporary: true);

            Assert.Equal("1000", created.Id);
            Assert.Same(created, container.GetObject<Plant>("1000"));
            Assert.Equal(ObjectType.Wildcard, wildcard.ObjectType);
            Assert.NotSame(wildcard, container.GetObject<Plant>("*", allowCreate: true));
            Assert.Equal(ObjectType.Temporary, temporary.ObjectType);
            Assert.Null(container.GetObject<Plant>("T1"));
            // A numeric key finds nothing here, and the list holds only "1000", without the
            // wildcard or temporary plants.
            Assert.Null(container.GetObject<Plant>(2000));
            Assert.Equal(new[] { "1000" }, container.ToList<Plant>().Select(p => p.Id));
        }

        [Fact]
        public void FilterSortClearAndRemoveWorkPerType()
        {
            var container = new MasterDataContainer();
            container.AddRange(new IMasterModelBase[] { new Plant("b"), new Plant("A"), new Plant("C"), new Material("M1") });

            // ToList sorts ordinally, so upper-case ids come before lower-case ones: "A", "C",
            // "b".
            Assert.Equal(new[] { "A", "C", "b" }, container.ToList<Plant>().Select(p => p.Id));
            Assert.Equal(new[] { "C", "b" }, container.Filter<Plant>(p => p.Id != "A").Select(p => p.Id).OrderBy(id => id, StringComparer.Ordinal));

            container.Remove(new Plant("C"));
            // The list names the types that survive: plants stay and the material is removed.
            container.Clear(new List<Type> { typeof(Plant) });

            Assert.Equal(new[] { "A", "b" }, container.ToList<Plant>().Select(p => p.Id));
            Assert.Empty(container.ToList<Material>());

            // Clear<Plant> empties only that type.
            container.Clear<Plant>();
            Assert.Empty(container.ToList<Plant>());
        }

        [Fact]
        public void RemovingDummyObjectsKeepsWildcardKeysAndReportsRemovedIds()
        {
            var container = new MasterDataContainer();
            // This lookup creates and stores a dummy plant "D1".
            container.GetObject<Plant>("D1", allowCreate: true, isDummyObject: true);
            // A dummy whose id starts with "*" survives the removal below.
            container.Add(new Plant("*X") { ObjectType = ObjectType.Dummy });
            container.Add(new Plant("1000"));

            // The result maps each type to the ids that were removed; for plants that is only
            // "D1".
            var removed = container.RemoveDummyObjectsFromContainerByType(new List<Type> { typeof(Plant) });

            Assert.Equal(new[] { "D1" }, removed[typeof(Plant)]);
            Assert.Equal(new[] { "*X", "1000" }, container.ToList<Plant>().Select(p => p.Id));
        }

        [Fact]
        public void UpdateContainerSortsChangesByOperationAndSkipsDuplicates()
        {
            var updates = new MasterDataUpdateContainer("Status");
            var status = new Status("S1");

            updates.AddObject(ServerOperation.Create, status);
            // Adding the same status twice under Create keeps one entry.
            updates.AddObject(ServerOperation.Create, status);
            // A plant can be queued under Delete even though the container was made for "Status".
            updates.AddObject(ServerOperation.Delete, new Plant("1000"));
            // Texts are kept apart from objects: GetObjects(Update) stays empty, while
            // GetTexts(Update) holds the language and object.
            updates.AddText(ServerOperation.Update, "EN-US", status);

            Assert.Equal(new IMasterModelBase[] { status }, updates.GetObjects(ServerOperation.Create));
            Assert.Empty(updates.GetObjects(ServerOperation.Update));
            Assert.Single(updates.GetObjects(ServerOperation.Delete));
            Assert.Equal("EN-US", Assert.Single(updates.GetTexts(ServerOperation.Update)).Item1);
            // The container made for "Status" reports custom execution.
            Assert.True(updates.ServerOperationCustomExecution);
        }

        [Fact]
        public void UpdateContainerRefusesReadAndCalculate()
        {
            var updates = new MasterDataUpdateContainer("Plant");

            // Read and Calculate are not accepted: both adding and getting throw
            // ArgumentException.
            Assert.Throws<ArgumentException>(() => updates.AddObject(ServerOperation.Read, new Plant("1000")));
            Assert.Throws<ArgumentException>(() => updates.GetObjects(ServerOperation.Calculate));
        }
    }
}
