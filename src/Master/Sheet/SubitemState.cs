namespace Sap.Plc.DataModel.Master.Sheet
{
    /// <summary>
    /// Describes the state, whether this item has child nodes, which can be used by default implementations,
    /// like <see cref="Sap.Plc.Modules.Item.EnvironmentContext.Json.JsonItem"/> to update NodeIdentifiers
    /// in the display tree. This way the NodeIdentifier has the correct information to expect children
    /// </summary>
    public enum SubitemState
    {
        /// <summary>
        /// SubItems are set after this item has been set. Therefore the subitems don't know anything about this context.
        /// </summary>
        DontCare = -1,

        /// <summary>
        /// DontCare (-1) leaves the node untouched. Only 0 and 1 state whether children exist.
        /// </summary>
        HasNoChildren = 0,

        HasChildren = 1
    }
}
