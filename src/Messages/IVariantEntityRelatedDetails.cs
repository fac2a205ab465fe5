namespace Sap.Plc.DataModel.Messages
{
    /// <summary>
    /// Message encapsulating message details related to an entity (a collection of data belonging to one VariantItem).
    /// </summary>
    public interface IVariantEntityRelatedDetails
    {
        /// <summary>
        /// Identifier of the variant item entity.
        /// </summary>
        long Id { get; set; }
    }
}
