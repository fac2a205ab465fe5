/*
 * Import outcome: OK, cancelled by the user, or ended with errors.
 */
namespace Sap.Plc.DataModel.Import
{
    public enum StatusCode
    {
        OK,

        CancelledByUser,

        Errors
    }
}
