/*
 * Abstract base that pairs a field's metadata with a value of any type; filter and change
 * conditions derive from it and react when either one changes.
 */
using Sap.Plc.Common.Contracts;
using Sap.Plc.DataModel.Metadata;

namespace Sap.Plc.DataModel.Settings
{
    public abstract class FieldValue : ObservableObject
    {
        private PlcPropertyMetadata field;
        private object fieldValue;

        public PlcPropertyMetadata Field
        {
            get => field;
            set => Set(ref field, value);
        }

        public object Value
        {
            get => fieldValue;
            set => Set(ref fieldValue, value);
        }
    }
}
