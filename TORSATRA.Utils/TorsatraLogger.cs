/*
 * Formats each message as local timestamp, level, the instance's prefix and the text, and writes
 * it as one line through Trace.WriteLine. The three Log methods fix the level, while LogFormat
 * takes it from the caller along with format arguments.
 */
using System;
using System.Diagnostics;

namespace TORSATRA.Utils
{
    /// <summary>
    /// Writes prefixed, levelled lines to the trace listeners of the program's configuration.
    /// </summary>
    public class TorsatraLogger
    {
        public enum Level
        {
            TRACE,
            DEBUG,
            /// <summary>
            /// Debug shares DEBUG's value, so both print the same name in a line.
            /// </summary>
            Debug = DEBUG,
            INFO,
            WARN,
            ERROR
        }

        private readonly string prefix;

        public TorsatraLogger(string prefix)
        {
            this.prefix = prefix;
        }

        public void LogError(string message)
        {
            Write(Level.ERROR, message);
        }

        public void LogWarning(string message)
        {
            Write(Level.WARN, message);
        }

        public void LogInformation(string message)
        {
            Write(Level.INFO, message);
        }

        /// <summary>
        /// string.Format throws FormatException when the format names a placeholder beyond the
        /// supplied arguments.
        /// </summary>
        public void LogFormat(Level level, string format, params object[] args)
        {
            Write(level, string.Format(format, args));
        }

        private void Write(Level level, string message)
        {
            Trace.WriteLine(string.Format("{0:yyyy-MM-dd HH:mm:ss} {1} {2} {3}", DateTime.Now, level, prefix, message));
        }
    }
}
