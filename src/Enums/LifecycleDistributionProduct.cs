/*
 * Lists three distribution types numbered 0 to 2, sharing names, values and main keys with
 * LifecycleDistributionProject; only the tooltip keys differ, containing Calculation instead of
 * Project.
 */
using Sap.Plc.Utilities.Attributes;

namespace Sap.Plc.DataModel.Enums {
    /// <summary>
    /// Repräsentiert die unterschiedlichen Verteilungstypen für Lebenszyklusperioden auf Produkt Ebene
    /// </summary>
    public enum LifecycleDistributionProduct {
        /// <summary>
        /// BasedOnQuantity is 0 and therefore the default value.
        /// </summary>
        [ResourceKey("XLST_LifecycleDistribution_BasedOnQuantity", ResourceToolTipKey = "XTOL_LifecycleDistribution_Calculation_BasedOnQuantity")]
        BasedOnQuantity = 0,
        [ResourceKey("XLST_LifecycleDistribution_Equal", ResourceToolTipKey = "XTOL_LifecycleDistribution_Calculation_Equal")]
        Equal = 1,
        [ResourceKey("XLST_LifecycleDistribution_Manual", ResourceToolTipKey = "XTOL_LifecycleDistribution_Calculation_Manual")]
        Manual = 2
    }
}
