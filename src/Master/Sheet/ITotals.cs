/*
 * Three independent boolean flags, IsTotalCost through IsTotalCost3.
 */
namespace Sap.Plc.DataModel.Master.Sheet
{
    public interface ITotals
    {
        bool IsTotalCost { get; set; }
        bool IsTotalCost2 { get; set; }
        bool IsTotalCost3 { get; set; }
    }
}
