namespace Sap.Plc.DataModel.Enums {
    /// <summary>
    /// Beschreibt gewisse Basics des späteren in Verwenung stehenden Wertes der CustomFields im DataModel.
    /// </summary>
    public enum CustomFieldDataType {
        /// <summary>
        /// Members after Unspecified take implicit values 1 to 5, so reordering them changes the
        /// stored numbers.
        /// </summary>
        Unspecified = 0,
        String,
        NullableBoolean,
        NullableDecimal,
        NullableLong,
        NullableDateTime

    }
}
