/*
 * Message detail naming a privilege as text with the user and group ids.
 */
using System.ComponentModel.DataAnnotations;

namespace Sap.Plc.DataModel.Messages
{
    public interface IPrivilegeDetails
    {
        string UserId { get; set; }

        string GroupId { get; set; }

        string Privilege { get; set; }
    }
}
