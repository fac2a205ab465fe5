namespace Sap.Plc.DataModel
{
    /// <summary>
    /// Marks a model of the data model.
    /// </summary>
    public interface IModel
    {
    }
}
