using System;

namespace Sap.Plc.Common.Utilities.Logger
{
    /// <summary>
    /// Writes log entries of one type.
    /// </summary>
    public interface ILogger
    {
        void Debug(string message);

        void Warn(string message);

        void Warn(string message, Exception exception);

        void Error(string message);
    }
}
