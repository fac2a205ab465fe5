namespace Sap.Plc.DataModel.Metadata
{
    /// <summary>
    ///  Represents a generic data type.
    /// </summary>
    public enum SemanticDataType
    {
        /// <summary>
        /// The decimal type.
        /// </summary>
        Decimal = 0,

        /// <summary>
        /// The string type.
        /// </summary>
        String = 1,

        /// <summary>
        /// The boolean type.
        /// </summary>
        Boolean = 2,

        /// <summary>
        /// The boolean int type.
        /// </summary>
        BooleanInt = 3,

        /// <summary>
        /// The integer type.
        /// </summary>
        Integer = 4,

        /// <summary>
        /// The positive integer type.
        /// </summary>
        PositiveInteger = 5,

        /// <summary>
        /// The negative integer type.
        /// </summary>
        NegativeInteger = 6,

        /// <summary>
        /// The UTC timestamp type.
        /// </summary>
        UTCTimestamp = 7,

        /// <summary>
        /// The local date type.
        /// </summary>
        LocalDate = 8,

        /// <summary>
        /// The custom control type.
        /// </summary>
        CustomControl = 9,

        /// <summary>
        /// The ComboBox with ability to edit the input and displays any string as link.
        /// </summary>
        Link = 10,

        /// <summary>
        /// The not specified type.
        /// </summary>
        NotSpecified = 11
    }
}
