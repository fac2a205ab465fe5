/*
 * Reasons an entity can be reported as not writeable; UNDEFINED is the default zero value.
 */
namespace Sap.Plc.DataModel.Enums
{
    public enum NotWriteableEntityDetailsType
    {
        UNDEFINED,

        IS_FROZEN,

        IS_OPENED_BY_ANOTHER_USER,

        IS_SOURCE,

        NOT_AUTHORIZED_TO_EDIT,

        IS_OPENED_IN_ANOTHER_CONTEXT
    }
}
