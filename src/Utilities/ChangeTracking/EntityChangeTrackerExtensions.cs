using Sap.Plc.Common.Contracts.Interfaces;
using System;
using System.Linq;

namespace Sap.Plc.DataModel.Utilities.ChangeTracking
{
    public static class EntityChangeTrackerExtensions
    {
        public static void SetInitialValuesOnEntity(this EntityChangeTracker tracker)
        {
            SetValues(tracker, des => des.InitialValue);
            (tracker.Entity as IObservableObject)?.ResetHasChanges();
        }

        public static void SetTrackedValuesOnEntity(this EntityChangeTracker tracker)
        {
            SetValues(tracker, des => des.Value);
        }

        private static void SetValues(EntityChangeTracker tracker, Func<ModelEntityPropertyDescriptor, object> valueSelector)
        {
            if (!tracker.HasChanges)
            {
                return;
            }

            tracker.StopTrackingChanges();

            foreach (ModelEntityPropertyDescriptor descriptor in tracker.ChangedProperties.ToList())
            {
                descriptor.Property.SetValue(tracker.Entity, valueSelector(descriptor));
            }

            tracker.ClearTrackedChanges();
            tracker.StartTrackingChanges();
        }
    }
}
