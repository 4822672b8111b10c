/*
 * Keeps the Numi import commands registered with the scheduler through one shared instance. Start
 * registers one NumiCommand for each configured entry of the current domain, keyed by calendar id,
 * and Stop removes them. RefreshCommands can be called again to replace the set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORSATRA.Facade;
using TORSATRA.Facade.Data;
using TORSATRA.Schedulers.Managers;
using System.Collections;
using TORSATRA.ServicesWrapper.Security;
using TORSATRA.ServicesWrapper.EIS;

namespace TORSATRA.Numi
{
    public class NumiManager
    {
        private bool isStarted;
        private static NumiManager instance = new NumiManager();

        public static NumiManager Instance
        {
            get
            {
                return instance;
            }
        }

        public void Start()
        {
            // Starting twice throws, while calling Stop on a stopped manager does nothing.
            if (isStarted)
                throw new InvalidOperationException();
            isStarted = true;
            RefreshCommands();
        }

        public void Stop()
        {
            if (!isStarted)
                return;
            isStarted = false;
            SchedulerManager.Instance.RemoveCommands<NumiCommand>();
        }

        public void RefreshCommands()
        {
            string domain = SecurityFactory.InstanceWindows.GetCurrentDomain();
            IList<NumiEntry> entries = FacadeManager.ConfigurationInterface.GetNumiEntries(domain);
            IDictionary<string, NumiCommand> commands =
                entries.ToDictionary(s => s.Calendar.Id, s => new NumiCommand(s.Sites));
            SchedulerManager.Instance.SetCommands(commands);
        }
    }
}
