namespace Sap.Plc.DataModel.Transactional.Cockpit
{
    /// <summary>
    /// Enum representing an item in cockpit.
    /// </summary>
    public enum CockpitItemType
    {
        /// <summary>
        /// Root item.
        /// </summary>
        Root,

        /// <summary>
        /// Folder item.
        /// </summary>
        Folder,

        /// <summary>
        /// Project item.
        /// </summary>
        Project,

        /// <summary>
        /// Calculation item.
        /// </summary>
        Calculation = 4,

        /// <summary>
        /// Calculation version item.
        /// </summary>
        CalculationVersion,

        /// <summary>
        /// Lifecycle version item.
        /// </summary>
        LifecycleVersion = 7
    }
}
