namespace Sap.Plc.DataModel.Services
{
    /// <summary>
    /// Enum representing service codes related to calculation version operation.
    /// </summary>
    public enum CalculationVersionServiceCodes
    {
        /// <summary>
        /// The successfull operation code.
        /// </summary>
        Success,

        /// <summary>
        /// The denial code.
        /// </summary>
        Declined,

        /// <summary>
        /// The too many open calculations code.
        /// </summary>
        TooManyOpenCalculations,

        /// <summary>
        /// Copying a temporary calculation version to create a new calculation isnt possible.
        /// </summary>
        CalculationVersionIsTemporary,

        /// <summary>
        /// Calculation version not found during copying.
        /// </summary>
        NotFound,

        /// <summary>
        /// Not able to open the calculation version due to inconsistency in custom field values.
        /// </summary>
        CustomFieldsInconsistency
    }
}
