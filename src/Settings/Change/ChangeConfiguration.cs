/*
 * A MassChange setting that pairs the inherited filter conditions with one ChangeCondition
 * describing the change to apply.
 */
using Sap.Plc.DataModel.Settings.Filter;
using System.Collections.Generic;

namespace Sap.Plc.DataModel.Settings.Change
{
    public class ChangeConfiguration : FilterConfiguration
    {
        public ChangeCondition ChangeCondition { get; set; } = new ChangeCondition();
        
        public ChangeConfiguration() : base(SettingsType.MassChange)
        {
        }

        /// <summary>
        /// Without copyId the clone gets UndefinedId (-1). The change condition is rebuilt as a new
        /// object but shares its Field and Value objects with this one. Each filter condition is
        /// shallow-cloned and parented to the clone's own collection.
        /// </summary>
        public ChangeConfiguration DeepClone(bool copyId = false)
        {
            var clone = new ChangeConfiguration
            {
                Id = copyId ? Id : UndefinedId,
                Name = Name,
                IsCorporate = IsCorporate,
            };

            // Field is assigned first because changing it runs ResetValue, which would otherwise
            // wipe the Value and substring texts copied after it.
            clone.ChangeCondition = new ChangeCondition()
            {
                Field = ChangeCondition.Field,
                Operator = ChangeCondition.Operator,
                Value = ChangeCondition.Value,
                SubstringValue = ChangeCondition.SubstringValue,
                SubstringReplaceWithValue = ChangeCondition.SubstringReplaceWithValue
            };

            clone.FilterConditions.Clear();
            clone.FilterConditions.AddRange(CloneFilterCondition(clone));
            return clone;
        }
    }
}
