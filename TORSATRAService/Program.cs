using System;
using System.Threading;
using TORSATRA.Schedulers.Managers;
using TORSATRA.Utils;

namespace TORSATRAService
{
    /// <summary>
    /// The TORSATRA service: creates the scheduler and keeps it running until Ctrl+C or the end
    /// of standard input.
    /// </summary>
    public static class Program
    {
        private static readonly TorsatraLogger logger = new TorsatraLogger("Service:");

        public static void Main(string[] args)
        {
            var stop = new ManualResetEvent(false);
            Console.CancelKeyPress += (s, e) => { e.Cancel = true; stop.Set(); };
            new Thread(() => { while (Console.In.ReadLine() != null) { } stop.Set(); }) { IsBackground = true }.Start();

            var scheduler = SchedulerManager.Instance;
            logger.LogInformation("started");

            stop.WaitOne();
            logger.LogInformation("stopped");
        }
    }
}
