/*
 * Checks how server messages and request results are built. A message without a response hash gets
 * -1, and each message owns its own details with empty lists and a timestamp. Request results turn
 * null message lists into empty ones.
 */
using System;
using System.Collections.Generic;
using Sap.Plc.Common.Contracts.Interfaces.Enums;
using Sap.Plc.DataModel.Enums;
using Sap.Plc.DataModel.Messages;
using Xunit;

namespace Sap.Plc.DataModel.Tests
{
    /// <summary>
    /// J37: server messages, request results and validation info codes.
    /// </summary>
    public class MessagesTests
    {
        [Fact]
        public void MessageWithoutHashGetsMinusOneAndFreshDetailsWithEveryList()
        {
            // Taking the time before construction bounds the details timestamp between this value
            // and the moment of the check.
            var before = DateTime.Now;
            var message = new Message(MessageType.Error, MessageCode.ServerErrorMessageNotMapped);
            var withOperation = new Message(MessageType.Error, MessageCode.AggregatedException, 12, ServerOperation.Delete);

            Assert.Equal(-1, message.ResponseHashCode);
            Assert.Equal(12, withOperation.ResponseHashCode);
            Assert.Equal(ServerOperation.Delete, withOperation.Operation);
            // Each message gets its own details object.
            Assert.NotSame(message.Details, withOperation.Details);
            var details = message.Details;
            Assert.InRange(details.Timestamp, before, DateTime.Now);
            Assert.Empty(details.UserDetails);
            Assert.Empty(details.CalculationVersionReferenceDetails);
            Assert.Empty(details.SettingsDetails);
            Assert.Empty(details.InvalidNonTemporaryMasterdataDetails);
            // Validation details start as null, unlike the other detail lists, which start empty.
            Assert.Null(details.ValidationDetails);
            // Passing null yields an empty overlaps list rather than a null one.
            Assert.Empty(new MessageDetails.LifecycleSurchargeRelatedDetails(null).AccountGroupsWithOverlaps);
        }

        [Fact]
        public void RequestResultReplacesMissingMessageListsWithEmptyOnes()
        {
            var messages = new List<IMessage> { new Message(MessageType.Error, MessageCode.AggregatedException) };
            var withResult = new RequestResult<string>("done");
            // System messages are passed as null and come back empty, while ServerMessages keeps
            // the given list instance.
            var withMessages = new RequestResult<string>(messages, null, "partial") { IsFaulted = true };

            Assert.Empty(withResult.ServerMessages);
            Assert.Empty(withResult.SystemMessages);
            Assert.Equal("done", withResult.ResultObject);
            Assert.Same(messages, withMessages.ServerMessages);
            Assert.Empty(withMessages.SystemMessages);
            Assert.Equal("partial", withMessages.ResultObject);
            // The non-generic result given two nulls also exposes empty lists.
            Assert.Empty(new RequestResult(null, null).ServerMessages);
        }
    }
}
