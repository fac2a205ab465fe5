/*
 * Pairs a validation input with a validation info code.
 */
namespace Sap.Plc.DataModel.Messages
{
    public class ValidationInfo
    {
        public ValidationInput Input { get; set; }
        public ValidationInfoCode ValidationInfoCode { get; set; }
    }
}
