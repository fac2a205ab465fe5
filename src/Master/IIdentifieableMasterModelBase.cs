namespace Sap.Plc.DataModel.Master
{
    /// <summary>
    /// Base interface of all master data entities, which have a primary key to identify them
    /// </summary>
    public interface IIdentifieableMasterModelBase : IMasterModelBase
    {
        /// <summary>
        /// Primary key of identifiable master data.
        /// </summary>
        string Id { get; set; }
    }
}
