/*
 * Abstract base for settings built from a list of filter conditions. The collection is created
 * once and never replaced, and CloneFilterCondition lets subclasses copy it into a clone.
 */
using System.Collections.Generic;

namespace Sap.Plc.DataModel.Settings.Filter
{
    using System.Collections.Generic;

    using Sap.Plc.Common.Contracts;

    public abstract class FilterConfiguration : SettingModel
    {
        public ObservableCollectionExtension<FilterCondition> FilterConditions { get; } = new ObservableCollectionExtension<FilterCondition>();
        
        protected FilterConfiguration(SettingsType type) : base(type)
        {
        }

        /// <summary>
        /// Returns copies parented to clone.FilterConditions but does not add them. The caller
        /// clears that collection and adds them itself, as both DeepClone methods do.
        /// </summary>
        protected List<FilterCondition> CloneFilterCondition(FilterConfiguration clone)
        {
            var clonedFilterConditions = new List<FilterCondition>();
            foreach (var filterCondition in FilterConditions)
            {
                clonedFilterConditions.Add(filterCondition.ShallowClone(clone.FilterConditions));
            }
            return clonedFilterConditions;
        }
    }
}
