using Sap.Plc.Common.Utilities.Logger;
using Sap.Plc.DataModel.Master;
using Sap.Plc.DataModel.Metadata;
using Sap.Plc.DataModel.Services;
using Sap.Plc.Utilities.Exceptions;
using Sap.Plc.Utilities.Extensions;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;

namespace Sap.Plc.DataModel.Utilities
{
    /// <summary>
    /// Provides methods to convert between types.
    /// </summary>
    public class TypeConversions
    {
        /// <summary>
        /// Log
        /// </summary>
        private static readonly ILogger log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Converts an object to a given type.
        /// </summary>
        /// <param name="metadata">The custom field metadata.</param>
        /// <param name="sourceValue">The source value.</param>
        /// <param name="targetType">Type of the target.</param>
        /// <param name="unitOfMeasures">The unit of measures collection.</param>
        /// <param name="currencies">The currencies collection.</param>
        /// <returns>Converted source value.</returns>
        /// <remarks>This method "overrides" the standard type converter methods to workaround bugs and missing type converter methods in the standard converters.</remarks>
        public static object ConvertObjectToType(PlcPropertyMetadata metadata, object sourceValue, Type targetType, IReadOnlyDictionary<string, UnitOfMeasure> unitOfMeasures = null, IReadOnlyDictionary<string, Currency> currencies = null)
        {
            // Null and empty strings both convert to null for every target type.
            if (sourceValue == null || (sourceValue is string && ((string)sourceValue) == string.Empty))
            {
                return null;
            }

            object convertedValue = null;

            if (sourceValue.GetType() == targetType)
            {
                convertedValue = sourceValue;
            }
            else
            {
                if (targetType == typeof(bool?))
                {
                    try
                    {
                        if (sourceValue is string)
                        {
                            short value;

                            // Booleans are stored as short numbers; any nonzero number becomes
                            // true. A non-numeric string throws.
                            if (!short.TryParse((string)sourceValue, out value))
                            {
                                ThrowCustomFieldValueConversionException(metadata, sourceValue, targetType);
                            }

                            sourceValue = value;
                        }

                        convertedValue = Convert.ToBoolean(sourceValue);
                    }
                    catch (Exception)
                    {
                        ThrowCustomFieldValueConversionException(metadata, sourceValue, targetType);
                    }
                }
                else if (targetType == typeof(UnitOfMeasure))
                {
                    // A key missing from the dictionary only logs a warning and leaves the unit
                    // null; it is not treated as an error.
                    convertedValue = GetUnitOfMeasureOrCurrencyFromDictionary(sourceValue as string, unitOfMeasures);

                    if (convertedValue == null)
                    {
                        LogCustomFieldUoMorCurrencyPoolValueNotFound(metadata, sourceValue);
                    }
                }
                else if (targetType == typeof(Currency))
                {
                    convertedValue = GetUnitOfMeasureOrCurrencyFromDictionary(sourceValue as string, currencies);

                    if (convertedValue == null)
                    {
                        LogCustomFieldUoMorCurrencyPoolValueNotFound(metadata, sourceValue);
                    }
                }
                else
                {
                    // Values are converted with the invariant culture, so stored text must use '.'
                    // as the decimal separator.
                    TypeConverter converter = TypeDescriptor.GetConverter(targetType);

                    try
                    {
                        convertedValue = converter.ConvertFrom(null, CultureInfo.InvariantCulture, sourceValue);
                    }
                    catch (Exception)
                    {
                        ThrowCustomFieldValueConversionException(metadata, sourceValue, targetType);
                    }
                }
            }

            // A local date field drops its time part even when the value arrived already as a
            // DateTime.
            if (targetType == typeof(DateTime?) && convertedValue is DateTime && metadata.SemanticDataType == SemanticDataType.LocalDate)
            {
                convertedValue = ((DateTime?)convertedValue).GetDateNullable();
            }

            return convertedValue;
        }

