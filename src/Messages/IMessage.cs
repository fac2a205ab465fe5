/*
 * Contract for a message with type, code, structured details and text, plus the entity it concerns
 * and who last modified it.
 */
using Sap.Plc.Common.Contracts.Interfaces.Enums;
using Sap.Plc.DataModel.Enums;
using System;

namespace Sap.Plc.DataModel.Messages
{
    public interface IMessage
    {
        MessageType Type { get; set; }

        IMessageDetails Details { get; set; }

        MessageCode Code { get; set; }

        string MessageDetails { get; set; }

        string EntityKeyDescription { get; set; }

        string EntityKey { get; set; }

        string LastModifiedBy { get; set; }

        int ResponseHashCode { get; set; }

        /// <summary>
        /// Operation has only a getter, unlike the other members, so it cannot be assigned through
        /// this interface.
        /// </summary>
        ServerOperation Operation { get; }

        DateTime? CurrentVersionTimestamp { get; set; }
    }
}
