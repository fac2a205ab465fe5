/*
 * Message detail naming, by non-nullable id, the item an account determination concerns.
 */
using Sap.Plc.DataModel.Enums;

namespace Sap.Plc.DataModel.Messages
{
    public interface IAccountDeterminationRelatedDetails
    {
        long ItemId { get; set; }
    }
}
