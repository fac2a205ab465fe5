using Sap.Plc.DataModel.Enums;
using Sap.Plc.DataModel.Master;
using Sap.Plc.DataModel.Metadata;
using Sap.Plc.DataModel.Services;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;

namespace Sap.Plc.DataModel.Utilities.ChangeTracking
{
    public class ModelEntityPropertyDescriptor
    {
        private readonly ICustomFieldValue customField;

        private readonly ISet<string> propertyChangedNames;

        private readonly Dictionary<CustomFieldComponent, object> changedCustomFieldComponents;

        private readonly Dictionary<CustomFieldComponent, object> initialCustomFieldComponents;

        public ModelEntityPropertyDescriptor(PropertyInfo property)
        {
            Property = property;
            propertyChangedNames = new HashSet<string>();
            Name = property.Name;
            propertyChangedNames.Add(Name);
            AnalyzeAttributes(property);
        }

        public ModelEntityPropertyDescriptor(ICustomFieldValue customField)
        {
            changedCustomFieldComponents = new Dictionary<CustomFieldComponent, object>();
            this.customField = customField;
            propertyChangedNames = new HashSet<string>();
            Name = customField.FieldName;
            propertyChangedNames.Add(Name);
            Value = GetValueFromCustomFieldInstance(customField);
            initialCustomFieldComponents = new Dictionary<CustomFieldComponent, object>
            {
                [CustomFieldComponent.Value] = customField.GetValue(),
                [CustomFieldComponent.ValueIsManual] = customField.ValueIsManual,
                [CustomFieldComponent.ValueUoM] = customField.ValueUoM,
                [CustomFieldComponent.ValueCurrency] = customField.ValueCurrency
            };
        }

        private ModelEntityPropertyDescriptor(ModelEntityPropertyDescriptor descriptor, object currentValue)
        {
            changedCustomFieldComponents = descriptor.changedCustomFieldComponents;
            initialCustomFieldComponents = descriptor.initialCustomFieldComponents;
            customField = descriptor.customField;
            propertyChangedNames = new HashSet<string>(descriptor.PropertyChangedNames);
            Property = descriptor.Property;
            MetadataName = descriptor.MetadataName;
            Name = descriptor.Name;
            InitialValue = descriptor.InitialValue;
            Value = currentValue;
        }

        private ModelEntityPropertyDescriptor(ModelEntityPropertyDescriptor descriptor, CustomFieldComponent changedComponent, ICustomFieldValue changedValue)
        {
            changedCustomFieldComponents = new Dictionary<CustomFieldComponent, object>(descriptor.changedCustomFieldComponents);
            initialCustomFieldComponents = descriptor.initialCustomFieldComponents;

            switch (changedComponent)
            {
                case CustomFieldComponent.Value:
                    changedCustomFieldComponents[CustomFieldComponent.Value] = changedValue.GetValue();
                    break;
                case CustomFieldComponent.ValueIsManual:
                    changedCustomFieldComponents[CustomFieldComponent.ValueIsManual] = changedValue.ValueIsManual;
                    break;
                case CustomFieldComponent.ValueUoM:
                    changedCustomFieldComponents[CustomFieldComponent.ValueUoM] = changedValue.ValueUoM;
                    break;
                case CustomFieldComponent.ValueCurrency:
                    changedCustomFieldComponents[CustomFieldComponent.ValueCurrency] = changedValue.ValueCurrency;
                    break;
                default:
                    throw new ArgumentException();
            }

            customField = descriptor.customField;
            propertyChangedNames = new HashSet<string>(descriptor.PropertyChangedNames);
            Property = descriptor.Property;
            MetadataName = descriptor.MetadataName;
            Name = descriptor.Name;
            InitialValue = descriptor.InitialValue;
            Value = GetValueFromCustomFieldInstance(changedValue);
        }

