/*
 * Enumerates eleven dimension kinds: None at 0, then 1 to 10 without gaps. Each member carries two
 * attributes, a ResourceKey and a ServerSideEnumValue that holds an upper-case string for the same
 * member.
 */
using Sap.Plc.Utilities.Attributes;

namespace Sap.Plc.DataModel.Enums {
    /// <summary>
    /// Represents a set of predefined dimensions, categorized by various physical units.
    /// </summary>
    public enum DimensionType {
        /// <summary>
        /// None is 0, so an unset DimensionType field equals None rather than any physical
        /// dimension.
        /// </summary>
        [ResourceKey("XLST_DimensionType_None")]
        [ServerSideEnumValue("NONE")]
        None = 0,

        //Length
        [ResourceKey("XLST_DimensionType_Length")]
        [ServerSideEnumValue("LENGTH")]
        Length = 1,

        //Area
        [ResourceKey("XLST_DimensionType_Area")]
        [ServerSideEnumValue("AREA")]
        Area = 2,

        //Volume
        [ResourceKey("XLST_DimensionType_Volume")]
        [ServerSideEnumValue("VOLUME")]
        Volume = 3,

        //Mass
        [ResourceKey("XLST_DimensionType_Mass")]
        [ServerSideEnumValue("MASS")]
        Mass = 4,
        /// <summary>
        /// Each server-side string is the member name in upper case, so Density maps to DENSITY.
        /// Temp likewise keeps its short form TEMP rather than a full word.
        /// </summary>
        [ResourceKey("XLST_DimensionType_Density")]
        [ServerSideEnumValue("DENSITY")]
        Density = 5,

        //Time
        [ResourceKey("XLST_DimensionType_Time")]
        [ServerSideEnumValue("TIME")]
        Time = 6,

        //Energy
        [ResourceKey("XLST_DimensionType_Energy")]
        [ServerSideEnumValue("ENERGY")]
        Energy = 7,

        //Storage
        [ResourceKey("XLST_DimensionType_Storage")]
        [ServerSideEnumValue("STORAGE")]
        Storage = 8,
        
        //Frequency
        [ResourceKey("XLST_DimensionType_Frequency")]
        [ServerSideEnumValue("FREQUENCY")]
        Frequency = 9,

        //Temperature
        [ResourceKey("XLST_DimensionType_Temp")]
        [ServerSideEnumValue("TEMP")]
        Temp = 10
    }
}
