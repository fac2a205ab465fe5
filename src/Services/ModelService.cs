/*
 * Attaches metadata to model objects and checks their field values against it. SetAllMetadata
 * fills an object's Metadata and MetadataAttributes from MetadataRegistry for its runtime type and
 * then builds its custom-field dynamic properties. The attribute lookups, the default initializers
 * and validation read the object's own MetadataAttributes, so they expect that step to have run.
 * Standard properties and dynamic properties are each mapped to a metadata path through
 * MetadataAttributeParser. Validation turns each value into a ValidationInput for
 * GenericSyntaxValidator and collects every returned ValidationInfo, descending field by field
 * into nested model properties.
 */
namespace Sap.Plc.DataModel.Services
{
	using System;
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using System.Globalization;
	using System.Linq;
	using System.Reflection;
	using System.Runtime.CompilerServices;

	using Sap.Plc.Common.Contracts.Interfaces;
	using Sap.Plc.Common.Utilities.Extensions;
	using Sap.Plc.Common.Utilities.Logger;
	using Sap.Plc.DataModel.Enums;
	using Sap.Plc.DataModel.Master;
	using Sap.Plc.DataModel.Messages;
	using Sap.Plc.DataModel.Metadata;
	using Sap.Plc.DataModel.Utilities;
	using Sap.Plc.Utilities.Reflection;

	public class ModelService
	{
		/// <summary>
		/// One logger for the class, used when a dynamic property has no matching metadata.
		/// </summary>
		private static readonly ILogger Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		/// <summary>
		/// Static, so every ModelService instance and subclass shares one CustomFieldValueService
		/// for creating and defaulting custom-field values.
		/// </summary>
		protected static readonly CustomFieldValueService customFieldValueService = new CustomFieldValueService();

		public void SetAllMetadata(IMetadataEnrichedObject modelObject)
		{
			modelObject.ThrowIfNull(nameof(modelObject));

			// Order matters: SetMetadata and SetMetadataAttributes fill the dictionaries that
			// InitializeCustomFieldValues, the attribute lookups and Validate read later;
			// SetCustomFields itself only queries the registry.
			SetMetadata(modelObject);
			SetMetadataAttributes(modelObject);
			SetCustomFields(modelObject);
		}

		protected void SetMetadata(IMetadataEnrichedObject modelObject)
		{
			modelObject.ThrowIfNull(nameof(modelObject));

			var metadata = MetadataRegistry.GetPropertyMetadataForModelType(modelObject.GetType());
			// When the registry has nothing for this type, any metadata already on the object is
			// kept rather than cleared.
			if (metadata != null)
			{
				modelObject.Metadata = metadata;
			}
		}

		private void SetMetadataAttributes(IMetadataEnrichedObject modelObject)
		{
			var metadataAttribute = MetadataRegistry.GetModelMetadataAttributes(modelObject.GetType());
			if (metadataAttribute != null)
			{
				modelObject.MetadataAttributes = metadataAttribute;
			}
		}

		public PlcPropertyMetadata GetMetadataForModelProperty(IMetadataEnrichedObject modelObject, PropertyInfo property)
		{
			modelObject.ThrowIfNull(nameof(modelObject));
			property.ThrowIfNull(nameof(property));

			// Maps the property to its metadata path; an empty or whitespace path means the
			// property is not described, and the result is null.
			var path = MetadataAttributeParser.GetMetadataPathForProperty(property, modelObject.GetType());
			if (!string.IsNullOrWhiteSpace(path))
			{
				return RetrieveMetadata(modelObject, path);
			}

			return null;
		}

		public PlcPropertyMetadata GetMetadataForModelDynamicProperty(IMetadataEnrichedObject modelObject, string propertyName)
		{
			modelObject.ThrowIfNull(nameof(modelObject));
			propertyName.ThrowIfNull(nameof(propertyName));

			var path = MetadataAttributeParser.GetMetadataPathForColumnId(propertyName, modelObject.GetType());
			if (!string.IsNullOrWhiteSpace(path))
			{
				return RetrieveMetadata(modelObject, path);
			}

			return null;
		}

