namespace Sap.Plc.DataModel
{
    /// <summary>
    /// Interfaces for models that can be flagged as read-only
    /// </summary>
    public interface IReadOnly
    {
        bool IsReadOnly { get; set; }

        /// <summary>
        /// A model can be read-only as a whole, or per column by id.
        /// </summary>
        bool CheckAttributeIsReadOnly(string columnId);
    }
}
