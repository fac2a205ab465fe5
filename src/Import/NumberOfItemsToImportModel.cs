/*
 * Plain settable holder for a count, its state and an optional warning message.
 */
namespace Sap.Plc.DataModel.Import
{
    public class NumberOfItemsToImportModel
    {
        public int Value { get; set; }

        public NumberOfItemsToImportModelState Status { get; set; }

        public string WarningMessage { get; set; }
    }
}
