/*
 * Holds one typed custom field entry: a user value and a calculated value of type T, plus a manual
 * flag, a unit of measure and a currency, each kept in a backing field and changed through the
 * base class's Set. The untyped GetValue, SetValue and GetValueCalculated let callers work without
 * knowing T. ValueDataType is fixed once in the constructor and tells callers which supported
 * nullable type T is. Clone returns a copy with a new Guid and no change subscribers.
 */
using Sap.Plc.Common.Contracts;
using Sap.Plc.Common.Utilities.Logger;
using Sap.Plc.DataModel.Enums;
using Sap.Plc.DataModel.Master;
using System;
using System.ComponentModel.DataAnnotations;
using System.Reflection;

namespace Sap.Plc.DataModel
{
    public class CustomFieldValue<T> : ObservableObject, ICustomFieldValue
    {
        private static readonly ILogger log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType!);

        /// <summary>
        /// The three Enforced flags start as true and are not read or changed anywhere else in this
        /// class; callers set and read them.
        /// </summary>
        public bool IsNullValueEnforced { get; set; } = true;

        public bool IsNullValueIsManualEnforced { get; set; } = true;

        public bool IsNullUnitEnforced { get; set; } = true;

        public CustomFieldValue(string fieldName)
        {
            this.FieldName = fieldName;
            // Computed once from T alone, so ValueDataType stays fixed for the instance's lifetime
            // whatever value it later holds.
            this.ValueDataType = MapGenericTypeToEnum();
        }

        public CustomFieldValue(string fieldName, T value) : this(fieldName)
        {
            // Writes the backing field directly instead of going through the Value setter and Set.
            this.value = value;
        }

        /// <summary>
        /// Only an exact type match counts: T = bool gives Unspecified because typeof(bool) differs
        /// from typeof(bool?), while CustomFieldValue&lt;long?&gt; gets NullableLong.
        /// </summary>
        private CustomFieldDataType MapGenericTypeToEnum()
        {
            if (typeof(T) == typeof(bool?))
            {
                return CustomFieldDataType.NullableBoolean;
            }
            if (typeof(T) == typeof(decimal?))
            {
                return CustomFieldDataType.NullableDecimal;
            }
            if (typeof(T) == typeof(long?))
            {
                return CustomFieldDataType.NullableLong;
            }
            if (typeof(T) == typeof(DateTime?))
            {
                return CustomFieldDataType.NullableDateTime;
            }
            if (typeof(T) == typeof(string))
            {
                return CustomFieldDataType.String;
            }
            return CustomFieldDataType.Unspecified;
        }

        public string FieldName { get; }

        private T value;

        public T Value
        {
            get { return this.value; }
            set { this.Set(ref this.value, value); }
        }

        public object GetValue()
        {
            return this.Value;
        }

        /// <summary>
        /// Null is accepted for any T; for a value-type T it yields default(T), e.g. 0 for a
        /// non-nullable int.
        /// </summary>
        public void SetValue(object value)
        {
            // The is T test checks the boxed runtime type and tries no numeric conversion: for T =
            // long?, a boxed long passes, but a boxed int goes to the error path.
            if (value == null || value is T)
            {
                this.Value = value == null ? default : (T)value;
            }
            else
            {
                // The message is logged before it is thrown, so it reaches the log even if a
                // caller catches the exception.
                string msg = $"Parameter 'value' must be of type {typeof(T)}";
                log.Error(msg);
                throw new InvalidOperationException(msg);
            }
        }

        private T valueCalculated;

        /// <summary>
        /// Has its own backing field, separate from Value; unlike Value it offers only an untyped
        /// getter and no untyped setter.
        /// </summary>
        public T ValueCalculated
        {
            get { return this.valueCalculated; }
            set { this.Set(ref this.valueCalculated, value); }
        }
        
        public object GetValueCalculated()
        {
            return this.ValueCalculated;
        }

        /// <summary>
        /// Nullable, so an unset manual state can be told apart from false.
        /// </summary>
        private bool? valueIsManual;

        public bool? ValueIsManual
        {
            get
            {
                return this.valueIsManual;
            }
            set
            {
                this.Set(ref this.valueIsManual, value);
            }
        }

        private UnitOfMeasure valueUoM;

        public UnitOfMeasure ValueUoM
        {
            get
            {
                return this.valueUoM;
            }
            set
            {
                this.Set(ref this.valueUoM, value);
            }
        }

        private Currency valueCurrency;

        public Currency ValueCurrency
        {
            get
            {
                return this.valueCurrency;
            }
            set
            {
                this.Set(ref this.valueCurrency, value);
            }
        }

        public CustomFieldDataType ValueDataType { get; }

        /// <summary>
        /// Shallow copy: the clone shares the UnitOfMeasure and Currency references with this
        /// instance, but not its PropertyChanged handlers.
        /// </summary>
        public object Clone()
        {
            // MemberwiseClone copies every field, including the Guid, so the Guid is replaced
            // below to keep the clone distinct from the original.
            var customFieldValue = this.MemberwiseClone() as CustomFieldValue<T>;
            if (customFieldValue != null)
            {
                customFieldValue.Guid = Guid.NewGuid();
                customFieldValue.ClearPropertyChangedSubscriptions();
            }

            return customFieldValue;
        }
    }
}
