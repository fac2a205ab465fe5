/*
 * Creates and fills typed custom field value holders from a field's PlcPropertyMetadata.
 * PropertyType is checked first, so UoM and Currency fields map to the unit or currency type; all
 * other fields map by SemanticDataType to a nullable CLR type. CreateCustomFieldValue builds the
 * CustomFieldValue<T> for a field, and the SetCustomFieldValue entry points later require that
 * same T, so the two mappings must stay in step. Raw values and unit strings are converted through
 * TypeConversions.ConvertObjectToType using the caller's unit-of-measure and currency
 * dictionaries. IsMasterdataField is a separate static check on a field name's prefix.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Sap.Plc.Common.Utilities.Extensions;
using Sap.Plc.Common.Utilities.Logger;
using Sap.Plc.DataModel.Master;
using Sap.Plc.DataModel.Metadata;
using Sap.Plc.DataModel.Utilities;
using Sap.Plc.Utilities.Exceptions;

namespace Sap.Plc.DataModel.Services
{
    public class CustomFieldValueService
    {
        #region Fields

        /// <summary>
        /// One logger for the class, named after its declaring type; only SetCustomFieldUnit writes
        /// to it.
        /// </summary>
        private static readonly ILogger log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        #endregion Fields

        #region Public Methods

        /// <summary>
        /// Sets the custom field value manual.
        /// </summary>
        /// <param name="customFieldValue">The custom field value.</param>
        /// <param name="value">The value which has to be set.</param>
        /// <param name="propertyMetadata">The property metadata of the custom field.</param>
        /// <param name="unitOfMeasures">The unit of measures dictionary.</param>
        /// <param name="currencies">The currencies dictionary.</param>
        public void SetCustomFieldValueManual(
            ICustomFieldValue customFieldValue,
            object value,
            PlcPropertyMetadata propertyMetadata,
            IReadOnlyDictionary<string, UnitOfMeasure> unitOfMeasures,
            IReadOnlyDictionary<string, Currency> currencies)
        {
            // Same path as the calculated variant; the true flag makes the converted value land in
            // Value rather than ValueCalculated.
            SetCustomFieldValue(customFieldValue, value, propertyMetadata, true, unitOfMeasures, currencies);
        }

        /// <summary>
        /// Sets the custom field value calculated.
        /// </summary>
        /// <param name="customFieldValue">The custom field value.</param>
        /// <param name="value">The value which has to be set.</param>
        /// <param name="propertyMetadata">The property metadata of the custom field.</param>
        /// <param name="unitOfMeasures">The unit of measures dictionary.</param>
        /// <param name="currencies">The currencies dictionary.</param>
        public void SetCustomFieldValueCalculated(
            ICustomFieldValue customFieldValue,
            object value,
            PlcPropertyMetadata propertyMetadata,
            IReadOnlyDictionary<string, UnitOfMeasure> unitOfMeasures,
            IReadOnlyDictionary<string, Currency> currencies)
        {
            // The false flag routes the converted value into ValueCalculated, leaving any manual
            // Value untouched.
            SetCustomFieldValue(customFieldValue, value, propertyMetadata, false, unitOfMeasures, currencies);
        }

        /// <summary>
        /// Picks the type argument T from the metadata and delegates to the generic overload, which
        /// does the type check, conversion and assignment.
        /// </summary>
        private void SetCustomFieldValue(
            ICustomFieldValue customFieldValue,
            object value,
            PlcPropertyMetadata propertyMetadata,
            bool manual,
            IReadOnlyDictionary<string, UnitOfMeasure> unitOfMeasures,
            IReadOnlyDictionary<string, Currency> currencies)
        {
            // Both arguments are guarded before the switch because the switch reads
            // propertyMetadata and the generic overload type-tests customFieldValue.
            customFieldValue.ThrowIfNull(nameof(customFieldValue));

            propertyMetadata.ThrowIfNull(nameof(propertyMetadata));

            // PropertyType wins over SemanticDataType: a UoM or Currency field is handled as
            // UnitOfMeasure or Currency whatever its semantic type is.
            switch (propertyMetadata.PropertyType)
            {
                case PropertyType.UoM:
                    SetCustomFieldValue<UnitOfMeasure>(
                        customFieldValue,
                        value,
                        propertyMetadata,
                        manual,
                        unitOfMeasures,
                        currencies);
                    break;
                case PropertyType.Currency:
                    SetCustomFieldValue<Currency>(
                        customFieldValue,
                        value,
                        propertyMetadata,
                        manual,
                        unitOfMeasures,
                        currencies);
                    break;
                default:
                    {
                        // Every non-unit field maps to a nullable type (or string), so a null
                        // input can be stored as "no value"; for example an Integer field uses
                        // long? and a Decimal field decimal?.
                        switch (propertyMetadata.SemanticDataType)
                        {
                            case SemanticDataType.BooleanInt:
                                SetCustomFieldValue<bool?>(
                                    customFieldValue,
                                    value,
                                    propertyMetadata,
                                    manual,
                                    unitOfMeasures,
                                    currencies);

                                break;
                            case SemanticDataType.Decimal:
                                SetCustomFieldValue<decimal?>(
                                    customFieldValue,
                                    value,
                                    propertyMetadata,
                                    manual,
                                    unitOfMeasures,
                                    currencies);

                                break;
                            case SemanticDataType.Integer:
                                SetCustomFieldValue<long?>(
                                    customFieldValue,
                                    value,
                                    propertyMetadata,
                                    manual,
                                    unitOfMeasures,
                                    currencies);

                                break;
                            // Both timestamp kinds share DateTime?; the distinction lives only in
                            // the metadata passed on to the conversion.
                            case SemanticDataType.UTCTimestamp:
                            case SemanticDataType.LocalDate:
                                SetCustomFieldValue<DateTime?>(
                                    customFieldValue,
                                    value,
                                    propertyMetadata,
                                    manual,
                                    unitOfMeasures,
                                    currencies);

                                break;
                            // Link fields are stored as plain strings, just like String fields.
                            case SemanticDataType.String:
                            case SemanticDataType.Link:
                                SetCustomFieldValue<string>(
                                    customFieldValue,
                                    value,
                                    propertyMetadata,
                                    manual,
                                    unitOfMeasures,
                                    currencies);

                                break;
                            default:
                                // Any semantic type not listed here is rejected rather than stored
                                // untyped; CreateCustomFieldValue throws the same message for the
                                // same cases.
                                throw new CustomFieldInconsistentContentException(
                                    $"Semantic data type not supported. {propertyMetadata.SemanticDataType} type for value of custom field {propertyMetadata.ColumnId} is not supported.");
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// T must equal the type argument the holder was created with. Example: an Integer field
        /// created by CreateCustomFieldValue is a CustomFieldValue&lt;long?&gt;, so it passes the
        /// check below and receives a long? value.
        /// </summary>
        private void SetCustomFieldValue<T>(
            ICustomFieldValue customFieldValue,
            object value,
            PlcPropertyMetadata propertyMetadata,
            bool manual,
            IReadOnlyDictionary<string, UnitOfMeasure> unitOfMeasures,
            IReadOnlyDictionary<string, Currency> currencies)
        {
            // The pattern match is exact on the generic argument: a CustomFieldValue<decimal?>
            // passed for an Integer field fails here and throws, even though the values might
            // convert.
            if (!(customFieldValue is CustomFieldValue<T> customFieldValueT))
            {
                throw new CustomFieldInconsistentContentException(
                    $"The passed customFieldValue is of type {customFieldValue.GetType()}. But due to the metadata of field {propertyMetadata.ColumnId} with PropertyType {propertyMetadata.PropertyType} and SemanticDataType {propertyMetadata.SemanticDataType} the type {typeof(T)} is required as type parameter for the customFieldValue.");
            }

            // The conversion result is cast to T; a null result is allowed because every T used
            // here is a reference type or a nullable value type.
            T valueT = (T)TypeConversions.ConvertObjectToType(
                propertyMetadata,
                value,
                typeof(T),
                unitOfMeasures,
                currencies);

            // The flag set by the public entry point decides which slot is written; the other slot
            // keeps its previous content.
            if (manual)
            {
                customFieldValueT.Value = valueT;
            }
            else
            {
                customFieldValueT.ValueCalculated = valueT;
            }
        }

        /// <summary>
        /// Sets the custom unit field.
        /// </summary>
        /// <param name="customFieldValue">The custom field value.</param>
        /// <param name="srcValueUnit">The unit as string from the database.</param>
        /// <param name="unitPropertyMetadata">The unit property metadata.</param>
        /// <param name="unitOfMeasures">The unit of measures dictionary.</param>
        /// <param name="currencies">The currencies dictionary.</param>
        public void SetCustomFieldUnit(
            ICustomFieldValue customFieldValue,
            string srcValueUnit,
            PlcPropertyMetadata unitPropertyMetadata,
            IReadOnlyDictionary<string, UnitOfMeasure> unitOfMeasures,
            IReadOnlyDictionary<string, Currency> currencies)
        {
            customFieldValue.ThrowIfNull(nameof(customFieldValue));

            unitPropertyMetadata.ThrowIfNull(nameof(unitPropertyMetadata));

            // Only Currency and UoM unit metadata are handled; the converted unit is written to
            // the matching property on the interface, without any check of the holder's T.
            if (unitPropertyMetadata.PropertyType == PropertyType.Currency)
            {
                // The as-cast yields null if the conversion returns something other than a
                // Currency, and that null then replaces any existing ValueCurrency.
                Currency currency = TypeConversions.ConvertObjectToType(
                    unitPropertyMetadata,
                    srcValueUnit,
                    typeof(Currency),
                    unitOfMeasures,
                    currencies) as Currency;

                customFieldValue.ValueCurrency = currency;
            }
            else if (unitPropertyMetadata.PropertyType == PropertyType.UoM)
            {
                UnitOfMeasure uom = TypeConversions.ConvertObjectToType(
                    unitPropertyMetadata,
                    srcValueUnit,
                    typeof(UnitOfMeasure),
                    unitOfMeasures,
                    currencies) as UnitOfMeasure;

                // Mirrors the currency branch: a non-UnitOfMeasure conversion result becomes null
                // and overwrites ValueUoM.
                customFieldValue.ValueUoM = uom;
            }
            else
            {
                // Mismatched metadata is only logged; no exception is thrown and both unit
                // properties keep their values.
                log.Error($"Custom unit field {unitPropertyMetadata.ColumnId} in business object {unitPropertyMetadata.BusinessObject} is not of type UoM or currency in the metadata.");
            }
        }

        /// <summary>
        /// Creates the custom field value.
        /// </summary>
        /// <param name="propertyMetadata">The property metadata.</param>
        /// <returns>The custom field value.</returns>
        /// <exception cref="CustomFieldInconsistentContentException"> No case matches => Not supported => Exception.</exception>
        public ICustomFieldValue CreateCustomFieldValue(PlcPropertyMetadata propertyMetadata)
        {
            // Guarded because both switches dereference the metadata.
            propertyMetadata.ThrowIfNull(nameof(propertyMetadata));

            ICustomFieldValue value;
            // Same type mapping as SetCustomFieldValue; each branch passes the ColumnId to the new
            // holder, and a later set must use the matching T or it throws.
            switch (propertyMetadata.PropertyType)
            {
                case PropertyType.UoM:
                    value = new CustomFieldValue<UnitOfMeasure>(propertyMetadata.ColumnId);
                    break;
                case PropertyType.Currency:
                    value = new CustomFieldValue<Currency>(propertyMetadata.ColumnId);
                    break;
                default:
                    switch (propertyMetadata.SemanticDataType)
                    {
                        case SemanticDataType.BooleanInt:
                            value = new CustomFieldValue<bool?>(propertyMetadata.ColumnId);
                            break;
                        case SemanticDataType.Decimal:
                            value = new CustomFieldValue<decimal?>(propertyMetadata.ColumnId);
                            break;
                        case SemanticDataType.Integer:
                            value = new CustomFieldValue<long?>(propertyMetadata.ColumnId);
                            break;
                        case SemanticDataType.UTCTimestamp:
                        case SemanticDataType.LocalDate:
                            value = new CustomFieldValue<DateTime?>(propertyMetadata.ColumnId);
                            break;
                        case SemanticDataType.String:
                        case SemanticDataType.Link:
                            value = new CustomFieldValue<string>(propertyMetadata.ColumnId);
                            break;
                        default:
                            // Unsupported semantic types fail at creation, so no untyped holder is
                            // ever returned.
                            throw new CustomFieldInconsistentContentException(
                                $"Semantic data type not supported. {propertyMetadata.SemanticDataType} type for value of custom field {propertyMetadata.ColumnId} is not supported.");
                    }

                    break;
            }

            // value is assigned on every branch that does not throw, so a non-null holder is
            // returned.
            return value;
        }

        /// <summary>
        /// Determines whether [is master data field] [the specified field name].
        /// </summary>
        /// <param name="fieldName">Name of the field.</param>
        /// <returns>
        ///   <c>true</c> if [is master data field] [the specified field name]; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsMasterdataField(string fieldName)
        {
            // A null name gives false instead of throwing. The prefix test is case-sensitive and
            // needs the trailing underscore: "CMAT_X" is true, while "cmat_X" and "CMATX" are
            // false.
            return fieldName != null && (fieldName.StartsWith("CAPR_") || fieldName.StartsWith("CCEN_")
                                                                      || fieldName.StartsWith("CMAT_") ||
                                                                      fieldName.StartsWith("CMPL_")
                                                                      || fieldName.StartsWith("CMPR_") ||
                                                                      fieldName.StartsWith("CWCE_"));
        }
        #endregion
    }
}
