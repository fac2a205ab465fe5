/*
 * Message detail listing account groups with overlaps; the property has no setter here, so the
 * implementer supplies the list.
 */
using System.ComponentModel.DataAnnotations;
using System.Collections.Generic;

namespace Sap.Plc.DataModel.Messages
{
    public interface ILifecycleSurchargeRelatedDetails
    {
        List<string> AccountGroupsWithOverlaps { get; }
    }
}
