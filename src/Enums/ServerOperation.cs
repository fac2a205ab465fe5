/*
 * Server operations, numbered from 1, so the default 0 matches no member.
 */
namespace Sap.Plc.DataModel.Enums
{
    public enum ServerOperation
    {
        Read = 1,
        Create = 2,
        Update = 3,
        Delete = 4,
        Calculate = 5,
    }
}
