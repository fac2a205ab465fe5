namespace Sap.Plc.DataModel.Settings
{
    /// <summary>
    /// Defines configuration testing states.
    /// </summary>
    public enum ConfigurationStatus
    {
        /// <summary>
        /// Configuration is OK.
        /// </summary>
        Ok,

        /// <summary>
        /// Configuration has some errors.
        /// </summary>
        Invalid
    }
}
