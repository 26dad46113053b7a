using System;

using Serilog;

namespace Utility.Standard.Util
{

    /// <summary>
    /// Thin wrapper over Serilog's static Log; each call goes to whatever global logger the host
    /// set up. The type argument is ignored, so entries carry no source context.
    /// </summary>
    public class AppLogger
    {
        /// <summary>
        /// Constructor call to create the log configuration.
        /// </summary>
        /// <param name="c"></param>
        public AppLogger(Type c)
        {
        }

        /// <summary> 
        /// Log a message with severity FATAL.
        /// </summary>
        /// <param name="error">the message</param>
        public void fatal(string error)
        {
            Log.Fatal(error);
        }

        /// <summary> 
        /// Log a message with severity FATAL including the stack trace of the exception passed as parameter.
        /// </summary>        
        /// <param name="error">the message</param>
        /// <param name="e">the exception</param>
        public void fatal(string error, Exception e)
        {
            // Serilog takes the exception first, so the stack trace is attached to the entry
            // rather than formatted into the message.
            Log.Fatal(e, error);
        }

        /// <summary>
        ///  Log a message with severity DEBUG.
        /// </summary>
        /// <param name="error">the message</param>
        public void debug(string error)
        {
            Log.Debug(error);
        }

        /// <summary>
        ///  Log a message with severity INFO. 
        /// </summary>
        /// <param name="error">the message</param>
        public void info(string error)
        {
            Log.Information(error);
        }

        /// <summary>
        /// Log a message with severity WARN.
        /// </summary>
        /// <param name="error">the message</param>
        public void warn(string error)
        {
            Log.Warning(error);
        }

        /// <summary>
        /// Log a message with severity Error.
        /// </summary>
        /// <param name="error">the message</param>
        public void error(string error)
        {
            Log.Error(error);
        }
    }

}
