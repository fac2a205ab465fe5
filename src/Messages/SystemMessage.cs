/*
 * Immutable wrapper around one message string, stored as passed, null included.
 */
namespace Sap.Plc.DataModel.Messages
{
    public class SystemMessage : ISystemMessage
    {
        public string Message { get;  }

        public SystemMessage(string message)
        {
            Message = message;
        }
    }
}
