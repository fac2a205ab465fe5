/*
 * Message detail pairing an item id with the price source involved in price determination.
 */
using System.ComponentModel.DataAnnotations;

namespace Sap.Plc.DataModel.Messages
{
    using Sap.Plc.DataModel.Master;

    public interface IPriceDeterminationRelatedDetails
    {
        long ItemId { get; set; }

        PriceSource PriceSource { get; set; }
    }
}
