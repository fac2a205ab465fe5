using Sap.Plc.Utilities.Attributes;

namespace Sap.Plc.DataModel.Enums
{
    /// <summary>
    /// Enum describing the possible confidence levels of cost estimates for items
    /// </summary>
    public enum ConfidenceLevel
    {
        /// <summary>
        /// Values 1 to 5 rise with confidence. They can be compared and stored as integers,
        /// matching ConfidenceLevelId on imported items. 0 is not defined.
        /// </summary>
        [ResourceKeyAttribute("XLST_ConfidenceLevel_VeryLow")]
        VeryLow = 1,
        [ResourceKeyAttribute("XLST_ConfidenceLevel_Low")]
        Low = 2,
        [ResourceKeyAttribute("XLST_ConfidenceLevel_Medium")]
        Medium = 3,
        [ResourceKeyAttribute("XLST_ConfidenceLevel_High")]
        High = 4,
        [ResourceKeyAttribute("XLST_ConfidenceLevel_VeryHigh")]
        VeryHigh = 5
    }
}
