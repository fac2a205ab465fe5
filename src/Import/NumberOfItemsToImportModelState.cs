/*
 * Two-level result for a count of items to import: Ok or Warning.
 */
namespace Sap.Plc.DataModel.Import
{
    public enum NumberOfItemsToImportModelState
    {
        Ok,

        Warning
    }
}
