using Sap.Plc.Utilities.Attributes;

namespace Sap.Plc.DataModel.Enums {
    /// <summary>
    /// Die im Frontend vorhandenen Gruppierungen. Mit dieser Gruppierung kommt es bei der Vorlage von Datenobjekten mit dynamischen Eigenschaften zur in der Übersicht gruppierten Darstellung der Eigenschaften.
    /// </summary>
    public enum CustomFieldDisplayGroup {
        /// <summary>
        /// Values are not contiguous (108, 111, 112 and 114 are skipped), so code must not treat
        /// them as a dense range or index.
        /// </summary>
        [ResourceKey("XGRP_SidePanel_General")]
        General = 101,
        [ResourceKey("XGRP_SidePanel_Organization")]
        Organization = 102,
        [ResourceKey("XGRP_SidePanel_Quantity")]
        Quantities = 103,
        [ResourceKey("XGRP_SidePanel_PriceAndSource")]
        Prices = 104,
        [ResourceKey("XGRP_SidePanel_CalculatedValues")]
        CalculatedValues = 105,
        [ResourceKey("XGRP_SidePanel_TargetCost")]
        TargetCost = 106,
        [ResourceKey("XGRP_SidePanel_Changes")]
        Changes = 107,
        /// <summary>
        /// Document jumps from 107 to 109; keep existing numbers when adding groups, since they may
        /// be persisted.
        /// </summary>
        [ResourceKey("XGRP_SidePanel_Document")]
        Document = 109,
        [ResourceKey("XGRP_SidePanel_Material")]
        Material = 110,
        [ResourceKey("XGRP_SidePanel_AdvancedQuantity")]
        AdvancedQuantities = 113,
        [ResourceKey("XGRP_SidePanel_Sales")]
        Sales = 115
    }
}
