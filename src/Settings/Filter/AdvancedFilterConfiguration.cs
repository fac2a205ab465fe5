/*
 * A Filter setting with no state beyond the inherited conditions. DeepClone copies the name and
 * corporate flag, uses UndefinedId unless copyId is true, and rebinds shallow-cloned conditions to
 * the clone's collection.
 */
using System.Collections.Generic;

namespace Sap.Plc.DataModel.Settings.Filter
{
    public class AdvancedFilterConfiguration : FilterConfiguration
    {
        public AdvancedFilterConfiguration() : base(SettingsType.Filter)
        {
        }

        public AdvancedFilterConfiguration DeepClone(bool copyId = false)
        {
            var clone = new AdvancedFilterConfiguration()
            {
                Id = copyId ? Id : UndefinedId,
                Name = Name,
                IsCorporate = IsCorporate
            };
            clone.FilterConditions.Clear();

            clone.FilterConditions.AddRange(CloneFilterCondition(clone));
            return clone;
        }
    }
}
