using Sap.Plc.Utilities.Attributes;

namespace Sap.Plc.DataModel.Enums {
    /// <summary>
    /// Repräsentiert die möglichen Datenquellen für Stammdaten (entweder PLC oder ERP)
    /// </summary>
    public enum MasterdataSource {
        //non zero values, so that an unset value (0) matches no source
        [ResourceKey("XLST_MasterdataSource_PLC")] PLC = 1,
        /// <summary>
        /// Adding a source must keep zero unused so that an unset value still matches nothing.
        /// </summary>
        [ResourceKey("XLST_MasterdataSource_ERP")] ERP = 2
    }
}
