using Sap.Plc.Utilities.Attributes;

namespace Sap.Plc.DataModel.Enums
{
    /// <summary>
    /// Each member maps to the name the server uses, given by ServerSideEnumValue. Renaming a
    /// member does not change that mapping, but changing the attribute text does.
    /// </summary>
    public enum BusinessObjectType
    {
        /// <summary>
        /// Calc. doc. item
        /// </summary>
        [ServerSideEnumValue("Item")]
        Item = 0,
        /// <summary>
        /// Calc. doc.
        /// </summary>
        [ServerSideEnumValue("Calculation_Version")]
        CalculationVersion = 1,
        /// <summary>
        /// Costing sheet
        /// </summary>
        [ServerSideEnumValue("Costing_Sheet")]
        CostingSheet = 2,
        /// <summary>
        /// Costing sheet overhead row
        /// </summary>
        [ServerSideEnumValue("Costing_Sheet_Overhead_Row")]
        CostingSheetOverheadRow = 3,
        /// <summary>
        /// Component split
        /// </summary>
        [ServerSideEnumValue("Component_Split")]
        ComponentSplit = 4
    }
}
