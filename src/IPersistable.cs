namespace Sap.Plc.DataModel
{
    /// <summary>
    /// Interfaces for objects that can be persisted
    /// </summary>
    public interface IPersistable
    {
        /// <summary>
        /// Marks whether the object is already stored.
        /// </summary>
        bool IsPersisted { get; set; }
    }
}
