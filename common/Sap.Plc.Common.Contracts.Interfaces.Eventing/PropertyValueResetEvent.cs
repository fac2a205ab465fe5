namespace Sap.Plc.Common.Contracts.Interfaces.Eventing
{
    /// <summary>
    /// Holds the handler type of the event raised when a property value is reset because a
    /// property it depends on changed.
    /// </summary>
    public static class PropertyValueResetEvent
    {
        public delegate void PropertyValueResetEventHandler(object sender, PropertyValueResetEventArgs e);
    }
}
