namespace Sap.Plc.DataModel.Enums
{
    /// <summary>
    /// The object type with regard to temporary object creation.
    /// </summary>
    public enum ObjectType
    {
        /// <summary>
        /// A normal object.
        /// </summary>
        Normal = 0,

        /// <summary>
        /// A temporary object.
        /// </summary>
        Temporary = 1,

        /// <summary>
        /// A wildcard object.
        /// </summary>
        Wildcard = 2,

        /// <summary>
        /// A dummy object used for framework reasons.
        /// </summary>
        Dummy = 3,
    }
}
