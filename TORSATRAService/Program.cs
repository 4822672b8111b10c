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
            logger.LogInformation("started");

            stop.WaitOne();
            Stop(vistaQueryService);
            logger.LogInformation("stopped");
        }

        /// <summary>The job calendars that the configuration defines for the service's domain.</summary>
        public static IEnumerable<JobCalendar> ConfiguredCalendars()
        {
            return FacadeManager.ConfigurationInterface.GetDefinedCalendars(SecurityFactory.InstanceWindows.GetCurrentDomain());
        }

        /// <summary>
        /// Starts the scheduler, the VistA integration's scheduled imports and the Numi and whiteboard
        /// report jobs, and opens the VistA query service, whose refresh flags reload them. Imports that cannot be scheduled now (a service is down) are scheduled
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
            try
            {
                NumiManager.Instance.Start();
                WhiteboardReportManager.Instance.Start();
            }
            catch (Exception e)
            {
                logger.LogError("The Numi and whiteboard report jobs could not be scheduled: " + e);
            }
            vistaQueryService.RefreshSchedulers += (s, e) => { NumiManager.Instance.RefreshCommands(); WhiteboardReportManager.Instance.RefreshCommands(); };
            vistaQueryService.RefreshNumiCommands += (s, e) => NumiManager.Instance.RefreshCommands();
            vistaQueryService.RefreshWhiteboardReportCommands += (s, e) => WhiteboardReportManager.Instance.RefreshCommands();
            return vistaQueryService;
        }

        /// <summary>Closes the VistA query service and stops the Numi and whiteboard report jobs.</summary>
        public static void Stop(VistaQueryService vistaQueryService)
        {
            vistaQueryService.Close();
            WhiteboardReportManager.Instance.Stop();
            NumiManager.Instance.Stop();
        }
    }
}
