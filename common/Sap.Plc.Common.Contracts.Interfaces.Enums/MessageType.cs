/*
 * Lists the kinds of message; Error is its only member.
 */
namespace Sap.Plc.Common.Contracts.Interfaces.Enums
{
    public enum MessageType
    {
        Error
    }
}