		/// <summary>
		/// Looks the path up in the registry's dictionary for the runtime type rather than in the
		/// object's own Metadata, so it does not depend on SetMetadata having run; a path with no
		/// entry returns null.
		/// </summary>
		private PlcPropertyMetadata RetrieveMetadata(IMetadataEnrichedObject modelObject, string dBPath)
		{
			PlcPropertyMetadata propertyMetadata;
			var metadata = MetadataRegistry.GetPropertyMetadataForModelType(modelObject.GetType());

			metadata.TryGetValue(dBPath, out propertyMetadata);

			return propertyMetadata;
		}

		public PropertyMetadataAttributes GetMetadataAttributesForModelProperty(IMetadataEnrichedObject modelObject, PropertyInfo property)
		{
			modelObject.ThrowIfNull(nameof(modelObject));
			property.ThrowIfNull(nameof(property));

			var path = MetadataAttributeParser.GetMetadataPathForProperty(property, modelObject.GetType());

			if (string.IsNullOrWhiteSpace(path))
			{
				return null;
			}

			// Reads the object's own MetadataAttributes, so SetMetadataAttributes must have run
			// first; an unknown path yields null.
			modelObject.MetadataAttributes.TryGetValue(path, out var propertyMetadataAttribute);

			return propertyMetadataAttribute;
		}

		public PropertyMetadataAttributes GetMetadataAttributesForModelDynamicProperty(IMetadataEnrichedObject modelObject, string propertyName)
		{
			modelObject.ThrowIfNull(nameof(modelObject));
			propertyName.ThrowIfNull(nameof(propertyName));

			var path = MetadataAttributeParser.GetMetadataPathForColumnId(propertyName, modelObject.GetType());

			if (string.IsNullOrWhiteSpace(path))
			{
				return null;
			}

			modelObject.MetadataAttributes.TryGetValue(path, out var propertyMetadataAttribute);

			return propertyMetadataAttribute;
		}

		/// <summary>
		/// Initializes all standard business fields that have a certain default value.
		/// </summary>
		public Dictionary<PropertyInfo, object> InitializeStandardFieldValues(IMetadataEnrichedObject modelObject, bool reset = true)
		{
			// Returns each property whose value actually changed, mapped to its value before the
			// change.
			modelObject.ThrowIfNull(nameof(modelObject));

			var resetFields = new Dictionary<PropertyInfo, object>();

			// The full standard-field list is taken, writable or not; fields with no default or
			// with the metadata IsReadOnly flag are skipped below.
			var props = MetadataRegistry.GetPropertiesOfStandardFieldsForModelType(modelObject.GetType(), onlyWritableProperties: false);
			foreach (var property in props)
			{
				var propertyMetadataAttribute = GetMetadataAttributesForModelProperty(modelObject, property);

				if (propertyMetadataAttribute?.DefaultValue != null && !propertyMetadataAttribute.IsReadOnly)
				{
					var currentValue = property.GetValue(modelObject);
				
					// With reset, a default always overwrites; without it, a mandatory field keeps
					// a value it already has. Example: with reset false, a mandatory field holding
					// 5 with default 0 is skipped, the same field holding null is set to 0, and a
					// non-mandatory field holding 5 is set to 0.
					if (reset 
						|| !propertyMetadataAttribute.IsMandatory 
						|| currentValue == null)
					{
						var valueToSet = TypeConversions.ConvertValueToPropertyType(propertyMetadataAttribute.DefaultValue, property, modelObject.UnitOfMeasures, modelObject.Currencies);

						property.SetValue(modelObject, valueToSet);

						var newValue = property.GetValue(modelObject);

						// Compared after conversion and assignment, so a default equal to the
						// current value leaves no entry.
						if (!Equals(currentValue, newValue))
						{
							resetFields.Add(property, currentValue);
						}
					}
				}
			}

			return resetFields;
		}

