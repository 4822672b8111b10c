using System;
using TORSATRA.Utils;

namespace TORSATRA.Schedulers
{
    /// <summary>
    /// A command whose failure is logged instead of ending the scheduler's run.
    /// </summary>
    public abstract class BaseCommand : ICommand
    {
        private static readonly TorsatraLogger logger = new TorsatraLogger("Scheduler:");

        public void Run(Scheduler scheduler)
        {
            try
            {
                DoRun(scheduler);
            }
            catch (Exception e)
            {
                logger.LogError(string.Format("{0} failed in scheduler {1}: {2}", GetType().Name, scheduler.Name, e));
            }
        }

        protected abstract void DoRun(Scheduler scheduler);
    }
}
