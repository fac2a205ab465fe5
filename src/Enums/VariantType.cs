namespace Sap.Plc.DataModel.Enums
{
    /// <summary>
    /// The Variant Type.
    /// </summary>
    public enum VariantType
    {
        /// <summary>
        /// Default <see cref="VariantModel"/>.
        /// </summary>
        Default,

        /// <summary>
        /// <see cref="VariantModel"/> containing combination of two or more <see cref="VariantModel"/>.
        /// </summary>
        Sum
    }
}
