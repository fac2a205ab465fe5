/*
 * Message detail naming by id the item a dependent field determination concerns.
 */
using Sap.Plc.DataModel.Enums;

namespace Sap.Plc.DataModel.Messages
{
    public interface IDependentFieldDeterminationRelatedDetails
    {
        long ItemId { get; set; }
    }
}
