/*
 * Work center categories, each tied to a label resource key and to the upper snake case text it
 * has in JSON. Member order fixes the implicit numbers 0 to 13, while the JSON form depends only
 * on the EnumMember values.
 */
using Sap.Plc.Utilities.Attributes;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Sap.Plc.DataModel.Enums
{
    /// <summary>
    /// StringEnumConverter makes Newtonsoft.Json write each member as text, taking the EnumMember
    /// Value where one is set, so Machine is written as "MACHINE" rather than 0.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum WorkCenterCategories
    {
        /// <summary>
        /// Changing an EnumMember Value changes both the text written for that member and the text
        /// it is read back from.
        /// </summary>
        [ResourceKey(xSLTResourcesInSapResourceManager.XLST_Administration_WorkCenter_Machine)]
        [EnumMember(Value = "MACHINE")]
        Machine,

        [ResourceKey(xSLTResourcesInSapResourceManager.XLST_Administration_WorkCenter_MachineGroup)]
        [EnumMember(Value = "MACHINE_GROUP")]
        MachineGroup,

        [ResourceKey(xSLTResourcesInSapResourceManager.XLST_Administration_WorkCenter_Labor)]
        [EnumMember(Value = "LABOR")]
        Labor,

        [ResourceKey(xSLTResourcesInSapResourceManager.XLST_Administration_WorkCenter_LaborGroup)]
        [EnumMember(Value = "LABOR_GROUP")]
        LaborGroup,

        [ResourceKey(xSLTResourcesInSapResourceManager.XLST_Administration_WorkCenter_ProductionLine)]
        [EnumMember(Value = "PRODUCTION_LINE")]
        ProductionLine,

        /// <summary>
        /// The JSON text spells out WORK_CENTER_ON_PRODUCTION_LINE, while the resource key shortens
        /// it to WCOnProductionLine.
        /// </summary>
        [ResourceKey(xSLTResourcesInSapResourceManager.XLST_Administration_WorkCenter_WCOnProductionLine)]
        [EnumMember(Value = "WORK_CENTER_ON_PRODUCTION_LINE")]
        WorkCenterOnProductionLine,

        [ResourceKey(xSLTResourcesInSapResourceManager.XLST_Administration_WorkCenter_ProcessingUnit)]
        [EnumMember(Value = "PROCESSING_UNIT")]
        ProcessingUnit,

        [ResourceKey(xSLTResourcesInSapResourceManager.XLST_Administration_WorkCenter_TransportationUnit)]
        [EnumMember(Value = "TRANSPORTATION_UNIT")]
        TransportationUnit,

        [ResourceKey(xSLTResourcesInSapResourceManager.XLST_Administration_WorkCenter_StorageUnit)]
        [EnumMember(Value = "STORAGE_UNIT")]
        StorageUnit,

        [ResourceKey(xSLTResourcesInSapResourceManager.XLST_Administration_WorkCenter_PlantMaintainance)]
        [EnumMember(Value = "PLANT_MAINTENANCE")]
        PlantMaintenance,

        [ResourceKey(xSLTResourcesInSapResourceManager.XLST_Administration_WorkCenter_Zone)]
        [EnumMember(Value = "ZONE")]
        Zone,

        [ResourceKey(xSLTResourcesInSapResourceManager.XLST_Administration_WorkCenter_Station)]
        [EnumMember(Value = "STATION")]
        Station,

        [ResourceKey(xSLTResourcesInSapResourceManager.XLST_Administration_WorkCenter_DesignAndDevelopment)]
        [EnumMember(Value = "DESIGN_AND_DEVELOPMENT")]
        DesignAndDevelopment,

        [ResourceKey(xSLTResourcesInSapResourceManager.XLST_Administration_WorkCenter_ExternalProcessingUnit)]
        [EnumMember(Value = "EXTERNAL_PROCESSING_UNIT")]
        ExternalProcessingUnit
    }
}