		/// <summary>
		/// Initializes all custom fields with default values for _MANUAL and _UNIT dynamic properties.
		/// </summary>
		public virtual void InitializeCustomFieldValues(IMetadataEnrichedObject modelObject)
		{
			modelObject.ThrowIfNull(nameof(modelObject));
			// Both dictionaries must be set, normally by SetAllMetadata, or this throws before any
			// field is touched.
			modelObject.Metadata.ThrowIfNull("modelObject.Metadata");
			modelObject.MetadataAttributes.ThrowIfNull("modelObject.MetadataAttributes");

			foreach (var dynamicProperty in modelObject.DynamicProperties)
			{
				var path = MetadataAttributeParser.GetMetadataPathForColumnId(dynamicProperty.Key, modelObject.GetType());

				// Only fields known to both dictionaries get a default; any other field is logged
				// and left as it is, and the loop goes on.
				if (modelObject.Metadata.ContainsKey(path) && modelObject.MetadataAttributes.ContainsKey(path))
				{
					customFieldValueService.SetCustomFieldValueManual(dynamicProperty.Value, modelObject.MetadataAttributes[path].DefaultValue, modelObject.Metadata[path], modelObject.UnitOfMeasures, modelObject.Currencies);

					// A field without a unit or currency reference needs no default unit.
					var unitReference = modelObject.Metadata[path].UoMCurrencyReference;
					if (unitReference == null)
					{
						continue;
					}
					switch (unitReference.PropertyType)
					{
						case PropertyType.UoM:
							// A null default unit keeps the unit already on the value instead of
							// clearing it.
							dynamicProperty.Value.ValueUoM = GetDefaultUnit<UnitOfMeasure>(modelObject, unitReference) ?? dynamicProperty.Value.ValueUoM;
							break;
						case PropertyType.Currency:
							dynamicProperty.Value.ValueCurrency = GetDefaultUnit<Currency>(modelObject, unitReference) ?? dynamicProperty.Value.ValueCurrency;
							break;
					}
				}
				else
				{
					Log.Error($"Could not set _MANUAL and _UNIT values for field {path} due to missing metadata.");
				}
			}
		}

		/// <summary>
		/// Resolves the business object type named in the unit field's metadata and builds that
		/// unit column's path for it. It then reads the default from the model object's own
		/// MetadataAttributes and converts it to T with the object's unit and currency lists. With
		/// no entry it returns default(T), which is null for reference types.
		/// </summary>
		protected static T GetDefaultUnit<T>(IMetadataEnrichedObject modelObject, PlcPropertyMetadata unitFieldMetadata)
		{
			var boType = MetadataAttributeParser.GetTypeByPath(unitFieldMetadata.BusinessObject);
			var unitFieldPath = MetadataAttributeParser.GetMetadataPathForColumnId(unitFieldMetadata.ColumnId, boType);

			if (modelObject.MetadataAttributes.ContainsKey(unitFieldPath))
			{
				var value = modelObject.MetadataAttributes[unitFieldPath].DefaultValue;
				return (T)TypeConversions.ConvertObjectToType(unitFieldMetadata, value, typeof(T), modelObject.UnitOfMeasures, modelObject.Currencies);
			}

			return default(T);
		}

		private ReadOnlyDictionary<string, ICustomFieldValue> BuildCustomFields(Type typeMetadataEnrichedObject)
		{
			typeMetadataEnrichedObject.ThrowIfNull(nameof(typeMetadataEnrichedObject));

			// Only types implementing IMetadataEnrichedObject can hold dynamic properties; any
			// other type throws.
			if (!typeof(IMetadataEnrichedObject).IsAssignableFrom(typeMetadataEnrichedObject))
			{
				throw new Exception(typeMetadataEnrichedObject + " does not contain DynamicProperties");
			}

			var customFields = MetadataRegistry.GetCustomFieldsForModelTypeOnly(typeMetadataEnrichedObject);

			IDictionary<string, ICustomFieldValue> newDynamicProperties = new Dictionary<string, ICustomFieldValue>();

			if (customFields.Count == 0)
			{
				return new ReadOnlyDictionary<string, ICustomFieldValue>(newDynamicProperties);
			}

			// Unit and currency fields get no entry of their own. Every other custom field gets a
			// fresh value keyed by its ColumnId, so two fields with the same ColumnId would make
			// Add throw.
			foreach (var field in customFields.Values)
			{
				if (!field.IsUoMOrCurrency)
				{
					var customFieldValue = customFieldValueService.CreateCustomFieldValue(field);

					newDynamicProperties.Add(field.ColumnId, customFieldValue);
				}
			}

			// Wrapped read-only; with no custom fields the result is empty, the same as the early
			// return above.
			return new ReadOnlyDictionary<string, ICustomFieldValue>(newDynamicProperties);
		}

