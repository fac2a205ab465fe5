using Sap.Plc.Common.Contracts.Interfaces;
using Sap.Plc.DataModel.Enums;
using Sap.Plc.DataModel.Master;
using System.ComponentModel;

namespace Sap.Plc.DataModel
{
    /// <summary>
    /// Object for line item custom fields
    /// </summary>
    public interface ICustomFieldValue : IObservableObject, INotifyPropertyChanged, System.ICloneable
    {

        string FieldName { get; }

        bool? ValueIsManual { get; set; }

        UnitOfMeasure ValueUoM { get; set; }

        Currency ValueCurrency { get; set; }

        /// <summary>
        /// Says which kind of value GetValue returns and SetValue expects.
        /// </summary>
        CustomFieldDataType ValueDataType { get; }

        /// <summary>
        /// The three Enforced flags mark that value, manual flag or unit should be written as null
        /// explicitly. They are separate from simply not being set.
        /// </summary>
        bool IsNullValueEnforced { get; set; }

        bool IsNullValueIsManualEnforced { get; set; }

        bool IsNullUnitEnforced { get; set; }

        /// <summary>
        /// Gets the contained generic value
        /// </summary>
        /// <returns></returns>
        object GetValue();

        /// <summary>
        /// Sets a generic value
        /// </summary>
        /// <param name="value"></param>
        void SetValue(object value);

        /// <summary>
        /// Gets the calculated value. If <see cref="ICustomFieldValue.ValueIsManual"/> is false, the semantically same as
        /// property value, otherwise null
        /// </summary>
        /// <returns></returns>
        object GetValueCalculated();
    }
}
