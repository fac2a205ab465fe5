/*
 * Message detail for one calculation version with three id lists: lifecycle versions, referencing
 * lifecycle versions and referencing base versions.
 */
using System.ComponentModel.DataAnnotations;
using System.Collections.Generic;

namespace Sap.Plc.DataModel.Messages
{
    public interface ILifecycleCalculationVersionReferenceRelatedDetails
    {
        long CalculationVersionId { get; set; }
        List<long> LifecycleVersionIds { get; set; }
        List<long> ReferencingLifecycleVersionIds { get; set; }
        List<long> ReferencingBaseVersionIds { get; set; }
    }
}
