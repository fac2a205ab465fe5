using Sap.Plc.Common.Contracts;
using Sap.Plc.Common.Contracts.Interfaces;
using Sap.Plc.Common.Utilities.Logger;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Reflection;
using Sap.Plc.Utilities.Extensions;
using Sap.Plc.DataModel.Enums;
using Sap.Plc.DataModel.Metadata;
using Sap.Plc.DataModel.Services;

namespace Sap.Plc.DataModel.Utilities.ChangeTracking
{
    public class EntityChangeTracker : IDisposable
    {
        private static readonly ILogger Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private static readonly Dictionary<Type, Dictionary<string, ModelEntityPropertyDescriptor>> TypesWithCompileTimeProperties;
        private static readonly TypeInfo observableObjectTypeInfo = typeof(ObservableObject).GetTypeInfo();

        private readonly Dictionary<string, Tuple<ICustomFieldValue, ModelEntityPropertyDescriptor>> dynamicProperties;

        private readonly bool trackOnlyPropertiesWithMetadata;

        private Dictionary<string, ModelEntityPropertyDescriptor> changedProperties;

        private bool isTracking;

        protected readonly object lockObject = new object();

        private readonly Subject<ModelEntityPropertyDescriptor> changesSubject = new Subject<ModelEntityPropertyDescriptor>();

        private readonly HashSet<string> ignoredProperties = new HashSet<string>();

        public EntityChangeTracker(INotifyPropertyChanged entity, bool trackOnlyPropertiesWithMetadata = false,
                                   ICollection<string> ignoredProperties = null)
        {
            Entity = entity;

            dynamicProperties = new Dictionary<string, Tuple<ICustomFieldValue, ModelEntityPropertyDescriptor>>();
            changedProperties = new Dictionary<string, ModelEntityPropertyDescriptor>();

            this.trackOnlyPropertiesWithMetadata = trackOnlyPropertiesWithMetadata;

            if (ignoredProperties != null)
            {
                this.ignoredProperties.AddRange(ignoredProperties);
            }
        }

        public IEnumerable<ModelEntityPropertyDescriptor> ChangedProperties
        {
            get
            {
                return new ReadOnlyCollection<ModelEntityPropertyDescriptor>(changedProperties.Values.ToList());
            }
        }

        public bool HasChanges
        {
            get
            {
                return changedProperties.Values.Any();
            }
        }

        public bool IsTracking
        {
            get
            {
                lock (lockObject)
                {
                    return isTracking;
                }
            }
            private set
            {
                lock (lockObject)
                {
                    isTracking = value;
                }
            }
        }

        public ModelEntityState ModelEntityState
        {
            get
            {
                if (!IsTracking)
                {
                    return ModelEntityState.Untracked;
                }

                if (changedProperties.Count == 0)
                {
                    return ModelEntityState.Unchanged;
                }

                return ModelEntityState.Changed;
            }
        }

        public INotifyPropertyChanged Entity { get; }

        public IObservable<ModelEntityPropertyDescriptor> Changes { get { return changesSubject.AsObservable(); } }

        public void AnalyzeCustomFields(IEnumerable<ICustomFieldValue> customFields)
        {
            lock (lockObject)
            {
                if (dynamicProperties.Count == 0)
                {
                    BuildCustomFieldPropertyDescriptors(customFields);
                }
            }
        }

        public void ClearTrackedChanges()
        {
            lock (lockObject)
            {
                changedProperties = new Dictionary<string, ModelEntityPropertyDescriptor>();

                BuildCustomFieldPropertyDescriptors(dynamicProperties.Values.Select(tuple => tuple.Item1).ToList());
            }
        }

        public void StartTrackingChanges()
        {
            lock (lockObject)
            {
                if (!IsTracking)
                {
                    SubscribePropertyChanged();
                }

                IsTracking = true;
            }
        }

        public void StopTrackingChanges()
        {
            lock (lockObject)
            {
                UnsubscribePropertyChanged();

                IsTracking = false;
            }
        }

        static EntityChangeTracker()
        {
            TypesWithCompileTimeProperties = new Dictionary<Type, Dictionary<string, ModelEntityPropertyDescriptor>>();
        }

        public static void AnalyzeModelTypes(Assembly assembly)
        {
            IEnumerable<TypeInfo> modelTypes = assembly.DefinedTypes.Where(info => info.GetInterfaces().Contains(typeof(IChangeTrackableModelEntity)));

            foreach (TypeInfo typeInfo in modelTypes)
            {
                TypesWithCompileTimeProperties[typeInfo.AsType()] = new Dictionary<string, ModelEntityPropertyDescriptor>();

                foreach (ModelEntityPropertyDescriptor descriptor in BuildCompileTimePropertyDescriptors(typeInfo))
                {
                    TypesWithCompileTimeProperties[typeInfo.AsType()][descriptor.Name] = descriptor;
                }
            }
        }

