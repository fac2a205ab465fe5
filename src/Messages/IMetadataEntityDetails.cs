/*
 * Locates a metadata entity by path, business object and column id.
 */
namespace Sap.Plc.DataModel.Messages
{
    public interface IMetadataEntityDetails
    {
        string Path { get; set; }
        string BusinessObject { get; set; }
        string ColumnId { get; set; }
    }
}
