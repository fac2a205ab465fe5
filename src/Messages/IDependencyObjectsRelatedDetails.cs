/*
 * Message detail naming one business object as a string.
 */
namespace Sap.Plc.DataModel.Messages
{
    public interface IDependencyObjectsRelatedDetails
    {
        string BusinessObject { get; set; }
    }
}
