/*
 * Id and name of a calculation version for message details.
 */
namespace Sap.Plc.DataModel.Messages
{
    public interface ICalculationVersionEntityRelatedDetails
    {
        long Id { get; set; }
        string Name { get; set; }
    }
}
