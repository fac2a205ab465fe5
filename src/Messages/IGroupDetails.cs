/*
 * Message detail about a user group: group, user and subgroup ids, plus a nullable
 * UserGroupEntityEnum kind.
 */
using System.ComponentModel.DataAnnotations;

namespace Sap.Plc.DataModel.Messages
{
    using Sap.Plc.DataModel.Enums;

    public interface IGroupDetails
    {
        string GroupId { get; set; }

        string UserId { get; set; }

        string SubGroupId { get; set; }

        UserGroupEntityEnum? EntityType { get; set; }
    }
}
