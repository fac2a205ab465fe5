/*
 * Hands out a new TraceLogger on each call, named by the type's full name; a null type gives a
 * null name, which prints as empty. Debug goes to Trace.WriteLine under the DEBUG category, while
 * Warn and Error go to TraceWarning and TraceError. Which entries appear depends on the trace
 * listeners configured for the process.
 */
using System;
using System.Diagnostics;

namespace Sap.Plc.Common.Utilities.Logger
{
    /// <summary>
    /// Hands out loggers that write through System.Diagnostics.Trace.
    /// </summary>
    public static class LogManager
    {
        public static ILogger GetLogger(Type type)
        {
            return new TraceLogger(type?.FullName);
        }

        private sealed class TraceLogger : ILogger
        {
            private readonly string name;

            public TraceLogger(string name)
            {
                this.name = name;
            }

            public void Debug(string message) => Trace.WriteLine($"{this.name}: {message}", "DEBUG");

            public void Warn(string message) => Trace.TraceWarning($"{this.name}: {message}");

            public void Warn(string message, Exception exception) => Trace.TraceWarning($"{this.name}: {message} {exception}");

            public void Error(string message) => Trace.TraceError($"{this.name}: {message}");
        }
    }
}
