/*
 * Data sources numbered 1 to 4; the default value 0 matches no member.
 */
namespace Sap.Plc.DataModel.Enums
{
    public enum SourceType
    {
        Material = 1,
        Activity,
        Manual,
        Calculated,
    }
}
