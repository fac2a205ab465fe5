/*
 * Message detail carrying one column id string.
 */
namespace Sap.Plc.DataModel.Messages
{
    public interface IColumnIdsRelatedDetails
    {
        string ColumnId { get; set; }
    }
}
