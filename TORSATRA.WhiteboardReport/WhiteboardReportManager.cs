/*
 * Singleton that reads the whiteboard report entries configured for the current Windows domain and
 * gives the scheduler manager one command per entry, keyed by calendar id. Start must not be
 * called twice without a Stop in between, or it throws. Stop does nothing if the manager was never
 * started; otherwise it removes every whiteboard report command.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORSATRA.Facade;
using TORSATRA.Facade.Data;
using TORSATRA.Schedulers.Managers;
using TORSATRA.ServicesWrapper.Security;

namespace TORSATRA.WhiteboardReport
{
    public class WhiteboardReportManager
    {
        public static WhiteboardReportManager Instance
        {
            get { return instance; }
        }

        private static WhiteboardReportManager instance = new WhiteboardReportManager();

        private bool isStarted;

        public void Start()
        {
            if (isStarted)
            {
                throw new InvalidOperationException();
            }

            // The flag is set before the refresh, so if the refresh throws, the manager still
            // counts as started and a second Start throws.
            isStarted = true;

            RefreshCommands();
        }

        public void Stop()
        {
            if (!isStarted)
            {
                return;
            }

            isStarted = false;
            SchedulerManager.Instance.RemoveCommands<WhiteboardReportCommand>();
        }

        public void RefreshCommands()
        {
            string myDomain = SecurityFactory.InstanceWindows.GetCurrentDomain();
            List<WhiteboardReportConfigEntry> entries = FacadeManager.ConfigurationInterface.GetWhiteboardReportEntries(myDomain);
            // ToDictionary throws if two entries share a calendar id.
            Dictionary<string, WhiteboardReportCommand> dict = entries.ToDictionary(a => a.Calendar.Id, a => new WhiteboardReportCommand(a.Facilities));
            SchedulerManager.Instance.SetCommands<WhiteboardReportCommand>(dict);
        }
    }
}
