/*
 * Message detail pairing a calculation version id with its master version ids.
 */
using System.Collections.Generic;
namespace Sap.Plc.DataModel.Messages
{
    public interface ICalculationVersionReferenceRelatedDetails
    {
        long CalculationVersionId { get; set; }

        List<long> MasterVersions { get; set; }
    }
}
