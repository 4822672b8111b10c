/*
 * Each test saves a due calendar and a job entry through the facade, then polls until the service
 * program started by the "Services" collection's fixture has run the job. The program's effect is
 * then checked: a bed's level of care, or a report file. Each entry is deleted in a finally block
 * so later runs do not run it again.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using TORSATRA.Facade;
using TORSATRA.Facade.Data;
using TORSATRA.Tests.Facade;
using TORSATRA.VistaIntegration.FacadeContracts;
using Xunit;

namespace TORSATRA.Tests.Jobs
{
    /// <summary>
    /// The Numi and whiteboard report jobs as the service program runs them: an entry saved through
    /// the facade raises its refresh flag, and the program reloads the jobs.
    /// </summary>
    [Collection("Services")]
    public class ScheduledJobsTests
    {
        /// <summary>
        /// The domain passed to every configuration call.
        /// </summary>
        const string Domain = "TORSATRA";

        /// <summary>A calendar that is due within seconds, saved in the configuration.</summary>
        static JobCalendar CalendarDueNow(string name)
        {
            // Five seconds ahead with a 60-minute interval, so the job runs once inside the test's
            // wait.
            var calendar = new JobCalendar { Name = name, StartTime = DateTime.Now.AddSeconds(5), IntervalMinutes = 60 };
            FacadeManager.ConfigurationInterface.SaveCalendar(calendar, Domain);
            return calendar;
        }

        static bool WaitFor(Func<bool> condition)
        {
            // Polls at most 80 times, 250 ms apart, which is about 20 seconds. Then it checks once
            // more, so a condition that turns true on the last sleep still passes.
            for (int i = 0; i < 80 && !condition(); i++)
                Thread.Sleep(250);
            return condition();
        }

        [Fact]
        public void NumiJobSavesTheLevelsOfCareOfItsSites()
        {
            using (BedBoardTests.Web())
            {
                var calendar = CalendarDueNow("Numi now");
                var site = FacadeManager.EntityInterface.GetVistaSite(BedBoardTests.SpringfieldSite);
                FacadeManager.ConfigurationInterface.SaveNumiEntry(new NumiEntry { Calendar = calendar, Sites = new List<VistaSite> { site } }, Domain);
                try
                {
                    // The Numi job must set Smith's bed to level of care "2". The occupancy query
                    // is run again on each poll.
                    Assert.True(WaitFor(() => FacadeManager.BedInterface.GetBedOccupancy(BedBoardTests.MainWards, BedBoardTests.Main, BedBoardTests.SpringfieldFacility, null, true, null)
                        .Single(b => b.BedId.Equals(BedBoardTests.SmithBed)).LevelOfCareCode == "2"));
                }
                finally
                {
                    FacadeManager.ConfigurationInterface.DeleteNumiEntry(calendar.Id, Domain);
                }
            }
        }

        [Fact]
        public void WhiteboardJobWritesTheDivisionsReport()
        {
            using (BedBoardTests.Web())
            {
                var folder = FacadeManager.EntityInterface.GetDivisionById(BedBoardTests.Main).WhiteboardReportPath;
                // The folder is emptied first so that exactly one .doc file means this run's
                // report.
                if (Directory.Exists(folder))
                    Directory.Delete(folder, true);
                Directory.CreateDirectory(folder);
                var calendar = CalendarDueNow("Whiteboard now");
                FacadeManager.ConfigurationInterface.SaveWhiteboardReportEntry(new WhiteboardReportConfigEntry { Calendar = calendar, Facilities = new List<Facility> { BedBoardTests.SpringfieldFacility } }, Domain);
                try
                {
                    Assert.True(WaitFor(() => Directory.GetFiles(folder, "*.doc").Length == 1));
                }
                finally
                {
                    FacadeManager.ConfigurationInterface.DeleteWhiteboardReportEntry(calendar.Id, Domain);
                }
            }
        }
    }
}
