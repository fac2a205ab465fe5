/*
 * Lists six master data types, each with a ResourceKey whose key starts with XMIT_Administration_.
 */
using Sap.Plc.Utilities.Attributes;

namespace Sap.Plc.DataModel.Enums {
    /// <summary>
    /// Repräsentiert mögliche Stammdatentypen
    /// </summary>
    public enum MasterDataType {
        [ResourceKey("XMIT_Administration_CostCenters")]
        Cost_Center = 0,
        [ResourceKey("XMIT_Administration_MaterialsGeneral")]
        Material = 1,
        /// <summary>
        /// Without explicit numbers, Material_Plant takes 2, Material_Price 3, Work_Center 4 and
        /// Activity_Price 5, counting on from Material.
        /// </summary>
        [ResourceKey("XMIT_Administration_MaterialsPlantSpecific")]
        Material_Plant,
        [ResourceKey("XMIT_Administration_MaterialPrices")]
        Material_Price,
        [ResourceKey("XMIT_Administration_MasterData_WorkCenter")]
        Work_Center,
        [ResourceKey("XMIT_Administration_ActivityPrices")]
        Activity_Price
    }
}
