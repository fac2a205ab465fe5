/*
 * A metadata location, by path, business object and column, with its formula error.
 */
namespace Sap.Plc.DataModel.Messages
{
    public interface IMetadataFormulaEntityDetail
    {
        string Path { get; set; }
        string BusinessObject { get; set; }
        string ColumnId { get; set; }
        IFormulaError FormulaErrorDetails { get; set; }
    }
}
