using System;
using System.Diagnostics;

namespace com.welvidex.feecalc.util
{
    public interface ILog
    {
        void Debug(string message);
    }

    /// <summary>
    /// Loggers of the fee calculators. Debug lines go to System.Diagnostics.Trace under the
    /// "DEBUG" category, so a host sees them by adding a trace listener.
    /// </summary>
    public static class LogFactory
    {
        public static ILog GetLogger(Type type)
        {
            return new TraceLog(type.Name);
        }

        private sealed class TraceLog : ILog
        {
            private readonly string name;

            public TraceLog(string name) { this.name = name; }

            public void Debug(string message) { Trace.WriteLine(name + ": " + message, "DEBUG"); }
        }
    }
}
