/*
 * One row of a filter: a field, a query operator and a value, held in a parent collection that is
 * notified whenever the operator or value changes. Changing the operator also adjusts the value:
 * operators that only test presence or emptiness drop it, and Boolean or Highlighting fields
 * compared with Equal or NotEqual get false instead of null.
 */
using Sap.Plc.Common.Contracts;
using Sap.Plc.Common.Contracts.Interfaces.Enums;
using Sap.Plc.DataModel.Metadata;
using System;

namespace Sap.Plc.DataModel.Settings.Filter
{
    public class FilterCondition : FieldValue
    {
        /// <summary>
        /// The owning collection. It must not be null, since every operator or value change calls
        /// NotifyItemChanged on it.
        /// </summary>
        private readonly ObservableCollectionExtension<FilterCondition> parent;
        private QueryOperator queryOperator;

        public FilterCondition(ObservableCollectionExtension<FilterCondition> parent)
        {
            this.parent = parent;
        }

        public QueryOperator Operator
        {
            get => queryOperator;
            set => Set(ref queryOperator, value);
        }

        protected override void OnPropertyChanged<T>(string propertyName, T oldValue, T newValue)
        {
            base.OnPropertyChanged(propertyName, oldValue, newValue);

            if (propertyName.Equals(nameof(Operator)) || propertyName.Equals(nameof(Value)))
            {
                parent.NotifyItemChanged(this);
            }

            if(propertyName == nameof(Operator))
            {
                if (IsValueNotRequiredCondition())
                {
                    Value = null;
                }

                // This check also runs after a presence operator has cleared Value, but only Equal
                // and NotEqual fill it in, so an IsSet test keeps null. Assigning false re-enters
                // this method for Value and notifies the parent again.
                if(Value == null)
                {
                    if((Field?.PropertyType == PropertyType.Boolean || Field?.PropertyType == PropertyType.Highlighting)
                        && (Operator == QueryOperator.Equal || Operator == QueryOperator.NotEqual))
                    {
                        Value = false;
                    }
                }
            }
        }

        /// <summary>
        /// Field and Value are shared, not copied. parentConditions should be the collection the
        /// copy will be added to.
        /// </summary>
        public FilterCondition ShallowClone(ObservableCollectionExtension<FilterCondition> parentConditions)
        {
            return new FilterCondition(parentConditions)
            {
                Field = Field,
                Operator = Operator,
                Value = Value
            };
        }

        public bool IsValueNotRequiredCondition()
        {
            return Operator == QueryOperator.IsSet ||
                Operator == QueryOperator.IsNotSet ||
                Operator == QueryOperator.Empty ||
                Operator == QueryOperator.NotEmpty;

        }
    }
}
