/*
 * Mirrors LifecycleDistributionProduct member for member with the same names, values and main
 * keys; only the tooltip keys differ, containing Project instead of Calculation.
 */
using Sap.Plc.Utilities.Attributes;

namespace Sap.Plc.DataModel.Enums {
    /// <summary>
    /// Repräsentiert die unterschiedlichen Verteilungstypen für Lebenszyklusperioden auf Projekt Ebene
    /// </summary>
    public enum LifecycleDistributionProject {
        /// <summary>
        /// BasedOnQuantity is 0, the value of an unset field.
        /// </summary>
        [ResourceKey("XLST_LifecycleDistribution_BasedOnQuantity", ResourceToolTipKey = "XTOL_LifecycleDistribution_Project_BasedOnQuantity")]
        BasedOnQuantity = 0,
        [ResourceKey("XLST_LifecycleDistribution_Equal", ResourceToolTipKey = "XTOL_LifecycleDistribution_Project_Equal")]
        Equal = 1,
        [ResourceKey("XLST_LifecycleDistribution_Manual", ResourceToolTipKey = "XTOL_LifecycleDistribution_Project_Manual")]
        Manual = 2
    }
}
