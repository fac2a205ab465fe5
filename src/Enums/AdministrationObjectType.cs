/*
 * Two object kinds numbered 1 and 2; the default 0 names neither.
 */
namespace Sap.Plc.DataModel.Enums
{
    public enum AdministrationObjectType
    {
        MainObj = 1,
        TextObj = 2,
    }
}
