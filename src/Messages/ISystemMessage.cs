namespace Sap.Plc.DataModel.Messages
{
    /// <summary>
    /// Interface for information about backend messages
    /// </summary>
    public interface ISystemMessage
    {
        /// <summary>
        /// Gets the message.
        /// </summary>
        string Message { get; }
    }
}
