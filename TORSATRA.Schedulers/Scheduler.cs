using System;
using TORSATRA.VistaIntegration.FacadeContracts;

namespace TORSATRA.Schedulers
{
    /// <summary>The run times of one job calendar.</summary>
    public class Scheduler
    {
        public Scheduler(JobCalendar calendar)
        {
            Calendar = calendar;
        }

        public JobCalendar Calendar { get; private set; }

        public string Name
        {
            get { return Calendar.Name; }
        }

        /// <summary>The first run time after the given time, or null when none is left.</summary>
        public DateTime? NextRun(DateTime after)
        {
            if (Calendar.StartTime > after)
                return Calendar.StartTime;
            if (Calendar.IntervalMinutes <= 0)
                return null;
            var interval = TimeSpan.FromMinutes(Calendar.IntervalMinutes);
            long passed = (after - Calendar.StartTime).Ticks / interval.Ticks + 1;
            return Calendar.StartTime.AddTicks(passed * interval.Ticks);
        }
    }
}
