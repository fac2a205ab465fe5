/*
 * Formula error detail: two column ids and a function name.
 */
namespace Sap.Plc.DataModel.Messages
{
    public interface IFormulaError
    {
        string ColumnId { get; set; }

        string ColumnId2 { get; set; }

        string Function { get; set; }
    }
}
