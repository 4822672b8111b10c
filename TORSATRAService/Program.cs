using System;
using System.Threading;
using TORSATRA.Facade;
using TORSATRA.Numi;
using TORSATRA.Schedulers.Managers;
using TORSATRA.ServicesWrapper.Security;
using TORSATRA.Utils;
using TORSATRA.WhiteboardReport;

namespace TORSATRAService
{
    /// <summary>
    /// The TORSATRA service: creates the scheduler, whose job calendars are read from the
    /// configuration, starts the Numi and whiteboard report jobs, and keeps running until Ctrl+C or
    /// the end of standard input.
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
            scheduler.CalendarSource = () => FacadeManager.ConfigurationInterface.GetDefinedCalendars(SecurityFactory.InstanceWindows.GetCurrentDomain());
            NumiManager.Instance.Start();
            WhiteboardReportManager.Instance.Start();
            logger.LogInformation("started");

            stop.WaitOne();
            WhiteboardReportManager.Instance.Stop();
            NumiManager.Instance.Stop();
            logger.LogInformation("stopped");
        }
    }
}
