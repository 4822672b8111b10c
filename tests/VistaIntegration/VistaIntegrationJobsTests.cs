/*
 * Integration tests that start the service's data imports for the SPRINGFIELD site through the
 * facade and then check job logs and imported data. Each test first records the highest job log
 * id. It then starts an import, either on demand or by moving a calendar's start a few seconds
 * ahead. Finally it polls the logs for entries above that id until every awaited data type has a
 * finished entry, and asserts on those entries and on the data the import wrote.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using MinoTia.HL7.ITS;
using TORSATRA.Facade;
using TORSATRA.Facade.Data;
using TORSATRA.Schedulers.Managers;
using TORSATRA.ServicesWrapper.BMService;
using TORSATRA.ServicesWrapper.EIS;
using TORSATRA.ServicesWrapper.EVS;
using TORSATRA.ServicesWrapper.Security;
using TORSATRA.Utils;
using TORSATRA.VistaIntegration.FacadeContracts;
using TORSATRA.VistaIntegration.FacadeContracts.Admin;
using TORSATRAService;
using Xunit;
using VistaDataType = TORSATRA.Utils.VistaDataType;

namespace TORSATRA.Tests.VistaIntegration
{
    /// <summary>
    /// The VistA imports as the service program runs them, called through the facade, against the
    /// stand-in site SPRINGFIELD.
    /// </summary>
    [Collection("Services")]
    public class VistaIntegrationJobsTests
    {
        private static string Domain
        {
            get { return SecurityFactory.InstanceWindows.GetCurrentDomain(); }
        }

        private static VistASite Springfield()
        {
            // Single throws unless exactly one site is named SPRINGFIELD, so a wrong configuration
            // fails every test here at the lookup.
            return FacadeManager.ConfigurationInterface.GetVistaSites(Domain).Single(s => s.Name == "SPRINGFIELD");
        }

        private static List<JobLogInfo> Logs(VistaDataType[] types)
        {
            // Logs are filtered by this site and the given types, from DateTime.MinValue onwards,
            // with the other filters left open. Each type is cast by its numeric value to the
            // contract enum of the same name.
            return FacadeManager.VistAIntegrationInterface.FilterLogData(new[] { Springfield().Id }, null,
                types.Select(t => (TORSATRA.VistaIntegration.FacadeContracts.Admin.VistaDataType)t).ToList(), DateTime.MinValue, null, null, null, false).ToList();
        }

        private static int LastLogId()
        {
            // DefaultIfEmpty gives 0 when no logs exist, so a later wait then accepts any log with
            // an id above 0.
            return Logs(new VistaDataType[0]).Select(l => l.Id).DefaultIfEmpty().Max();
        }

        /// <summary>The ended job logs of these types written after the log id given, once each type has one.</summary>
        private static Dictionary<VistaDataType, JobLogInfo> EndedLogs(int afterId, params VistaDataType[] types)
        {
            var waited = Stopwatch.StartNew();
            while (true)
            {
                // Running entries are dropped so that every status read is final, and only ids
                // above the snapshot count as written by this run.
                var logs = Logs(types).Where(l => l.Id > afterId && l.Status != JobStatus.Running).ToList();
                // The wait also ends after 90 seconds. A type that never finished is then missing
                // from the dictionary, and the caller's indexer throws KeyNotFoundException.
                if (types.All(t => logs.Any(l => (VistaDataType)l.RetrievedDataType == t)) || waited.Elapsed > TimeSpan.FromSeconds(90))
                    return logs.GroupBy(l => (VistaDataType)l.RetrievedDataType).ToDictionary(g => g.Key, g => g.First());
                // Polling every 500 ms means at most about 180 queries before the timeout.
                Thread.Sleep(500);
            }
        }

        /// <summary>The administrator moves a calendar to now; the facade has the service reload its schedules.</summary>
        private static void MoveCalendarToNow(string name)
        {
            // The source is set before the save, so the reload the save triggers reads the
            // program's configured calendars.
            SchedulerManager.Instance.CalendarSource = Program.ConfiguredCalendars;
            JobCalendar calendar = FacadeManager.ConfigurationInterface.GetDefinedCalendars(Domain).Single(c => c.Name == name);
            // Five seconds of lead give the service time to reload before the start passes: a
            // calendar saved at time t fires at t + 5 s.
            calendar.StartTime = DateTime.Now.AddSeconds(5);
            FacadeManager.ConfigurationInterface.SaveCalendar(calendar, Domain);
        }

        [Fact]
        public void ScheduledImportWritesEachConfiguredTypeAtTheCalendarsTimeAndMovesItsLastRun()
        {
            var site = Springfield();
            // LastRunning is nullable, and a lifted > with null is false, so the final assertion
            // needs the patient type to have run at least once before this test.
            DateTime? lastRun = TORSATRAFactory.BedManagerOperationsClient.GetData(site.Id).Single(o => o.DataType == VistaDataType.Patient).LastRunning;
            int lastLog = LastLogId();

            MoveCalendarToNow("Hourly");
            // The Hourly calendar is expected to run both the specialty and patient imports for
            // this site.
            var logs = EndedLogs(lastLog, VistaDataType.Specialty, VistaDataType.Patient);
            Assert.Equal(JobStatus.Success, logs[VistaDataType.Specialty].Status);
            Assert.Equal(JobStatus.Success, logs[VistaDataType.Patient].Status);
            Assert.Equal(JobLaunchType.Scheduler, logs[VistaDataType.Patient].LaunchType);
            // Only up to ten codes are fetched, so MEDICINE must be among them, and exactly once,
            // for Single to succeed.
            Assert.Equal("SPRINGFIELD_1", EVSFactory.InstanceWindows.GetCodes(new CodeFilterParameters { VocabularyDomain = "WARD_SERVICE", MaxSelectedCodes = 10 })
                .Single(c => c.displayName == "MEDICINE").code);
            Assert.Equal("PATIENT", EISFactory.InstanceWindows.GetPatientByIen("4", "SPRINGFIELD").LastName);
            // Read back after the run, so the patient type's last run must have moved past the
            // value taken before the calendar was changed.
            Assert.True(TORSATRAFactory.BedManagerOperationsClient.GetData(site.Id).Single(o => o.DataType == VistaDataType.Patient).LastRunning > lastRun);
        }

        [Fact]
        public void OnDemandImportOfAPeriodTurnsMovementsIntoActsAndShowsInTheJobLogs()
        {
            var site = Springfield();
            var facade = FacadeManager.VistAIntegrationInterface;
            DateTime start = new DateTime(2024, 1, 1), end = new DateTime(2024, 2, 1);

            int lastLog = LastLogId();
            // Patients for the whole period are imported first and must succeed before the
            // workflow import starts.
            facade.RunOnDemand(site, VistaDataType.Patient, start, end, DataRetrievalMethod.MDWS);
            Assert.Equal(JobStatus.Success, EndedLogs(lastLog, VistaDataType.Patient)[VistaDataType.Patient].Status);

            // The movements after the bed manager's seed acts, which the site's VistA does not hold.
            start = new DateTime(2024, 1, 12);
            lastLog = LastLogId();
            // The workflow import uses the later start, so only movements from that day on are
            // reconciled into acts.
            facade.RunOnDemand(site, VistaDataType.WorkFlowTypes, start, end, DataRetrievalMethod.MDWS);
            JobLogInfo log = EndedLogs(lastLog, VistaDataType.WorkFlowTypes)[VistaDataType.WorkFlowTypes];
            Assert.Equal(JobStatus.Success, log.Status);
            Assert.Equal(JobLaunchType.Manual, log.LaunchType);
            // The log keeps the period's start exactly as it was passed to RunOnDemand.
            Assert.Equal(start, log.QueryStartDate);

            // ToDictionary throws on a repeated IEN, so each movement must map to exactly one act.
            var acts = TORSATRAFactory.BedManagerQueryClient.GetMovementIens(start, end, new II(Domain, site.Id)).ToDictionary(m => m.Ien, m => m.TransactionTypeId);
            // Five movements are expected: IENs 1, 2 and 4 have transaction type 1, IEN 3 has type
            // 2, and IEN 5 has type 3.
            Assert.Equal(new Dictionary<string, string> { { "1", "1" }, { "2", "1" }, { "3", "2" }, { "4", "1" }, { "5", "3" } }, acts);
            // The facade reads the imported acts: patient THREE's admission holds its bed.
            Assert.Contains(FacadeManager.BedInterface.GetOccupiedBeds(new II(Domain, site.Id)), o => o.ActIEN == "4" && o.IsAdmission);
        }

        /// <summary>The IENs of site 500's wards and the beds each can assign.</summary>
        private static readonly Dictionary<string, string[]> WardBeds = new Dictionary<string, string[]>
        {
            { "1", new[] { "301-A", "301-B", "302-A" } }, { "2", new[] { "302-A" } }, { "3", new[] { "ICU-1", "ICU-2" } }
        };

        /// <summary>
        /// Runs once per retrieval method, so both paths must give the same ward and bed links.
        /// </summary>
        [Theory]
        [InlineData(DataRetrievalMethod.MDWS)]
        [InlineData(DataRetrievalMethod.ODBC)]
        public void WardAndBedImportPutsEachBedInTheWardsWhichCanAssignIt(DataRetrievalMethod method)
        {
            var site = Springfield();
            var siteId = new II(Domain, site.Id);
            var eis = EISFactory.InstanceWindows;
            // Kept as a lambda so both imports take their own log snapshot and check their own
            // results.
            Action import = () =>
            {
                int lastLog = LastLogId();
                // The two flags are combined so one call imports both types, and EndedLogs then
                // waits for a finished log of each.
                FacadeManager.VistAIntegrationInterface.RunOnDemand(site, VistaDataType.WardLocation | VistaDataType.RoomBed, null, null, method);
                Assert.All(EndedLogs(lastLog, VistaDataType.WardLocation, VistaDataType.RoomBed).Values, l => Assert.Equal(JobStatus.Success, l.Status));
            };

            import();
            // Held beds in no ward, as a bed imported before its wards were; ICU-2 held for a patient, which the
            // site (whose bed hold the tests' configuration does not read) does not tell.
            foreach (var bed in eis.GetBedsByVistaTrait(siteId).Where(b => WardBeds.Values.Any(names => names.Contains(b.Name))))
                eis.UpdateBed(new Bed { Id = bed.Id, Name = bed.Name, Ien = bed.Ien, VistaSite = bed.VistaSite, IsBedHold = bed.Name == "ICU-2",
                    WardList = bed.Name == "ICU-2" ? bed.WardList : new List<Ward>() });
            import();

            // Beds are read after the second import, so the assertions show that it restored the
            // links and holds cleared in between.
            var beds = eis.GetBedsByVistaTrait(siteId);
            foreach (var ward in WardBeds)
            {
                // The ward is found by its IEN within the site, and only its id's extension is
                // compared against each bed's wards.
                II wardId = eis.GetWard(ward.Key, siteId).Id;
                // Names are sorted because the expected lists are in ascending order. 302-A
                // appears under wards 1 and 2, so one bed can sit in several wards.
                Assert.Equal(ward.Value, beds.Where(b => b.WardList.Any(w => w.Id.extension == wardId.extension)).Select(b => b.Name).OrderBy(n => n));
            }
            // ICU-2 was marked held between the imports, and the second import cleared it.
            Assert.False(beds.Single(b => b.Name == "ICU-2").IsBedHold);
        }

        [Fact]
        public void TestConnectionGivesNothingForAGoodSiteAndTheErrorForAWrongEndpointPasswordOrServer()
        {
            var site = Springfield();
            // An empty string is the success result; any failure comes back as message text.
            Assert.Equal("", FacadeManager.VistAIntegrationInterface.TestConnection(site, DataRetrievalMethod.MDWS));

            // A config key with no endpoint behind it must yield a connection error, not an
            // exception.
            site.MdwsEndpointConfigKey = "MdwsEndpointNowhere";
            Assert.Contains("connection error", FacadeManager.VistAIntegrationInterface.TestConnection(site, DataRetrievalMethod.MDWS));

            // Over ODBC: the Caché connection of the site's ODBC settings.
            site = Springfield();
            Assert.Equal("", FacadeManager.VistAIntegrationInterface.TestConnection(site, DataRetrievalMethod.ODBC));
            // Only the password differs from the good site's settings.
            site.OdbcPassword = "WRONG";
            Assert.Contains("connection error", FacadeManager.VistAIntegrationInterface.TestConnection(site, DataRetrievalMethod.ODBC));
            site = Springfield();
            // Replace leaves the string unchanged if the host is not found, and then this case
            // would test a good connection.
            site.OdbcConnectionString = site.OdbcConnectionString.Replace("127.0.0.1", "otherhost");
            Assert.Contains("connection error", FacadeManager.VistAIntegrationInterface.TestConnection(site, DataRetrievalMethod.ODBC));
        }

        [Fact]
        public void AFailedTypeIsLoggedFailedAndTheOthersRunOn()
        {
            // The movements' reconciliation needs a period: without one the workflow types fail.
            int lastLog = LastLogId();
            // Both types are passed with no period. The workflow types need one and fail, while
            // the specialty import must still complete.
            FacadeManager.VistAIntegrationInterface.RunOnDemand(Springfield(), VistaDataType.FacilityTreatingSpecialty | VistaDataType.WorkFlowTypes, null, null, DataRetrievalMethod.MDWS);

            var logs = EndedLogs(lastLog, VistaDataType.FacilityTreatingSpecialty, VistaDataType.WorkFlowTypes);
            Assert.Equal(JobStatus.Failed, logs[VistaDataType.WorkFlowTypes].Status);
            Assert.Equal(JobStatus.Success, logs[VistaDataType.FacilityTreatingSpecialty].Status);
        }

        // Over the Caché connection (ODBC, and RPC that reads the same settings) of the stand-in database vista-site.db.

        [Fact]
        public void OdbcOnDemandImportOfAPeriodEndsSuccess()
        {
            int lastLog = LastLogId();
            // This is the same one-month patient import as the facade test, but over ODBC.
            FacadeManager.VistAIntegrationInterface.RunOnDemand(Springfield(), VistaDataType.Patient, new DateTime(2024, 1, 1), new DateTime(2024, 2, 1), DataRetrievalMethod.ODBC);
            JobLogInfo log = EndedLogs(lastLog, VistaDataType.Patient)[VistaDataType.Patient];
            Assert.Equal(JobStatus.Success, log.Status);
            // The log records which retrieval method the run actually used.
            Assert.Equal(DataRetrievalMethod.ODBC, log.RetrievalMethod);
        }

        [Fact]
        public void ScheduledRpcImportEndsSuccess()
        {
            // SPRINGFIELD retrieves its facility treating specialties by RPC on the Daily calendar; the RPC
            // session is the Caché one, whose logs tell ODBC.
            int lastLog = LastLogId();
            // The Daily calendar drives the RPC import of facility treating specialties.
            MoveCalendarToNow("Daily");
            JobLogInfo log = EndedLogs(lastLog, VistaDataType.FacilityTreatingSpecialty)[VistaDataType.FacilityTreatingSpecialty];
            Assert.Equal(JobStatus.Success, log.Status);
            // Scheduler as the launch type shows the calendar started the run, not a manual
            // request.
            Assert.Equal(JobLaunchType.Scheduler, log.LaunchType);
        }
    }
}