        /// <summary>
        /// Converts a value to the proper property type.
        /// </summary>
        /// <param name="defaultValueString">The default value string.</param>
        /// <param name="property">The property.</param>
        /// <param name="unitOfMeasures">The unit of measures collection.</param>
        /// <param name="currencies">The currencies.</param>
        /// <returns>Converted default value.</returns>
        public static object ConvertValueToPropertyType(string defaultValueString, PropertyInfo property, IReadOnlyDictionary<string, UnitOfMeasure> unitOfMeasures = null, IReadOnlyDictionary<string, Currency> currencies = null)
        {
            object convertedDefaultValue = null;
            // Conversion failures here are only logged and the method returns null or a partial
            // value; unlike ConvertObjectToType it never throws.
            Type propertyType = MetadataAttributeParser.GetAnnotatedConcreteType(property.PropertyType);
            if (propertyType == typeof(UnitOfMeasure))
            {
                convertedDefaultValue = GetUnitOfMeasureOrCurrencyFromDictionary(defaultValueString, unitOfMeasures);
                if (convertedDefaultValue == null)
                {
                    LogConversionFailed(defaultValueString, property);
                }
            }
            else if (propertyType == typeof(Currency))
            {
                convertedDefaultValue = GetUnitOfMeasureOrCurrencyFromDictionary(defaultValueString, currencies);
                if (convertedDefaultValue == null)
                {
                    LogConversionFailed(defaultValueString, property);
                }
            }
            else if (propertyType == typeof(bool) || propertyType == typeof(bool?)) // fix for missing type converter of bool one or bool? (FLB-9491)
            {
                short value;
                // A non-number gives null for bool?; for bool the parse leaves value at 0, so the
                // result is false after the warning.
                if (!short.TryParse(defaultValueString, out value))
                {
                    if (propertyType == typeof(bool?))
                    {
                        // bool? results in null if the string can't be converted
                        return null;
                    }

                    LogConversionFailed(defaultValueString, property);
                }

                convertedDefaultValue = Convert.ToBoolean(value);
            }
            else
            {
                TypeConverter typeConverter = TypeDescriptor.GetConverter(propertyType);

                try
                {
                    // Because of the fact that default value is a string and we
                    // also want ability to set it empty, we must ensure that we didn't
                    // receive empty string. If so, we must use another way of getting
                    // the default value of null value the property.

                    if (defaultValueString != string.Empty)
                    {
                        convertedDefaultValue = typeConverter.ConvertFromString(null, CultureInfo.InvariantCulture, defaultValueString);
                    }
                    else
                    {
                        // An empty default gives the type's zero value for value types, for
                        // example 0 for int, and null otherwise.
                        convertedDefaultValue = propertyType.IsValueType ? Activator.CreateInstance(propertyType) : null;
                    }
                }
                catch (Exception)
                {
                    LogConversionFailed(defaultValueString, property);
                }
            }

            return convertedDefaultValue;
        }

        public static int? ConvertNullableBoolToNullableInt(bool? value)
        {
            // Maps true to 1, false to 0 and null to null.
            return value == null ? null : (int?)(value.Value ? 1 : 0);
        }

        /// <summary>
        /// Loads the unit of measure or currency for a given key from the dictionary
        /// if the key is not null.
        /// </summary>
        /// <param name="key">The unit key.</param>
        /// <param name="dictionary">The unit of measures or currencies dictionary.</param>
        /// <returns>
        /// Unit of measure or currency, or the default value of <typeparamref name="T"/>.
        /// </returns>
        private static T GetUnitOfMeasureOrCurrencyFromDictionary<T>(string key, IReadOnlyDictionary<string, T> dictionary)
        {
            T value = default(T);

            if (dictionary != null
                && key != null)
            {
                // A missing key leaves value at default(T), which is null for the reference types
                // used here.
                dictionary.TryGetValue(key, out value);
            }

            return value;
        }

        /// <summary>
        /// Logs the conversion failed message.
        /// </summary>
        /// <param name="defaultValue">The default value string.</param>
        /// <param name="property">The property.</param>
        private static void LogConversionFailed(string defaultValue, PropertyInfo property)
        {
            log.Warn(string.Format("Default value '{0}' for property '{1}' in '{2}' could not be converted to '{3}'.", defaultValue, property.Name, property.DeclaringType, property.PropertyType));
        }

        /// <summary>
        /// Throws an expection if a custom field contains a value that cannot be converted.
        /// </summary>
        /// <param name="metadata">The custom field metadata.</param>
        /// <param name="sourceValue">The custom field value.</param>
        /// <param name="targetType">The custom field valid target type.</param>
        private static void ThrowCustomFieldValueConversionException(PlcPropertyMetadata metadata, object sourceValue, Type targetType)
        {
            // The message reads sourceValue.GetType(), so this must not be called with a null
            // value; callers check for null first.
            throw new CustomFieldInconsistentContentException(string.Format("Type conversion exception. Value {1} for custom field {2} of type {3} in business object '{0}' could not be converted to type {4}.", metadata.BusinessObject, sourceValue, metadata.ColumnId, sourceValue.GetType(), targetType));
        }

        /// <summary>
        /// Logs a custom field value not found in the unit of measure or currency pool cache.
        /// </summary>
        /// <param name="metadata">The custom field metadata.</param>
        /// <param name="sourceValue">The custom field value.</param>
        private static void LogCustomFieldUoMorCurrencyPoolValueNotFound(PlcPropertyMetadata metadata, object sourceValue)
        {
            log.Warn(string.Format("Unit of measure or currency pool value not found. Object pool value '{1}' for custom field '{2}' in business object '{0}' not found. The unit of measure or currency will be left null.", metadata.BusinessObject, sourceValue, metadata.ColumnId));
        }
    }
}