		public void SetCustomFields(IMetadataEnrichedObject modelObject)
		{
			modelObject.ThrowIfNull(nameof(modelObject));

			// An object that already has dynamic properties keeps them, so repeated calls never
			// replace values already entered.
			if (modelObject.DynamicProperties.Count > 0)
			{
				return; // Already set
			}

			var modelObjectType = modelObject.GetType();

			var newProperties = BuildCustomFields(modelObjectType);

			modelObject.SetDynamicProperties(newProperties);
		}

		/// <summary>
		/// Validates a collection of <see cref="IMetadataEnrichedObject"/> objects with <see cref="ValidateItems"/>.
		/// </summary>
		/// <typeparam name="T">Any type that implements <see cref="IMetadataEnrichedObject"/>.</typeparam>
		/// <param name="objectsToValidate">Any objects that implement <see cref="IMetadataEnrichedObject"/>.</param>
		/// <returns>A collection of <see cref="ValidationInfo"/> objects that contain the error message(s).</returns>
		public IList<ValidationInfo> ValidateItems<T>(IEnumerable<T> objectsToValidate)
			where T : IMetadataEnrichedObject
		{
			List<ValidationInfo> combinedValidationMessages = new List<ValidationInfo>();

			// Properties are taken from the first item's type and reused for all items, so every
			// item should be of that type; an empty sequence gives no messages.
			if (!objectsToValidate.Any())
			{
				return combinedValidationMessages;
			}

			// Only writable standard properties are validated. The sequence is walked by Any, by
			// First and by the loop, so it should yield the same items on each pass.
			var allProperties = MetadataRegistry.GetPropertiesOfStandardFieldsForModelType(objectsToValidate.First().GetType(), onlyWritableProperties: true).ToList();

			foreach (var item in objectsToValidate)
			{
				// Call Validate with each existing standard property with metadata
				foreach (var curProp in allProperties)
				{
					var value = curProp.GetValue(item);

					// Messages are appended in order: for each item, its standard properties
					// first, then its custom ones.
					combinedValidationMessages.AddRange(this.Validate(item, value, curProp.Name));
				}

				foreach (var property in item.DynamicProperties)
				{
					var propertyName = property.Key;
					// A dynamic property without a value object stops the whole run with an
					// exception rather than a message.
					if (property.Value == null)
					{
						throw new InvalidOperationException($"No CustomFieldValue object for dynamic property {propertyName}. Cannot validate object of type {item.GetType().Name} with guid {item.Guid}.");
					}

					var value = property.Value.GetValue();

					combinedValidationMessages.AddRange(this.Validate(item, value, propertyName, isCustom: true));
				}
			}

			return combinedValidationMessages;
		}

		public IList<ValidationInfo> Validate(IMetadataEnrichedObject objectToValidate)
		{
			// Wraps the object in a one-item list, so the properties come from its own runtime
			// type.
			return this.ValidateItems(new List<IMetadataEnrichedObject> { objectToValidate });
		}

