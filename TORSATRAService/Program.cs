using System;
using System.Collections.Generic;
using System.Threading;
using TORSATRA.Facade;
using TORSATRA.Numi;
using TORSATRA.Schedulers.Managers;
using TORSATRA.ServicesWrapper.Security;
using TORSATRA.Utils;
using TORSATRA.VistaIntegration;
using TORSATRA.VistaIntegration.FacadeContracts;
using TORSATRA.WhiteboardReport;

namespace TORSATRAService
{
    /// <summary>
    /// The TORSATRA service: creates the scheduler over the configured job calendars, schedules the
    /// VistA imports, the Numi and the whiteboard report jobs, and hosts the VistA query service,
    /// whose refresh flags reload them, until Ctrl+C or the end of standard input.
    /// </summary>
    public static class Program
    {
        private static readonly TorsatraLogger logger = new TorsatraLogger("Service:");

        public static void Main(string[] args)
        {
            var stop = new ManualResetEvent(false);
            Console.CancelKeyPress += (s, e) => { e.Cancel = true; stop.Set(); };
            new Thread(() => { while (Console.In.ReadLine() != null) { } stop.Set(); }) { IsBackground = true }.Start();

            var vistaQueryService = Start();
            NumiManager.Instance.Start();
            WhiteboardReportManager.Instance.Start();
            vistaQueryService.RefreshSchedulers += (s, e) => { NumiManager.Instance.RefreshCommands(); WhiteboardReportManager.Instance.RefreshCommands(); };
            vistaQueryService.RefreshNumiCommands += (s, e) => NumiManager.Instance.RefreshCommands();
            vistaQueryService.RefreshWhiteboardReportCommands += (s, e) => WhiteboardReportManager.Instance.RefreshCommands();
            logger.LogInformation("started");

            stop.WaitOne();
            vistaQueryService.Close();
            WhiteboardReportManager.Instance.Stop();
            NumiManager.Instance.Stop();
            logger.LogInformation("stopped");
        }

        /// <summary>The job calendars that the configuration defines for the service's domain.</summary>
        public static IEnumerable<JobCalendar> ConfiguredCalendars()
        {
            return FacadeManager.ConfigurationInterface.GetDefinedCalendars(SecurityFactory.InstanceWindows.GetCurrentDomain());
        }

        /// <summary>
        /// Starts the scheduler and the VistA integration's scheduled imports, and opens the VistA
        /// query service. Imports that cannot be scheduled now (a service is down) are scheduled
        /// on the next refresh.
        /// </summary>
        public static VistaQueryService Start()
        {
            // The imports wait on pool threads (their parallel passes, the service calls), and
            // Mono's WCF dispatch of the VistA query service waits on them too: with the pool's
            // default minimum, the pool grows to that only slowly and calls wait seconds.
            ThreadPool.SetMinThreads(64, 64);
            SchedulerManager.Instance.CalendarSource = ConfiguredCalendars;
            var crawler = new Crawler();
            try
            {
                crawler.Start();
            }
            catch (Exception e)
            {
                logger.LogError("The VistA imports could not be scheduled: " + e);
            }
            var vistaQueryService = new VistaQueryService(crawler);
            vistaQueryService.Open();
            return vistaQueryService;
        }
    }
}
