using Sap.Plc.Utilities.Attributes;

namespace Sap.Plc.DataModel.Enums {
    /// <summary>
    /// Behaltet Zeitabstände die für die Datenmodelleigenschaft LifepcyclePeriodIntervall im jeweiligen Datenmodell genutz werden dürfen.
    /// </summary>
    public enum LifecyclePeriodInterval {
        /// <summary>
        /// Monthly, Quarterly and Yearly equal their length in months (1, 3, 12); Custom = 4 is a
        /// marker, not a month count.
        /// </summary>
        [ResourceKey("XLST_LifecyclePeriodInterval_Month")]
        Monthly = 1,
        [ResourceKey("XLST_LifecyclePeriodInterval_Quarter")]
        Quarterly = 3,
        [ResourceKey("XLST_LifecyclePeriods_Custom")]
        Custom = 4,
        [ResourceKey("XLST_LifecyclePeriodInterval_Year")]
        Yearly = 12
    }
}
