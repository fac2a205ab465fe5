/*
 * Checks how master data objects are built by type, keyed, ordered and locked. It also checks how
 * descriptions live in per-language text sets: a description is written to the current UI
 * culture's text under its annotated field name, and edits raise text change events. The base
 * class's Dispose undoes any UI-culture switch made in a test.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Sap.Plc.Common.Resources;
using Sap.Plc.DataModel.Enums;
using Sap.Plc.DataModel.Master;
using Sap.Plc.DataModel.Utilities;
using Xunit;

namespace Sap.Plc.DataModel.Tests
{
    /// <summary>
    /// J28 (master data identity, factory and read-only rules) and J29 (multi-language texts).
    /// </summary>
    [Collection(ProcessState.Name)]
    public class MasterDataIdentityTests : MasterDataTestBase
    {
        [Fact]
        public void CreateBuildsTheRequestedTypeAndObjectType()
        {
            // Create returns an instance of the given type carrying the given object type. A type
            // that is not master data throws ArgumentException.
            var wildcard = MasterModelBase.Create(typeof(Plant), ObjectType.Wildcard);
            var identified = IdentifieableMasterModelBase<string>.Create(typeof(Plant), ObjectType.Normal, "1000");

            Assert.Equal(ObjectType.Wildcard, Assert.IsType<Plant>(wildcard).ObjectType);
            Assert.Equal("1000", identified.GetKey());
            Assert.Equal("Plant", identified.GetBusinessObjectName());
            // A language's key description is the resource label, a space and the key.
            Assert.Equal(Resource.XFLD_SidePanel_DisplayName_Language + " EN", new Language("EN").GetKeyDescription());
            Assert.Throws<ArgumentException>(() => MasterModelBase.Create(typeof(string), ObjectType.Normal));
            // ControllingArea is rejected by the string-keyed factory with ArgumentException.
            Assert.Throws<ArgumentException>(() => IdentifieableMasterModelBase<string>.Create(typeof(ControllingArea), ObjectType.Normal, "1000"));
        }

        [Fact]
        public void OrderingIsOrdinalByKeyAndPriceSourcesByDeterminationSequence()
        {
            var plants = new List<Plant> { new Plant("a"), new Plant("B") };
            var sources = new List<PriceSource>
            {
                new PriceSource(Tuple.Create("A", SourceType.Material)) { DeterminationSequence = 2 },
                new PriceSource(Tuple.Create("B", SourceType.Material)) { DeterminationSequence = 1 },
            };

            // Plants sort ordinally by key, so "B" comes before "a".
            plants.Sort();
            // Price sources sort by DeterminationSequence rather than id, so "B", with sequence 1,
            // comes first.
            sources.Sort();

            Assert.Equal("B", plants[0].Id);
            Assert.Equal("B", sources[0].Id);
        }

        [Fact]
        public void ErpSourceMakesObjectReadOnlyWhateverTheFlag()
        {
            var plant = new Plant("1000") { IsReadOnly = false };
            Assert.False(plant.CheckAttributeIsReadOnly("PLANT.PLANT_ID"));

            // Setting the source to ERP makes IsReadOnly true despite the earlier false, and it
            // locks the attribute.
            plant.Source = MasterdataSource.ERP;

            Assert.True(plant.IsReadOnly);
            Assert.True(plant.CheckAttributeIsReadOnly("PLANT.PLANT_ID"));
        }

        [Fact]
        public void PriceSurrogateKeyIsPriceIdAndValidFrom()
        {
            var validFrom = new DateTime(2024, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            var price = new MaterialPrice { PriceId = "P1", ValidFrom = validFrom };

            // The surrogate key is the string form of a tuple of PriceId and ValidFrom.
            Assert.Equal(Tuple.Create("P1", (DateTime?)validFrom).ToString(), price.GetSurrogateKey());
            // The id comparison ignores case ("p1" matches "P1"), while a null date does not match
            // the set one.
            Assert.True(price.HasSameSurrogateKey(("p1", validFrom)));
            Assert.False(price.HasSameSurrogateKey(("P1", null)));
        }

        [Fact]
        public void DescriptionIsStoredPerUiCultureUnderItsAnnotation()
        {
            var material = new Material("M1");
            var changed = new List<string>();
            var textChanges = new List<MasterDataTextEventArgs>();
            material.PropertyChanged += (sender, e) => changed.Add(e.PropertyName);
            material.Texts.TextChanged += (sender, e) => textChanges.Add(e);

            // The setter writes into the text for the current UI culture, expected here as EN-US,
            // under MATERIAL_DESCRIPTION. It raises PropertyChanged and a text change whose old
            // value is "".
            material.Description = "Bolt";

            Assert.Equal("Bolt", material.Texts["EN-US"]["MATERIAL_DESCRIPTION"].Value);
            Assert.Contains("Description", changed);
            Assert.Equal(("EN-US", "MATERIAL_DESCRIPTION", "", "Bolt"), (textChanges[0].Language, textChanges[0].Field, textChanges[0].OldValue, textChanges[0].NewValue));

            CultureInfo.CurrentUICulture = new CultureInfo("de-DE");
            // Under de-DE no text exists yet, so Description reads empty. A wildcard object shows
            // the wildcard resource label instead.
            Assert.Equal(string.Empty, material.Description);
            material.ObjectType = ObjectType.Wildcard;
            Assert.Equal(Resource.XFLD_AutoComplete_Wildcard, material.Description);
        }

        [Fact]
        public void SetValuesReplacesTextsWhileAddAndUpdateValuesMerges()
        {
            var text = new MasterDataText("EN-US");
            // The null-valued "C" is not kept: the rendering after the merge shows no C.
            text.SetValues(new Dictionary<string, object> { ["A"] = "1", ["B"] = "2", ["C"] = null });

            // Merging overwrites "B" with 3, adds "D" and keeps "A".
            text.AddAndUpdateValues(new Dictionary<string, object> { ["B"] = "3", ["D"] = "4" });
            Assert.Equal(new[] { "A=1", "B=3", "D=4" }, Render(text));

            // SetValues replaces the whole set, leaving only D=5.
            text.SetValues(new Dictionary<string, object> { ["D"] = "5" });
            Assert.Equal(new[] { "D=5" }, Render(text));
        }

        [Fact]
        public void TextsLoadedBySetValuesReportEdits()
        {
            var text = new MasterDataText("EN-US");
            text.SetValues(new Dictionary<string, object> { ["MATERIAL_DESCRIPTION"] = "Bolt", ["NOTE"] = "x" });
            var textChanges = new List<MasterDataTextEventArgs>();
            // The handler is attached after loading, so only the edit is seen; its old value is
            // the loaded "Bolt".
            text.TextChanged += (sender, e) => textChanges.Add(e);

            text["MATERIAL_DESCRIPTION"].Value = "Screw";

            var change = Assert.Single(textChanges);
            Assert.Equal(("MATERIAL_DESCRIPTION", "Bolt", "Screw"), (change.Field, change.OldValue, change.NewValue));
        }

        [Fact]
        public void MultiLanguagePropertiesAreReadFromAnnotations()
        {
            // The multi-language properties come from the annotations on the type, in this order.
            Assert.Equal(new[] { "CURRENCY_CODE", "CURRENCY_DESCRIPTION" }, MasterDataHelper.GetMultiLanguageProperties(typeof(Currency)));
            Assert.True(MasterDataHelper.CheckPropertyIsMultilanguageText(typeof(Plant), "PLANT_DESCRIPTION"));
            Assert.False(MasterDataHelper.CheckPropertyIsMultilanguageText(typeof(Plant), "PLANT_ID"));
        }

        /// <summary>
        /// Renders each property as Name=Value in Properties order, so the assertions check both
        /// contents and order.
        /// </summary>
        private static IEnumerable<string> Render(MasterDataText text)
        {
            foreach (var property in text.Properties)
            {
                yield return property.Name + "=" + property.Value;
            }
        }
    }
}
