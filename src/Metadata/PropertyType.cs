namespace Sap.Plc.DataModel.Metadata
{
    /// <summary>
    /// Represents a UI property type.
    /// </summary>
    public enum PropertyType
    {
        /// <summary>
        /// Gets the costing sheet component split row.
        /// </summary>
        CostingSheetComponentSplitRow = 0,

        /// <summary>
        /// The price type.
        /// </summary>
        Price = 1,

        /// <summary>
        /// The number type.
        /// </summary>
        Number = 2,

        /// <summary>
        /// The text type
        /// </summary>
        Text = 3,

        /// <summary>
        /// The text area type for Remarks.
        /// </summary>
        TextArea = 4,

        /// <summary>
        /// The boolean type.
        /// </summary>
        Boolean = 5,

        /// <summary>
        /// The UoM type.
        /// </summary>
        UoM = 6,

        /// <summary>
        /// The currency type.
        /// </summary>
        Currency = 7,

        /// <summary>
        /// The master data.
        /// </summary>
        MasterData = 8,

        /// <summary>
        /// The item category type.
        /// </summary>
        ItemCategory = 9,

        /// <summary>
        /// The date time type.
        /// </summary>
        DateTime = 11,

        /// <summary>
        /// The date type.
        /// </summary>
        Date = 12,

        /// <summary>
        /// The time type.
        /// </summary>
        Time = 13,

        /// <summary>
        /// The ComboBox with ability to edit the input.
        /// </summary>
        Autocomplete = 15,

        /// <summary>
        /// The ComboBox without ability to edit the input.
        /// </summary>
        DropDown = 16,

        /// <summary>
        /// The enumeration type.
        /// </summary>
        Enumeration = 18,

        /// <summary>
        /// The percent type.
        /// </summary>
        Percent = 19,

        /// <summary>
        /// The highlighting type.
        /// </summary>
        Highlighting = 20,

        /// <summary>
        /// The custom type.
        /// </summary>
        Custom = 21,

        /// <summary>
        /// Any string can be converted to url. Just open a new tab with the link.
        /// </summary>
        Link = 22
    }
}
