namespace Sap.Plc.DataModel.Enums {
    /// <summary>
    /// Führt die Typisierung der Zeilen im Kalkulationsschema auf. Beispielsweise repräsentiert der Type 'BaseAccountGroup' eine Gemeinkostenzeile im Kalkulationsschema.
    /// </summary>
    public enum CostingSheetRowType {
        /// <summary>
        /// Zero marks a row whose kind is not yet set; real row kinds start at 1.
        /// </summary>
        Undefined = 0,
        BaseAccountGroup = 1,
        BaseItemCategory = 2,
        Overhead = 3,
        Sum = 4
    }
}
