/*
 * Declares an enum that has no named members; it holds only numeric values.
 */
namespace Sap.Plc.Utilities.Enums
{
    public enum ResourcePlaceholder
    {
    }
}
