/*
 * Tests the static object pools of master data types and the lists derived from them. Each
 * StoreModelInstances call makes the given set the new pool: keys left out are dropped, keys
 * present again keep their pooled instance and take the new values, and new keys are added. The
 * lists split by source type, and the status and category lists, follow each store. The
 * ProcessState collection keeps these tests from running in parallel with others that share the
 * pools.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Sap.Plc.DataModel.Enums;
using Sap.Plc.DataModel.Master;
using Sap.Plc.DataModel.Utilities;
using Xunit;

namespace Sap.Plc.DataModel.Tests
{
    /// <summary>
    /// J27: the process-wide pools of pooled master data and the lists that follow them.
    /// </summary>
    [Collection(ProcessState.Name)]
    public class ObjectPoolTests : MasterDataTestBase
    {
        [Fact]
        public void StoreModelInstancesRemovesAbsentUpdatesInPlaceAndAddsNew()
        {
            PriceSource.StoreModelInstances(new List<PriceSource>
            {
                new PriceSource(Tuple.Create("PS_A", SourceType.Material)) { DeterminationSequence = 1, Description = "old" },
                new PriceSource(Tuple.Create("PS_B", SourceType.Material)),
            });
            // These references are held so that identity can be checked after the second store.
            var pooledA = PriceSource.ObjectPool.GetObject(Tuple.Create("PS_A", SourceType.Material));
            var pooledB = PriceSource.ObjectPool.GetObject(Tuple.Create("PS_B", SourceType.Material));

            // The second store sends A again with new values, leaves out B and adds C with source
            // type Activity.
            PriceSource.StoreModelInstances(new List<PriceSource>
            {
                new PriceSource(Tuple.Create("PS_A", SourceType.Material)) { DeterminationSequence = 5, Description = "new" },
                new PriceSource(Tuple.Create("PS_C", SourceType.Activity)),
            });

            // A is updated in place, so the reference taken after the first store now shows
            // sequence 5 and description new.
            Assert.Same(pooledA, PriceSource.ObjectPool.GetObject(Tuple.Create("PS_A", SourceType.Material)));
            Assert.Equal(5, pooledA.DeterminationSequence);
            Assert.Equal("new", pooledA.Description);
            // B is gone and C has been added, which leaves PS_A and PS_C.
            Assert.Equal(new[] { "PS_A", "PS_C" }, PriceSource.ObjectPool.Values.Select(v => v.Id).OrderBy(id => id));
            // The material source list drops B along with the pool.
            Assert.Contains(pooledA, PriceSource.MaterialPriceSourcesObjectPool);
            Assert.DoesNotContain(pooledB, PriceSource.MaterialPriceSourcesObjectPool);
        }

        [Fact]
        public void StrategyListsFollowThePoolBySourceType()
        {
            var material = new PriceDeterminationStrategy(Tuple.Create("PDS_M", SourceType.Material));
            var activity = new PriceDeterminationStrategy(Tuple.Create("PDS_A", SourceType.Activity));
            // One source goes into the material strategy's sequence, to check that storing the
            // strategy again does not duplicate it.
            material.DeterminationSequence.Add(new PriceSource(Tuple.Create("PS_A", SourceType.Material)));
            PriceDeterminationStrategy.StoreModelInstances(new List<PriceDeterminationStrategy> { material, activity });

            Assert.Contains(material, PriceDeterminationStrategy.MaterialObjectPool);
            Assert.DoesNotContain(activity, PriceDeterminationStrategy.MaterialObjectPool);
            Assert.Contains(activity, PriceDeterminationStrategy.ActivityObjectPool);

            // Storing only the material strategy removes the activity strategy from the pool and
            // from its list.
            PriceDeterminationStrategy.StoreModelInstances(new List<PriceDeterminationStrategy> { material });

            Assert.DoesNotContain(activity, PriceDeterminationStrategy.ActivityObjectPool);
            // Storing the same instance again leaves its sequence at one entry rather than
            // appending the entry to itself.
            Assert.Single(material.DeterminationSequence);
        }

        [Fact]
        public void ReloadedStrategyTakesTheNewRulesAndVendorFilters()
        {
            var pooled = new PriceDeterminationStrategy(Tuple.Create("PDS_R", SourceType.Material));
            PriceDeterminationStrategy.StoreModelInstances(new List<PriceDeterminationStrategy> { pooled });
            // A fresh instance under the same key, carrying a rule and a vendor filter that the
            // pooled one lacks.
            var reloaded = new PriceDeterminationStrategy(Tuple.Create("PDS_R", SourceType.Material)) { IsVendorGenericFilter = true };
            reloaded.SpecificPrioritySequence.Add(SpecificPriceRule.CreateSpecificPriceRule(SpecificRuleCode.NEW, SourceType.Material, 1, "PDS_R"));

            PriceDeterminationStrategy.StoreModelInstances(new List<PriceDeterminationStrategy> { reloaded });

            // The pooled instance stays in the pool and takes over the reloaded rule sequence and
            // filter flag.
            Assert.Equal(reloaded.SpecificPrioritySequence, pooled.SpecificPrioritySequence);
            Assert.True(pooled.IsVendorGenericFilter);
        }

        [Fact]
        public void StatusListKeepsNoStatusEntryAndFollowsThePool()
        {
            var status = new Status("ST_1") { DisplayOrder = 3 };
            Status.StoreModelInstances(new List<Status> { status });

            // Besides the stored statuses, the list holds a placeholder with an empty id, display
            // order 0 and the active flag set.
            Assert.Contains(Status.ObservableObjectPoolStatuses, s => s.DisplayOrder == 0 && s.IsActive && s.Id == string.Empty);
            Assert.Contains(status, Status.ObservableObjectPoolStatuses);

            // An empty store drops ST_1 but keeps the placeholder.
            Status.StoreModelInstances(new List<Status>());

            Assert.DoesNotContain(status, Status.ObservableObjectPoolStatuses);
            Assert.Contains(Status.ObservableObjectPoolStatuses, s => s.DisplayOrder == 0 && s.Id == string.Empty);
        }

        [Fact]
        public void CustomItemCategoryIsFoundByTemplateIdOrNull()
        {
            // Id is set to the template's integer value, and Get finds the category by that
            // template.
            var material = new CustomItemCategory("MAT") { Id = (int)ItemCategoryTemplate.Material };
            CustomItemCategory.StoreModelInstances(new List<CustomItemCategory> { material });

            Assert.Same(material, CustomItemCategory.Get(ItemCategoryTemplate.Material));
            Assert.Contains(material, CustomItemCategory.ObservableObjectPoolCustomItemCategory);

            CustomItemCategory.StoreModelInstances(new List<CustomItemCategory>());

            // Once the pool is empty, Get returns null.
            Assert.Null(CustomItemCategory.Get(ItemCategoryTemplate.Material));
        }

        [Fact]
        public void PoolSnapshotsOfferUnitsAndCurrenciesByNameAndMaintainableLanguages()
        {
            UnitOfMeasure.StoreModelInstances(new List<UnitOfMeasure>
            {
                new UnitOfMeasure("KG") { Name = "Kilogram" },
                new UnitOfMeasure("G") { Name = "Gram" },
            });
            Currency.StoreModelInstances(new List<Currency>
            {
                new Currency("USD") { Name = "US Dollar" },
                new Currency("EUR") { Name = "Euro" },
            });

            // A new Plant reads the unit and currency pools. Per the test name, keys come back
            // ordered by name (Gram before Kilogram, Euro before US Dollar), not in store order.
            var plant = new Plant("1000");

            Assert.Equal(new[] { "G", "KG" }, plant.UnitOfMeasures.Keys);
            Assert.Equal(new[] { "EUR", "USD" }, plant.Currencies.Keys);

            Language.StoreModelInstances(new List<Language>
            {
                new Language("EN") { TextsMaintainable = true },
                new Language("XX") { TextsMaintainable = false },
            });

            // Only languages with TextsMaintainable set are returned.
            Assert.Equal(new[] { "EN" }, MasterDataHelper.GetMaintainableLanguages().Select(l => l.Code));
        }
    }
}