        private static IEnumerable<ModelEntityPropertyDescriptor> BuildCompileTimePropertyDescriptors(TypeInfo typeInfo)
        {
            var propertyDescriptors = new List<ModelEntityPropertyDescriptor>();

            IEnumerable<PropertyInfo> properties = typeInfo.GetProperties().Where(info => info.GetMethod.IsPublic && !info.GetMethod.IsStatic);

            if (observableObjectTypeInfo.IsAssignableFrom(typeInfo))
            {
                properties = properties.Where(property => property.Name != nameof(ObservableObject.HasChanges) && property.Name != nameof(ObservableObject.RaisePropertyChangeEvents));
            }

            foreach (PropertyInfo property in properties)
            {
                var descriptor = new ModelEntityPropertyDescriptor(property);

                propertyDescriptors.Add(descriptor);
            }

            return propertyDescriptors;
        }

        private void BuildCustomFieldPropertyDescriptors(IEnumerable<ICustomFieldValue> customFields)
        {
            foreach (ICustomFieldValue customField in customFields)
            {
                var descriptor = new ModelEntityPropertyDescriptor(customField);

                dynamicProperties[descriptor.Name] = Tuple.Create(customField, descriptor);
            }
        }

        private static CustomFieldComponent DetermineCustomFieldComponent(PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case nameof(CustomFieldValue<object>.Value):
                    return CustomFieldComponent.Value;
                case nameof(CustomFieldValue<object>.ValueIsManual):
                    return CustomFieldComponent.ValueIsManual;
                case nameof(CustomFieldValue<object>.ValueUoM):
                    return CustomFieldComponent.ValueUoM;
                case nameof(CustomFieldValue<object>.ValueCurrency):
                    return CustomFieldComponent.ValueCurrency;
                default:
                    return CustomFieldComponent.None;
            }
        }

        private void OnEntityStaticPropertyChanged(object sender, PropertyChangedEventArgs eventArgs)
        {
            if (!TypesWithCompileTimeProperties[sender.GetType()].ContainsKey(eventArgs.PropertyName))
            {
                return;
            }

            var descriptor = TypesWithCompileTimeProperties[sender.GetType()][eventArgs.PropertyName];

            if (trackOnlyPropertiesWithMetadata && !descriptor.HasMetadata)
            {
                return;
            }

            if (ignoredProperties.Contains(descriptor.Name))
            {
                return;
            }

            /*
             * PlcPropertyChangedEventArgs provide old and new values.
             */
            object newValue, oldValue;

            if (eventArgs is PlcPropertyChangedEventArgs plcEventArgs)
            {
                newValue = plcEventArgs.NewValue;
                oldValue = plcEventArgs.OldValue;
            }
            else
            {
                try
                {
                    oldValue = newValue = descriptor.Property.GetValue(sender);
                }
                catch (Exception e)
                {
                    Log.Warn($"Unable to read property value from {descriptor.Property.Name} (of type {descriptor.Property.DeclaringType}). " +
                             $"Setting values to null.", e);
                    newValue = null;
                    oldValue = null;
                }
            }

            lock (lockObject)
            {
                if (changedProperties.TryGetValue(descriptor.Name, out ModelEntityPropertyDescriptor existingDescriptor))
                {
                    changedProperties[descriptor.Name] = existingDescriptor.WithValueOfInstance(sender, newValue);
                }
                else
                {
                    changedProperties.Add(descriptor.Name, descriptor.WithOldValueOfInstance(sender, oldValue, newValue));
                }
            }

            changesSubject.OnNext(descriptor);
        }

        private void OnModelEntityDynamicPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            var customFieldInstance = (ICustomFieldValue) sender;
            RecordCustomFieldChange(customFieldInstance.FieldName, DetermineCustomFieldComponent(e));
        }

        protected internal void RecordCustomFieldChange(string customFieldName, CustomFieldComponent customFieldComponent)
        {
            lock (lockObject)
            {
                if (!dynamicProperties.TryGetValue(customFieldName, out Tuple<ICustomFieldValue, ModelEntityPropertyDescriptor> propertyTuple) ||
                    customFieldComponent == CustomFieldComponent.None)
                {
                    return;
                }

                ICustomFieldValue customFieldInstance = propertyTuple.Item1;

                ModelEntityPropertyDescriptor descriptorWithChanges = propertyTuple.Item2.WithCustomFieldChange(customFieldInstance, customFieldComponent);

                dynamicProperties[propertyTuple.Item2.Name] = Tuple.Create(customFieldInstance, descriptorWithChanges);

                changedProperties[descriptorWithChanges.Name] = descriptorWithChanges;
            }
        }

        private void SubscribePropertyChanged()
        {
            Entity.PropertyChanged += OnEntityStaticPropertyChanged;

            SubscribeToCustomFields();
        }

        protected virtual void SubscribeToCustomFields()
        {
            foreach (ICustomFieldValue customField in dynamicProperties.Values.Select(tuple => tuple.Item1))
            {
                customField.PropertyChanged += OnModelEntityDynamicPropertyChanged;
            }
        }

        private void UnsubscribePropertyChanged()
        {
            Entity.PropertyChanged -= OnEntityStaticPropertyChanged;

            UnsubscribeFromCustomFields();
        }

        protected virtual void UnsubscribeFromCustomFields()
        {
            foreach (ICustomFieldValue customField in dynamicProperties.Values.Select(tuple => tuple.Item1))
            {
                customField.PropertyChanged -= OnModelEntityDynamicPropertyChanged;
            }
        }

        public void Dispose()
        {
            StopTrackingChanges();
            changesSubject?.OnCompleted();
            changesSubject?.Dispose();
        }
    }
}
