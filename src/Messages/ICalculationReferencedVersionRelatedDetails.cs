/*
 * Message detail pairing a calculation id with a list of source version ids.
 */
using System.Collections.Generic;

namespace Sap.Plc.DataModel.Messages
{
    public interface ICalculationReferencedVersionRelatedDetails
    {
        long CalculationId { get; set; }

        List<long> SourceVersions { get; set; }
    }
}