		/// <summary>
		/// Performs a synchronous syntax validation for a specific property of an <see cref="IMetadataEnrichedObject"/> object.
		/// </summary>
		/// <param name="objectToValidate">
		/// Any object that implements <see cref="IMetadataEnrichedObject"/>.
		/// </param>
		/// <param name="propertyName">Name of the property that shall be validated.</param>
		/// <param name="value">The value that is associated with the property.</param>
		/// <param name="isCustom">Signifies if the passed <paramref name="propertyName"/> is a custom property or not.</param>
		/// <returns>A <see cref="IList"/> containing all occurring errors.</returns>
		public virtual IList<ValidationInfo> Validate(IMetadataEnrichedObject objectToValidate, object value, [CallerMemberName] string propertyName = "", bool isCustom = false)
		{
			// propertyName defaults to the caller's member name, so a property setter can call
			// this without naming itself. A blank name or missing MetadataAttributes throws.
			objectToValidate.ThrowIfNull(nameof(objectToValidate));
			objectToValidate.MetadataAttributes.ThrowIfNull("objectToValidate.Metadata");

			if (string.IsNullOrWhiteSpace(propertyName))
			{
				throw new InvalidOperationException($"No property name specified. Cannot validate object of type {objectToValidate.GetType().Name} with guid {objectToValidate.Guid}. Cannot validate.");
			}

			PlcPropertyMetadata propertyMetadata;
			PropertyMetadataAttributes propertyMetadataAttribute;

			// Custom fields are resolved by column id; standard ones by finding a public property
			// with exactly that name, which must exist.
			if (isCustom)
			{
				propertyMetadata = GetMetadataForModelDynamicProperty(objectToValidate, propertyName);

				propertyMetadataAttribute = GetMetadataAttributesForModelDynamicProperty(objectToValidate, propertyName);
			}
			else
			{
				var property = objectToValidate.GetType().GetPublicProperties().FirstOrDefault(p => p.Name == propertyName);
				if (property == null)
				{
					throw new InvalidOperationException($"No such property as {propertyName} defined on type {objectToValidate.GetType().Name}. Cannot validate.");
				}

				// A property that carries MetadataAttribute and is itself a metadata-enriched
				// model is checked field by field; a value that is not such an object, null
				// included, gives no messages.
				if (Attribute.IsDefined(property, typeof(MetadataAttribute)) && typeof(IMetadataEnrichedObject).IsAssignableFrom(property.PropertyType))
				{
					if (value is IMetadataEnrichedObject complexObjectToValidate)
					{
						return this.ValidateComplexModelProperty(objectToValidate, property, complexObjectToValidate);
					}
					else
					{
						return new List<ValidationInfo>();
					}
				}
				else
				{
					propertyMetadata = GetMetadataForModelProperty(objectToValidate, property);

					propertyMetadataAttribute = GetMetadataAttributesForModelProperty(objectToValidate, property);
				}
			}

			// If either half is missing, the result is one MissingMetadata message instead of a
			// syntax check.
			if (propertyMetadata == null || propertyMetadataAttribute == null)
			{
				var validationInfo = new ValidationInfo
				{
					ValidationInfoCode = ValidationInfoCode.MissingMetadata,
					Input = new ValidationInput
					{
						PropertyName = propertyName,
						ValidatedObject = objectToValidate
					}
				};

				return new List<ValidationInfo>(1) { validationInfo };
			}

			// Read-only fields that are not transferable are not checked at all.
			if (this.ValidateNonTransferable(propertyMetadataAttribute))
			{
				return new List<ValidationInfo>();
			}

			// The value is normalized before checking by FormatInputValueAccordingToType: text is
			// trimmed, units and currencies become codes, and enums become numbers.
			var input = new ValidationInput
			{
				DataType = propertyMetadata.SemanticDataType,
				DataTypeAttributes = propertyMetadata.SemanticDataTypeAttributes,
				PropertyName = propertyName,
				ValidatedObject = objectToValidate,
				DisplayName = DisplayNameLocator.GetDisplayNameFromMetadata(propertyMetadata),
				ValidatedValue = FormatInputValueAccordingToType(value, propertyMetadata.SemanticDataType),
				IsMandatory = propertyMetadataAttribute.IsMandatory,
				ValidationRegEx = propertyMetadata.ValidationRegex,
			};

			return GenericSyntaxValidator.Validate(input);
		}

		/// <summary>
		/// Returns true to skip validation; it is virtual, so a subclass can change the rule.
		/// </summary>
		protected virtual bool ValidateNonTransferable(PropertyMetadataAttributes dynamicMetadataAttributes)
		{
			// We don't have any writable properties that are non-transferable
			return dynamicMetadataAttributes.IsReadOnly && !dynamicMetadataAttributes.IsTransferable;
		}

