/*
 * Writes method entry and exit lines to Trace, stamped with UTC times the caller supplies. Entry
 * and Exit write whatever the switch level, so callers test IsEntryEnabled or IsExitEnabled first;
 * both properties read the same switch.
 */
using System;
using System.Diagnostics;
using System.Reflection;

namespace MinoTia.Tracing
{
    /// <summary>
    /// Method entry and exit tracing, on when the IWTrace switch of the program's configuration
    /// is at Verbose.
    /// </summary>
    public static class IWTrace
    {
        private static readonly TraceSwitch Switch = new TraceSwitch("IWTrace", "Method entry and exit tracing");

        public static bool IsEntryEnabled
        {
            get { return Switch.TraceVerbose; }
        }

        public static bool IsExitEnabled
        {
            get { return Switch.TraceVerbose; }
        }

        public static void Entry(MethodBase method, DateTime entryUtc)
        {
            Trace.WriteLine(string.Format("{0:O} Entry {1}.{2}", entryUtc, method.DeclaringType.FullName, method.Name));
        }

        public static void Exit(MethodBase method, DateTime exitUtc, DateTime entryUtc)
        {
            // Elapsed time is exitUtc minus entryUtc: an entry at 10:00:00.000 and an exit at
            // 10:00:00.250 print 250 ms.
            Trace.WriteLine(string.Format("{0:O} Exit {1}.{2} ({3} ms)", exitUtc, method.DeclaringType.FullName, method.Name, (exitUtc - entryUtc).TotalMilliseconds));
        }
    }
}
