using System;

namespace Sap.Plc.Common.Contracts.Interfaces.Eventing
{
    /// <summary>
    /// Names the property that was reset and the property whose change caused it.
    /// </summary>
    public class PropertyValueResetEventArgs : EventArgs
    {
        public PropertyValueResetEventArgs(string resetProperty, string dependentProperty)
        {
            this.ResetProperty = resetProperty;
            this.DependentProperty = dependentProperty;
        }

        public string ResetProperty { get; }

        public string DependentProperty { get; }
    }
}
