namespace Sap.Plc.DataModel.Messages
{
    /// <summary>
    /// Message encapsulating message details related to an active source version in a referenced lifecycle version.
    /// </summary>
    public interface IReferencedLifecycleVersionDetails
    {
        /// <summary>
        /// Identifier of the calculation owning the referencing version.
        /// </summary>
        long CalculationId { get; set; }

        /// <summary>
        /// Identifier of the calculation version owning the referencing version.
        /// </summary>
        long BaseCalculationVersionId { get; set; }

        /// <summary>
        /// Identifier of the referencing lifecycle version.
        /// </summary>
        long LifecycleVersionId { get; set; }

        /// <summary>
        /// Name of the referencing lifecycle version.
        /// </summary>
        string LifecycleVersionName { get; set; }
    }
}
