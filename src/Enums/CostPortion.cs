/*
 * Defines three cost portions numbered 1 to 3, so zero matches none; each carries a ResourceKey
 * attribute.
 */
using Sap.Plc.Utilities.Attributes;

namespace Sap.Plc.DataModel.Enums {
    /// <summary>
    /// Repräsentiert die Art des Kostenanteils.
    /// </summary>
    public enum CostPortion {
        [ResourceKey("XLST_CostPortion_Fixed")]
        Fixed = 1,

        [ResourceKey("XLST_CostPortion_Variable")]
        Variable = 2,

        [ResourceKey("XLST_CostPortion_Total")]
        Total = 3
    }
}