		private IList<ValidationInfo> ValidateComplexModelProperty(
			IMetadataEnrichedObject parentObject,
			PropertyInfo complexPropertyToValidate,
			IMetadataEnrichedObject complexPropertyObject)
		{
			var complexPropertyType = complexPropertyToValidate.PropertyType;

			// Looks up the metadata of the nested type's fields as they belong to this parent
			// type; null gives one MissingMetadata message naming the parent.
			var subclassFieldsMetadata = MetadataRegistry.GetSubclassFieldsForModelType(parentObject.GetType(), complexPropertyType);

			List<ValidationInfo> combinedValidationInfo;

			if (subclassFieldsMetadata == null)
			{
				var validationInfo = new ValidationInfo
				{
					ValidationInfoCode = ValidationInfoCode.MissingMetadata,
					Input = new ValidationInput
					{
						PropertyName = complexPropertyToValidate.Name,
						ValidatedObject = complexPropertyObject,
						ParentObject = parentObject,
					}
				};

				return new List<ValidationInfo>(1) { validationInfo };
			}
			else
			{
				combinedValidationInfo = new List<ValidationInfo>();
			}

			foreach (var item in subclassFieldsMetadata)
			{
				// Each metadata column is mapped to the nested type's annotated property, and its
				// value is read from the nested object.
				var subClassProperty = MetadataAttributeParser.GetPropertyInfoForAnnotation(item.ColumnId, complexPropertyType);

				var itemValue = subClassProperty.GetValue(complexPropertyObject);

				// Attributes come from the nested object's own MetadataAttributes by column id. A
				// field without them is skipped silently, unlike a top-level field, which reports
				// MissingMetadata.
				var propertyMetadataAttribute = GetMetadataAttributesForModelDynamicProperty(complexPropertyObject, item.ColumnId);

				if (propertyMetadataAttribute != null)
				{
					var input = new ValidationInput
					{
						DataType = item.SemanticDataType,
						DataTypeAttributes = item.SemanticDataTypeAttributes,
						PropertyName = subClassProperty.Name,
						ValidatedObject = complexPropertyObject,
						ParentObject = parentObject,
						DisplayName = DisplayNameLocator.GetDisplayNameFromMetadata(item),
						ValidatedValue = FormatInputValueAccordingToType(itemValue, item.SemanticDataType),
						IsMandatory = propertyMetadataAttribute.IsMandatory,
						ValidationRegEx = item.ValidationRegex,
					};

					combinedValidationInfo.AddRange(GenericSyntaxValidator.Validate(input));
				}
			}

			return combinedValidationInfo;
		}

		/// <summary>
		/// Different comparisons requires different value types. 
		/// Semantic data types for enums will be validated by the length attributes (avoids type check by validator and additional check for all complex properties),
		/// however then we need to make sure that the used value is an object.GetHashCode() instead of a string,
		/// because otherwise, the validator would convert it to the string's length and not the enum's
		/// </summary>
		/// <param name="value"></param>
		/// <param name="semanticDataType"></param>
		/// <returns></returns>
		private object FormatInputValueAccordingToType(object value, SemanticDataType semanticDataType)
		{
			if (value is string)
			{
				// Trimmed so that surrounding spaces do not count and a blank string is checked as
				// empty; for example, " ab " is validated as "ab".
				return ((string)value).Trim();
			}
			else if (value is Currency)
			{
				// A currency or unit object is validated through its Code.
				return ((Currency)value).Code;
			}
			else if (value is UnitOfMeasure)
			{
				return ((UnitOfMeasure)value).Code;
			}
			else if (value is Enum || value is long)
			{
				// For any semantic type other than these three, an enum or long is passed on
				// unchanged.
				switch (semanticDataType)
				{
					case SemanticDataType.Integer:
						// For an enum the hash code is its underlying number, e.g. an enum member
						// with value 3 is checked as 3 by the length rules; a long is checked as it is.
						return value is long ? value : (long)value.GetHashCode();
					case SemanticDataType.PositiveInteger:
					case SemanticDataType.NegativeInteger:
						// These rules check an int: a long that fits one is checked as that int, a
						// larger long stays a long and fails the int check.
						return value is long l ? (l >= int.MinValue && l <= int.MaxValue ? (int)l : value) : value.GetHashCode();
					case SemanticDataType.String:
						// The mandatory and length rules check the text of an enum or a long.
						return Convert.ToString(value, CultureInfo.InvariantCulture);
					default:
						break;
				}
			}

			// Any other value, null included, is validated as given.
			return value;
		}
	}
}
