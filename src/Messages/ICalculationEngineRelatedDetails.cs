/*
 * Message detail pointing at calculation engine input; item and variant ids are nullable, and
 * several fields come in pairs, such as ColumnId and ColumnId2 or UoMId and UoM2Id.
 */
using System.ComponentModel.DataAnnotations;

namespace Sap.Plc.DataModel.Messages
{
    using Sap.Plc.DataModel.Enums;

    public interface ICalculationEngineRelatedDetails
    {
        long? ItemId { get; set; }

        long? VariantId { get; set; }

        string ColumnId { get; set; }

        string ColumnId2 { get; set; }

        string UoMId { get; set; }

        string UoM2Id { get; set; }

        string FromCurrencyId { get; set; }

        string ReportingCurrencyId { get; set; }

        BusinessObjectType BusinessObject { get; set; }

        BusinessObjectType BusinessObject2 { get; set; }
    }
}
