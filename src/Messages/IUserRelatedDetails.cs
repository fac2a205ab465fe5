namespace Sap.Plc.DataModel.Messages
{
    /// <summary>
    /// Message encapsulating some information about a user.
    /// </summary>
    public interface IUserRelatedDetails
    {
        /// <summary>
        /// Identifier of the user.
        /// </summary>
        string Id { get; set; }

        /// <summary>
        /// Full name of the user.
        /// </summary>
        string Name { get; set; }
    }
}
