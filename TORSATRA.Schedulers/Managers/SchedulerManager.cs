using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TORSATRA.Utils;
using TORSATRA.VistaIntegration.FacadeContracts;

namespace TORSATRA.Schedulers.Managers
{
    /// <summary>
    /// Runs the registered commands of each job calendar when the calendar is due. Commands are
    /// registered per type and keyed by calendar id; the calendars come from CalendarSource.
    /// </summary>
    public class SchedulerManager
    {
        private static readonly SchedulerManager instance = new SchedulerManager();
        private static readonly TorsatraLogger logger = new TorsatraLogger("Scheduler:");

        private readonly object syncLock = new object();
        private readonly Dictionary<Type, List<Entry>> commandsByType = new Dictionary<Type, List<Entry>>();
        private readonly Timer timer;

        private class Entry
        {
            public Scheduler Scheduler;
            public ICommand Command;
            public DateTime? NextRun;
        }

        private SchedulerManager()
        {
            CalendarSource = () => Enumerable.Empty<JobCalendar>();
            timer = new Timer(s => RunDueCommands(DateTime.Now), null, TimeSpan.FromSeconds(1), TimeSpan.FromSeconds(1));
        }

        public static SchedulerManager Instance
        {
            get { return instance; }
        }

        /// <summary>Reads the defined job calendars; it is asked again on each SetCommands.</summary>
        public Func<IEnumerable<JobCalendar>> CalendarSource { get; set; }

        /// <summary>
        /// Replaces all commands of type T with the given ones, keyed by job calendar id. A
        /// command whose calendar is not defined is logged and not scheduled.
        /// </summary>
        public void SetCommands<T>(IDictionary<string, T> commandsByCalendarId) where T : ICommand
        {
            var calendars = CalendarSource().ToList();
            var entries = new List<Entry>();
            var now = DateTime.Now;
            foreach (var pair in commandsByCalendarId)
            {
                var calendar = calendars.FirstOrDefault(c => string.Equals(c.Id, pair.Key, StringComparison.InvariantCultureIgnoreCase));
                if (calendar == null)
                {
                    logger.LogFormat(TorsatraLogger.Level.WARN, "No job calendar {0}: {1} not scheduled", pair.Key, typeof(T).Name);
                    continue;
                }
                var scheduler = new Scheduler(calendar);
                entries.Add(new Entry { Scheduler = scheduler, Command = pair.Value, NextRun = scheduler.NextRun(now) });
            }
            lock (syncLock)
                commandsByType[typeof(T)] = entries;
        }

        public void RemoveCommands<T>()
        {
            lock (syncLock)
                commandsByType.Remove(typeof(T));
        }

        private void RunDueCommands(DateTime now)
        {
            List<Entry> due;
            lock (syncLock)
            {
                due = commandsByType.Values.SelectMany(e => e).Where(e => e.NextRun.HasValue && e.NextRun.Value <= now).ToList();
                foreach (var entry in due)
                    entry.NextRun = entry.Scheduler.NextRun(now);
            }
            foreach (var entry in due)
            {
                var run = entry;
                Task.Factory.StartNew(() => RunCommand(run));
            }
        }

        private static void RunCommand(Entry entry)
        {
            try
            {
                entry.Command.Run(entry.Scheduler);
            }
            catch (Exception e)
            {
                logger.LogError(string.Format("{0} failed in scheduler {1}: {2}", entry.Command.GetType().Name, entry.Scheduler.Name, e));
            }
        }
    }
}
