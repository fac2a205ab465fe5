using System.ComponentModel;

namespace Sap.Plc.Common.Contracts
{
    /// <summary>
    /// Property change arguments that also carry the value before and after the change.
    /// </summary>
    public class PlcPropertyChangedEventArgs : PropertyChangedEventArgs
    {
        public PlcPropertyChangedEventArgs(string propertyName, object oldValue, object newValue)
            : base(propertyName)
        {
            this.OldValue = oldValue;
            this.NewValue = newValue;
        }

        public object OldValue { get; }

        public object NewValue { get; }
    }
}
