/*
 * Carries import failures as values. ImportError holds a message and a severity, plus an error
 * code or an item id depending on the constructor. ImportException wraps one ImportError so that a
 * failure can be thrown and its details read back by the catcher.
 */
using Sap.Plc.Common.Contracts.Interfaces.Enums;
using System;

namespace Sap.Plc.DataModel.Import
{
    public class ImportError
    {
        /// <summary>
        /// Chains to the text constructor first, so Text and Severity are set before ErrorCode, and
        /// ItemId stays 0.
        /// </summary>
        public ImportError(string text, int errorCode, MessageType severity = MessageType.Error) : this(text, severity)
        {
            ErrorCode = errorCode;
        }

        public ImportError(string text, MessageType severity = MessageType.Error)
        {
            Text = text;
            Severity = severity;
        }

        public ImportError(long itemId, string text, MessageType severity = MessageType.Error) : this(text, severity)
        {
            ItemId = itemId;
        }

        public string Text { get; }
        public int ErrorCode { get; }
        public long ItemId { get; }
        public MessageType Severity { get; }
    }

    public class ImportException : Exception
    {
        public ImportError ImportError { get; }

        public ImportException(string messageText) : base(messageText)
        {
            ImportError = new ImportError(text: messageText);
        }

        public ImportException(string messageText, int errorCode) : base(messageText)
        {
            ImportError = new ImportError(text: messageText, errorCode: errorCode);
        }
    }

}
