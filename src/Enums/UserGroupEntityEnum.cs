/*
 * Kinds of entity in a user group: the group, a member or a subgroup.
 */
namespace Sap.Plc.DataModel.Enums
{
    public enum UserGroupEntityEnum
    {
        Group,

        Member,

        Subgroup
    }
}
