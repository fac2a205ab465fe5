using Sap.Plc.Common.Contracts.Interfaces;
using Sap.Plc.DataModel.Enums;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Sap.Plc.DataModel.Utilities.ChangeTracking
{
    public static class EntityChangeTrackerExtensions
    {
        public static void SetInitialValuesOnEntity(this EntityChangeTracker tracker)
        {
            SetValues(tracker, des => des.InitialValue, des => des.InitialCustomFieldComponents);
            (tracker.Entity as IObservableObject)?.ResetHasChanges();
        }

        public static void SetTrackedValuesOnEntity(this EntityChangeTracker tracker)
        {
            SetValues(tracker, des => des.Value, des => des.ChangedCustomFieldComponents);
        }

        private static void SetValues(EntityChangeTracker tracker, Func<ModelEntityPropertyDescriptor, object> valueSelector,
                                      Func<ModelEntityPropertyDescriptor, IEnumerable<Tuple<CustomFieldComponent, object>>> componentSelector)
        {
            if (!tracker.HasChanges)
            {
                return;
            }

            tracker.StopTrackingChanges();

            foreach (ModelEntityPropertyDescriptor descriptor in tracker.ChangedProperties.ToList())
            {
                if (!descriptor.IsCustomField)
                {
                    descriptor.Property.SetValue(tracker.Entity, valueSelector(descriptor));
                    continue;
                }

                foreach (var (component, value) in componentSelector(descriptor))
                {
                    descriptor.SetCustomFieldComponent(component, value);
                }
            }

            tracker.ClearTrackedChanges();
            tracker.StartTrackingChanges();
        }
    }
}
