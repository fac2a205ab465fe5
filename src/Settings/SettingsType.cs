namespace Sap.Plc.DataModel.Settings
{
    /// <summary>
    /// Types of setting.
    /// </summary>
    public enum SettingsType
    {
        /// <summary>
        /// The filter setting.
        /// </summary>
        Filter,

        /// <summary>
        /// The Analytics Integration settings.
        /// </summary>
        AnalyticsIntegration,

        /// <summary>
        /// The masschange settings.
        /// </summary>
        MassChange,

        /// <summary>
        /// The import settings.
        /// </summary>
        ImportSettings,

        /// <summary>
        /// The application help settings.
        /// </summary>
        ApplicationHelp,

        /// <summary>
        /// The variants settings.
        /// </summary>
        VariantsSettings
    }
}
