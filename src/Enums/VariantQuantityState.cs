namespace Sap.Plc.DataModel.Enums
{
    /// <summary>
    /// Defines the implemented methods to look at variant quantities.
    ///
    /// - As soon as a variant consists of a manual quantity and a calculated quantity, the variant is marked as dirty and gets recalculated
    ///   --> linked quantity gets calculated quantity
    ///
    /// - for all other cases (linked or manual only) the ROWHandler throws an exception if no linked quantity is found
    ///   --> no fallback solutions required on the server side, since the variant handling is a client side responsiblity
    ///       (therefore also no linked quantity setter required)
    /// </summary>
    public enum VariantQuantityState
    {
        /// <summary>
        /// This is a quantity, which is in the <see cref="SimpleVariantStructure"/> called "Independent", since it does not reference the parent, but rather the manual quantity
        /// </summary>
        CalculatedValue,

        /// <summary>
        /// This is a quantity, which is in the <see cref="SimpleVariantStructure"/> called "Manually", since it references a <see cref="VariantItem"/> directly and is filled once the Variant is saved and after the CE run
        /// </summary>
        ManualValue,

        /// <summary>
        /// This is a quantity, which is in the <see cref="SimpleVariantStructure"/> called "Manually", since it references a <see cref="VariantItem"/> directly and is filled once the Variant is saved and after the CE run
        /// </summary>
        LinkedValue,
    }
}
