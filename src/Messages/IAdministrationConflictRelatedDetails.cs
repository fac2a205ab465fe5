/*
 * Message detail for an administration conflict: a user id with its server operation, the
 * administration object type and an optional new valid-from date.
 */
using Sap.Plc.DataModel.Enums;
using System;

namespace Sap.Plc.DataModel.Messages
{
    public interface IAdministrationConflictRelatedDetails
    {
        DateTime? NewValidFromDate { get; set; }
        string UserId { get; set; }
        ServerOperation OperationUserId { get; set; }
        AdministrationObjectType AdministrationObjectType { get; set; }
    }
}
