/*
 * Wraps the outcome of a request: a server message collection, a system message collection, a
 * fault flag and, in the generic subclass, a typed result object. Every constructor path reaches
 * the base constructor, which replaces a null collection with an empty list, so neither collection
 * property is null after construction.
 */
using System.Collections.Generic;

namespace Sap.Plc.DataModel.Messages
{
    public class RequestResult 
    {
        public ICollection<IMessage> ServerMessages { get; }

        public ICollection<ISystemMessage> SystemMessages { get; }

        /// <summary>
        /// Set separately; nothing in these classes derives it from the messages.
        /// </summary>
        public bool IsFaulted { get; set; }

        public RequestResult(
            ICollection<IMessage> serverMessages, 
            ICollection<ISystemMessage> systemMessages)
        {
            // For new RequestResult(null, msgs), ServerMessages becomes an empty List while
            // SystemMessages keeps the caller's collection by reference.
            ServerMessages = serverMessages ?? new List<IMessage>();
            SystemMessages = systemMessages ?? new List<ISystemMessage>();
        }
        
        public RequestResult(): this(null, null)
        {
        }
    }
    
    public class RequestResult<TResultObject> : RequestResult
    {
        public RequestResult()
        {
        }

        public RequestResult(TResultObject resultObject)
        {
            ResultObject = resultObject;
        }

        public RequestResult(
            ICollection<IMessage> serverMessages, 
            ICollection<ISystemMessage> systemMessages) : base(
            serverMessages,
            systemMessages)
        {
        }
        
        public RequestResult(
            ICollection<IMessage> serverMessages, 
            ICollection<ISystemMessage> systemMessages,
            TResultObject resultObject) : this(serverMessages, systemMessages)
        {
            ResultObject = resultObject;
        }

        public TResultObject ResultObject { get; set; }
    }
}
