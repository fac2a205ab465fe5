/*
 * Message detail locating invalid non-temporary master data by item id, business object and column
 * id.
 */
using System.ComponentModel.DataAnnotations;

namespace Sap.Plc.DataModel.Messages
{
    public interface IInvalidNonTemporaryMasterdataRelatedDetails
    {
        long ItemId { get; set; }
        string BusinessObject { get; set; }
        string ColumnId { get; set; }
    }
}
