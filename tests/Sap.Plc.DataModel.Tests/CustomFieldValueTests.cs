/*
 * Tests for creating custom field values from property metadata and for converting strings into
 * their target types. The semantic data type and property type in the metadata select the generic
 * value type. Values and units are then set through the service, and unsupported types or values
 * that do not match raise CustomFieldInconsistentContentException. The conversion helpers turn
 * database strings and default strings into typed values.
 */
using System;
using System.Collections.Generic;
using Sap.Plc.DataModel.Enums;
using Sap.Plc.DataModel.Master;
using Sap.Plc.DataModel.Metadata;
using Sap.Plc.DataModel.Services;
using Sap.Plc.DataModel.Utilities;
using Sap.Plc.Utilities.Exceptions;
using Xunit;

namespace Sap.Plc.DataModel.Tests
{
    [Collection(ProcessState.Name)]
    public class CustomFieldValueTests
    {
        /// <summary>
        /// Shared metadata instances built by Field below; only the semantic type differs between
        /// them.
        /// </summary>
        private static readonly PlcPropertyMetadata Decimal = Field(SemanticDataType.Decimal);
        private static readonly PlcPropertyMetadata LocalDate = Field(SemanticDataType.LocalDate);
        private static readonly PlcPropertyMetadata Flag = Field(SemanticDataType.BooleanInt);

        /// <summary>
        /// A new service for each test instance.
        /// </summary>
        private readonly CustomFieldValueService service = new CustomFieldValueService();

        [Fact]
        public void ValuesOfTheTypeTheMetadataNamesAreCreatedAndSet()
        {
            // Decimal metadata yields a CustomFieldValue of nullable decimal.
            var quantity = (CustomFieldValue<decimal?>)this.service.CreateCustomFieldValue(Decimal);

            this.service.SetCustomFieldValueManual(quantity, "12.5", Decimal, null, null);
            // The manual setter parses "12.5" into Value, and the calculated setter parses "3"
            // into ValueCalculated.
            this.service.SetCustomFieldValueCalculated(quantity, "3", Decimal, null, null);

            Assert.Equal(12.5m, quantity.Value);
            Assert.Equal(3m, quantity.ValueCalculated);
            // Integer maps to long?, BooleanInt to bool?, LocalDate to DateTime?, and a string
            // field whose property type is Currency maps to Currency.
            Assert.IsType<CustomFieldValue<long?>>(this.service.CreateCustomFieldValue(Field(SemanticDataType.Integer)));
            Assert.IsType<CustomFieldValue<bool?>>(this.service.CreateCustomFieldValue(Flag));
            Assert.IsType<CustomFieldValue<DateTime?>>(this.service.CreateCustomFieldValue(LocalDate));
            Assert.IsType<CustomFieldValue<Currency>>(this.service.CreateCustomFieldValue(Field(SemanticDataType.String, PropertyType.Currency)));
        }

        [Fact]
        public void UnsupportedTypesAndMismatchedValuesAreRefused()
        {
            // The plain Boolean semantic type is refused, unlike BooleanInt.
            Assert.Throws<CustomFieldInconsistentContentException>(() => this.service.CreateCustomFieldValue(Field(SemanticDataType.Boolean)));
            // A string-typed value combined with Decimal metadata is refused.
            Assert.Throws<CustomFieldInconsistentContentException>(() => this.service.SetCustomFieldValueManual(new CustomFieldValue<string>("CF"), "1", Decimal, null, null));
            // An int is not accepted by a long? value; SetValue throws instead of widening it.
            Assert.Throws<InvalidOperationException>(() => new CustomFieldValue<long?>("CF").SetValue(5));
        }

