using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Sap.Plc.Common.Contracts.Interfaces.Enums;
using Sap.Plc.DataModel.Enums;
using Sap.Plc.DataModel.Messages;
using Sap.Plc.Utilities.Attributes;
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
            var before = DateTime.Now;
            var message = new Message(MessageType.Error, MessageCode.ServerErrorMessageNotMapped);
            var withOperation = new Message(MessageType.Error, MessageCode.AggregatedException, 12, ServerOperation.Delete);

            Assert.Equal(-1, message.ResponseHashCode);
            Assert.Equal(12, withOperation.ResponseHashCode);
            Assert.Equal(ServerOperation.Delete, withOperation.Operation);
            Assert.NotSame(message.Details, withOperation.Details);
            var details = message.Details;
            Assert.InRange(details.Timestamp, before, DateTime.Now);
            Assert.Empty(details.UserDetails);
            Assert.Empty(details.CalculationVersionReferenceDetails);
            Assert.Empty(details.SettingsDetails);
            Assert.Empty(details.InvalidNonTemporaryMasterdataDetails);
            Assert.Null(details.ValidationDetails);
            Assert.Empty(new MessageDetails.LifecycleSurchargeRelatedDetails(null).AccountGroupsWithOverlaps);
        }

        [Fact]
        public void RequestResultReplacesMissingMessageListsWithEmptyOnes()
        {
            var messages = new List<IMessage> { new Message(MessageType.Error, MessageCode.AggregatedException) };
            var withResult = new RequestResult<string>("done");
            var withMessages = new RequestResult<string>(messages, null, "partial") { IsFaulted = true };

            Assert.Empty(withResult.ServerMessages);
            Assert.Empty(withResult.SystemMessages);
            Assert.Equal("done", withResult.ResultObject);
            Assert.Same(messages, withMessages.ServerMessages);
            Assert.Empty(withMessages.SystemMessages);
            Assert.Equal("partial", withMessages.ResultObject);
            Assert.Empty(new RequestResult(null, null).ServerMessages);
        }

        [Theory]
        [InlineData(typeof(MessageCode), "FOLDER_NAME_NOT_UNIQUE_ERROR", "ServerFolderNameNotUniqueError")]
        [InlineData(typeof(ValidationInfoCode), "SOURCE_ERP", "SourceErpOverwriteError")]
        public void EachServerValueNamesExactlyOneCode(Type codeType, string serverValue, string expectedName)
        {
            var fields = codeType.GetFields(BindingFlags.Public | BindingFlags.Static)
                .Select(field => new { field.Name, Server = field.GetCustomAttribute<ServerSideEnumValueAttribute>()?.Value })
                .Where(field => field.Server != null)
                .ToList();

            Assert.Equal(fields.Count, fields.Select(field => field.Server).Distinct().Count());
            Assert.Equal(expectedName, fields.Single(field => field.Server == serverValue).Name);
        }
    }
}
