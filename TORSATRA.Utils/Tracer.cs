using System;
using System.Diagnostics;

namespace TORSATRA.Utils
{
    /// <summary>
    /// Sends messages and caught exceptions to the trace listeners of the program's configuration.
    /// </summary>
    public static class Tracer
    {
        public static void TraceMessage(string message)
        {
            Trace.WriteLine(string.Format("{0:yyyy-MM-dd HH:mm:ss} {1}", DateTime.Now, message));
        }

        public static void TraceException(Exception e)
        {
            TraceMessage(e.ToString());
        }
    }
}