        [Fact]
        public void UnitIsTakenFromTheDictionaryOfItsKind()
        {
            var currencies = new Dictionary<string, Currency> { ["EUR"] = new Currency("EUR") };
            var value = this.service.CreateCustomFieldValue(Decimal);

            // The Currency property type takes the unit from the currency dictionary, so
            // ValueCurrency is the very "EUR" instance.
            this.service.SetCustomFieldUnit(value, "EUR", Field(SemanticDataType.String, PropertyType.Currency), null, currencies);
            // The UoM property type looks in the empty unit dictionary, so ValueUoM stays null.
            this.service.SetCustomFieldUnit(value, "EUR", Field(SemanticDataType.String, PropertyType.UoM), new Dictionary<string, UnitOfMeasure>(), currencies);

            Assert.Same(currencies["EUR"], value.ValueCurrency);
            Assert.Null(value.ValueUoM);
        }

        [Theory]
        [InlineData("CMAT_X", true)]
        [InlineData("cmat_X", false)]
        public void MasterDataFieldsAreKnownByTheirPrefix(string name, bool expected)
        {
            // Only the upper-case "CMAT_" spelling counts as master data; the check is
            // case-sensitive.
            Assert.Equal(expected, CustomFieldValueService.IsMasterdataField(name));
        }

        [Fact]
        public void DatabaseStringsConvertToTheTargetTypes()
        {
            var units = new Dictionary<string, UnitOfMeasure> { ["KG"] = new UnitOfMeasure("KG") };

            // "1" becomes true, an empty string becomes null, "1234.5" becomes 1234.5, a known
            // unit code returns its dictionary entry and an unknown one gives null.
            Assert.Equal(true, TypeConversions.ConvertObjectToType(Flag, "1", typeof(bool?)));
            Assert.Null(TypeConversions.ConvertObjectToType(Decimal, "", typeof(decimal?)));
            Assert.Equal(1234.5m, TypeConversions.ConvertObjectToType(Decimal, "1234.5", typeof(decimal?)));
            Assert.Same(units["KG"], TypeConversions.ConvertObjectToType(Decimal, "KG", typeof(UnitOfMeasure), units));
            Assert.Null(TypeConversions.ConvertObjectToType(Decimal, "LB", typeof(UnitOfMeasure), units));
            // For LocalDate metadata the time of day is dropped, so 10:00 on a date becomes
            // midnight of the same date.
            Assert.Equal(new DateTime(2020, 1, 1), TypeConversions.ConvertObjectToType(LocalDate, new DateTime(2020, 1, 1, 10, 0, 0), typeof(DateTime?)));
        }

        [Theory]
        [InlineData("abc", typeof(decimal?))]
        [InlineData("yes", typeof(bool?))]
        public void AnUnconvertibleValueRaisesInconsistentContent(string value, Type target)
        {
            // A failed parse surfaces as CustomFieldInconsistentContentException, whatever the
            // target type.
            Assert.Throws<CustomFieldInconsistentContentException>(() => TypeConversions.ConvertObjectToType(Decimal, value, target));
        }

        [Fact]
        public void DefaultStringsConvertToThePropertyType()
        {
            // An empty string becomes 0 for an int property, and "x" gives null for bool? while
            // "1" gives true.
            Assert.Equal(0, TypeConversions.ConvertValueToPropertyType("", typeof(Defaults).GetProperty(nameof(Defaults.Count))));
            Assert.Null(TypeConversions.ConvertValueToPropertyType("x", typeof(Defaults).GetProperty(nameof(Defaults.Flag))));
            Assert.Equal(true, TypeConversions.ConvertValueToPropertyType("1", typeof(Defaults).GetProperty(nameof(Defaults.Flag))));
        }

        /// <summary>
        /// Builds custom metadata for column "CF" of business object "Item"; the property type
        /// defaults to Text.
        /// </summary>
        private static PlcPropertyMetadata Field(SemanticDataType semanticDataType, PropertyType propertyType = PropertyType.Text)
        {
            return new PlcPropertyMetadata("", businessObject: "Item", columnId: "CF", isCustom: true, semanticDataType: semanticDataType, propertyType: propertyType);
        }

        /// <summary>
        /// Supplies the reflected properties that the default conversion test reads.
        /// </summary>
        private class Defaults
        {
            public int Count { get; set; }

            public bool? Flag { get; set; }
        }
    }
}