        private ModelEntityPropertyDescriptor(ModelEntityPropertyDescriptor descriptor, object initialValue, object currentValue)
        {
            changedCustomFieldComponents = descriptor.changedCustomFieldComponents;
            initialCustomFieldComponents = descriptor.initialCustomFieldComponents;
            customField = descriptor.customField;
            propertyChangedNames = new HashSet<string>(descriptor.PropertyChangedNames);
            Property = descriptor.Property;
            MetadataName = descriptor.MetadataName;
            Name = descriptor.Name;
            InitialValue = initialValue;
            Value = currentValue;
        }

        public IEnumerable<Tuple<CustomFieldComponent, object>> ChangedCustomFieldComponents
        {
            get
            {
                return new ReadOnlyCollection<Tuple<CustomFieldComponent, object>>(changedCustomFieldComponents.Select(pair => Tuple.Create(pair.Key, pair.Value)).ToList());
            }
        }

        internal IEnumerable<Tuple<CustomFieldComponent, object>> InitialCustomFieldComponents
        {
            get
            {
                return changedCustomFieldComponents.Keys.Select(component => Tuple.Create(component, initialCustomFieldComponents[component])).ToList();
            }
        }

        public bool HasMetadata
        {
            get
            {
                return !string.IsNullOrEmpty(MetadataName);
            }
        }

        public bool HasValue
        {
            get
            {
                return Value != null;
            }
        }

        public bool IsCustomField
        {
            get
            {
                return customField != null;
            }
        }

        public string MetadataName { get; private set; }

        public string Name { get; }

        public PropertyInfo Property { get; }

        public object InitialValue { get; }

        public IEnumerable<string> PropertyChangedNames
        {
            get
            {
                return new HashSet<string>(propertyChangedNames);
            }
        }

        public object Value { get; }

        public T GetOldValue<T>()
        {
            return (T) InitialValue;
        }

        public T GetValue<T>()
        {
            return (T) Value;
        }

        public ModelEntityPropertyDescriptor WithCustomFieldChange(ICustomFieldValue customFieldInstance, CustomFieldComponent customFieldComponent)
        {
            return new ModelEntityPropertyDescriptor(this, customFieldComponent, customFieldInstance);
        }

        public ModelEntityPropertyDescriptor WithValueOfInstance(object instance, object currentValue)
        {
            return new ModelEntityPropertyDescriptor(this, currentValue);
        }

        public ModelEntityPropertyDescriptor WithOldValueOfInstance(object instance, object initialValue, object currentValue)
        {
            return new ModelEntityPropertyDescriptor(this, initialValue, currentValue);
        }

        internal void SetCustomFieldComponent(CustomFieldComponent component, object value)
        {
            switch (component)
            {
                case CustomFieldComponent.Value:
                    customField.SetValue(value);
                    break;
                case CustomFieldComponent.ValueIsManual:
                    customField.ValueIsManual = (bool?) value;
                    break;
                case CustomFieldComponent.ValueUoM:
                    customField.ValueUoM = (UnitOfMeasure) value;
                    break;
                case CustomFieldComponent.ValueCurrency:
                    customField.ValueCurrency = (Currency) value;
                    break;
            }
        }

        private void AnalyzeAttributes(PropertyInfo property)
        {
            IEnumerable<CustomAttributeData> propertyChangedAttributes = property.CustomAttributes.Where(data => data.AttributeType == typeof(ChangeTrackingPropertyChangedAttribute));

            foreach (CustomAttributeData propertyChangedAttribute in propertyChangedAttributes)
            {
                var changedPropertyName = (string) propertyChangedAttribute.ConstructorArguments.First().Value;

                propertyChangedNames.Add(changedPropertyName);
            }

            CustomAttributeData metadataAttribute = property.CustomAttributes.SingleOrDefault(data => data.AttributeType == typeof(MetadataAttribute));

            if (metadataAttribute != null)
            {
                MetadataName = (string) metadataAttribute.ConstructorArguments.First().Value;
            }
        }

        private static object GetValueFromCustomFieldInstance(ICustomFieldValue customField)
        {
            if ((customField.ValueIsManual.HasValue && customField.ValueIsManual.Value)
                || CustomFieldValueService.IsMasterdataField(customField.FieldName))
            {
                return customField.GetValue();
            }

            return customField.GetValueCalculated();
        }
    }
}
