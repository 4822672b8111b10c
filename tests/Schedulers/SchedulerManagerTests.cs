/*
 * Tests the process-wide SchedulerManager, whose commands are registered per calendar id and
 * removed by the type they were registered under. It also tests Scheduler.NextRun on its own. The
 * singleton's CalendarSource is swapped for one due calendar and restored at the end.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using TORSATRA.Schedulers;
using TORSATRA.Schedulers.Managers;
using TORSATRA.VistaIntegration.FacadeContracts;
using Xunit;

namespace TORSATRA.Tests.Schedulers
{
    // One scheduler serves the process: these tests set its calendars, and so do the service
    // program's, which run in this collection.
    [Collection("Services")]
    public class SchedulerManagerTests
    {
        /// <summary>
        /// Records which scheduler ran it and signals the event that the test waits on.
        /// </summary>
        class CountingCommand : BaseCommand
        {
            public readonly ManualResetEvent Ran = new ManualResetEvent(false);
            public string SchedulerName;

            protected override void DoRun(Scheduler scheduler)
            {
                SchedulerName = scheduler.Name;
                Ran.Set();
            }
        }

        /// <summary>
        /// Throws on every run, so the test can check that it does not keep the counting command
        /// from running.
        /// </summary>
        class FailingCommand : BaseCommand
        {
            protected override void DoRun(Scheduler scheduler)
            {
                throw new InvalidOperationException("broken");
            }
        }

        [Fact]
        public void DueCalendarRunsItsCommandsAndRemovedOnesDoNotRun()
        {
            var soon = new JobCalendar { Id = "c1", Name = "Every hour", StartTime = DateTime.Now.AddSeconds(1), IntervalMinutes = 60 };
            // Kept so the service program's own calendars can be put back at the end.
            var programCalendars = SchedulerManager.Instance.CalendarSource;
            SchedulerManager.Instance.CalendarSource = () => new[] { soon };
            var counting = new CountingCommand();
            var removed = new CountingCommand();

            SchedulerManager.Instance.SetCommands(new Dictionary<string, FailingCommand> { { "C1", new FailingCommand() } });
            // Registered under the calendar's exact id "c1", starting in one second.
            SchedulerManager.Instance.SetCommands(new Dictionary<string, CountingCommand> { { "c1", counting } });
            SchedulerManager.Instance.SetCommands(new Dictionary<string, BaseCommand> { { "c1", removed } });
            // Only the registration made as BaseCommand goes; counting was made as CountingCommand
            // and stays, though it derives from BaseCommand.
            SchedulerManager.Instance.RemoveCommands<BaseCommand>();

            Assert.True(counting.Ran.WaitOne(TimeSpan.FromSeconds(5)));
            Assert.Equal("Every hour", counting.SchedulerName);
            // An extra second shows that the removed command was never run.
            Assert.False(removed.Ran.WaitOne(TimeSpan.FromSeconds(1)));
            SchedulerManager.Instance.RemoveCommands<FailingCommand>();
            SchedulerManager.Instance.RemoveCommands<CountingCommand>();
            SchedulerManager.Instance.CalendarSource = programCalendars;
        }

        [Fact]
        public void CalendarRunsFromItsStartEveryInterval()
        {
            var start = new DateTime(2026, 1, 1, 8, 0, 0);
            var hourly = new Scheduler(new JobCalendar { StartTime = start, IntervalMinutes = 60 });
            var once = new Scheduler(new JobCalendar { StartTime = start });

            // One minute before start, the next run is the start itself.
            Assert.Equal(start, hourly.NextRun(start.AddMinutes(-1)));
            // At exactly 10:00 the next run is 11:00, so NextRun returns a time strictly after the
            // one given. At 10:59 it is still 11:00.
            Assert.Equal(start.AddHours(3), hourly.NextRun(start.AddHours(2)));
            Assert.Equal(start.AddHours(3), hourly.NextRun(start.AddHours(2).AddMinutes(59)));
            // Without an interval, nothing runs after the start, and the start itself is not after
            // the start.
            Assert.Null(once.NextRun(start));
        }
    }
}
