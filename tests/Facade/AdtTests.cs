/*
 * Exercises the ADT side of the facade for one facility: waiting lists and their items, waiting
 * reports and counts, community hospital transfers, patient locations, last acts, evacuation lists
 * and the home page data. Fixtures such as Springfield, FreeBed and MainWards come from
 * BedBoardTests through the static using. Each test runs inside the disposable scope returned by
 * Web() or SignInTests.SignIn. WaitingListAndItsItems changes an item and then puts it back.
 * HomePageData saves a cleaning request that it does not remove.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MinoTia.HL7.ITS;
using TORSATRA.Facade;
using TORSATRA.Facade.Data;
using TORSATRA.Facade.Fault;
using TORSATRA.Utils;
using Xunit;
using static TORSATRA.Tests.Facade.BedBoardTests;
using AdminVistaDataType = TORSATRA.VistaIntegration.FacadeContracts.Admin.VistaDataType;

namespace TORSATRA.Tests.Facade
{
    /// <summary>
    /// Admissions, discharges and transfers at Springfield (stand-in data): Brown waits for
    /// 3N-101-B and for a transfer from Springfield Clinic, Smith (in house) waits too; Jones came
    /// from the clinic and was discharged.
    /// </summary>
    [Collection("Services")]
    public class AdtTests
    {
        /// <summary>
        /// The facility id as a Guid, parsed from the extension of the facility fixture.
        /// GetWaitingList takes both this Guid and the fixture itself.
        /// </summary>
        static readonly Guid SpringfieldUid = Guid.Parse(Springfield.extension);

        [Fact]
        public void WaitingListAndItsItems()
        {
            using (SignInTests.SignIn(@"TORSATRA\jdoe", "Spring-2024"))
            {
                var user = FacadeManager.UserInterface.GetProfile();
                // With the fourth flag false both waiting patients are listed. The same call with
                // that flag true, a few lines below, lists only the second one, so that flag
                // narrows the list.
                var list = FacadeManager.ADTInterface.GetWaitingList(SpringfieldUid, new DateTime(2024, 1, 1), true, false, Springfield);
                Assert.Equal(new[] { "Brown, Ann", "Smith, John" }, list.Select(a => a.PatientName));
                var brown = list[0];
                // Gender, the SSN field, the isolation flag and the creation time are compared as
                // one object array, so a failure prints all four values together.
                Assert.Equal(new object[] { "F", "B2222", true, new DateTime(2024, 1, 11, 3, 0, 0) }, new object[] { brown.Gender, brown.PatientLastFourDigitsOfSSN, brown.IsIsolation, brown.CreationDate });
                // The assigned room-bed holds the bed's display name, not its id, so the expected
                // value is looked up through the bed interface.
                Assert.Equal(FacadeManager.BedInterface.GetBed(FreeBed, SpringfieldSite).Name, brown.RoomBedAssigned);
                Assert.Equal(new[] { "Smith, John" }, FacadeManager.ADTInterface.GetWaitingList(SpringfieldUid, new DateTime(2024, 1, 1), true, true, Springfield).Select(a => a.PatientName));

                // Brown's item leaves the list, then comes back.
                var item = FacadeManager.ADTInterface.GetWaitingListItem(brown.Id, user);
                Assert.Equal(new object[] { "Brown", "Springfield Medical Center", FreeBed }, new object[] { item.Patient.LastName, item.Facility.Name, item.RequestedBed.Id });
                // Saving a removal time takes the item off the current waiting list. Setting it
                // back to null and saving again restores the item, which leaves the shared data as
                // it was found.
                item.RemovedDate = new DateTime(2024, 1, 12, 10, 0, 0);
                FacadeManager.ADTInterface.ModifyWaitingListItem(item, user.Facility);
                Assert.Equal(new[] { "Smith, John" }, FacadeManager.ADTInterface.GetWaitingList(SpringfieldUid, new DateTime(2024, 1, 1), true, false, Springfield).Select(a => a.PatientName));
                Assert.Equal(new DateTime(2024, 1, 12, 10, 0, 0), FacadeManager.ADTInterface.GetWaitingListItem(brown.Id, user).RemovedDate);
                item.RemovedDate = null;
                FacadeManager.ADTInterface.ModifyWaitingListItem(item, user.Facility);
                // The same item must also be found when no item id is given, through the second
                // argument alone.
                Assert.Equal(brown.Id, FacadeManager.ADTInterface.GetWaitingListItem(null, Id("1a000000", 3).extension).Id);
                // An unknown id raises a BedManagerFault; the method does not return null.
                Assert.Throws<BedManagerFault>(() => FacadeManager.ADTInterface.GetWaitingListItem(Id("a9000000", 99), user));
            }
        }

        [Fact]
        public void WaitingListReportAndCounts()
        {
            using (Web())
            {
                // The report filters by list kind, patient name and gender. It writes the name
                // without the space after the comma and with four digits appended.
                var report = FacadeManager.ADTInterface.GetWaitingListReport(Springfield, "Current", "Brown, Ann", "Female").Single();
                Assert.Equal("Brown,Ann2222", report.PatientName);
                // The same patient with the wrong gender gives an empty report, so the gender
                // filter is applied.
                Assert.Empty(FacadeManager.ADTInterface.GetWaitingListReport(Springfield, "Current", "Brown", "Male"));
                // The Removed kind with null name and gender filters returns only the discharged
                // patient's item.
                Assert.Equal(new[] { "Jones,Mary4321" }, FacadeManager.ADTInterface.GetWaitingListReport(Springfield, "Removed", null, null).Select(r => r.PatientName));

                // Two waiting items and no scheduled admissions are expected for the facility and
                // site.
                var count = FacadeManager.ADTInterface.GetPatientWaitingCount(Springfield, SpringfieldSite, null, -300);
                Assert.Equal(new[] { 2, 0 }, new[] { count.WaitingListCount, count.ScheduledAdmissionsCount });
            }
        }

        [Fact]
        public void CommunityHospitalTransfers()
        {
            using (Web())
            {
                // The VISN is read first because the community hospital query takes both the
                // facility and the VISN.
                var visn = FacadeManager.EntityInterface.GetVisn(Id("b0000000", 1));
                var waiting = FacadeManager.ADTInterface.GetPatientsInCommunityHospitals(SpringfieldFacility, visn).Single();
                // Created 12:00 UTC, in the clinic's time (Chicago).
                Assert.Equal(new object[] { "Brown, Ann", "555-11-2222", "Springfield Clinic", new DateTime(2024, 1, 10, 6, 0, 0) },
                    new object[] { waiting.PatientName, waiting.SSN, waiting.FacilityFrom.Name, waiting.CreationDate });

                // One treating specialty filter is shared by the standard view and the date view.
                var medicine = new CD { code = "MED", codeSystem = "TREATING_SPECIALTY" };
                // The standard view returns only the last four digits of the SSN and the
                // facility's time zone code.
                var standard = FacadeManager.ADTInterface.GetPatientsInCommunityHospitalsStandardView(true, "1", "1", medicine, true, DateTime.UtcNow).Single();
                Assert.Equal(new[] { "Brown, Ann", "2222", "CST" }, new[] { standard.PatientName, standard.SSN, standard.FacilityTimeZoneCode });
                // The date view, with false flags and a start date, returns the disposed transfer,
                // with zone codes for both the sending and the receiving facility.
                var disposed = FacadeManager.ADTInterface.GetPatientsInCommunityHospitalsDateView(false, "1", "1", medicine, false, new DateTime(2024, 1, 1)).Single();
                Assert.Equal(new object[] { "Jones, Mary", "Springfield Clinic", "CST", "Springfield Medical Center", "EST", new DateTime(2024, 1, 2, 9, 0, 0) },
                    new object[] { disposed.PatientName, disposed.FacilityFrom.Name, disposed.FacilityFromTimeZoneCode, disposed.FacilityTo.Name, disposed.FacilityToTimeZoneCode, disposed.DispositionDate });

                // The transfer is read by id with a null second argument. An unknown id raises
                // BedManagerFault instead of returning null.
                var transfer = FacadeManager.ADTInterface.GetTransferById(Id("a7000000", 1), null);
                Assert.Equal(new[] { "Springfield Clinic", "Springfield Medical Center", "Brown" }, new[] { transfer.FacilityFrom.Name, transfer.FacilityTo.Name, transfer.Patient.LastName });
                Assert.Throws<BedManagerFault>(() => FacadeManager.ADTInterface.GetTransferById(Id("a7000000", 99), null));
            }
        }

        [Fact]
        public void PatientLocationLastActAndEvacuation()
        {
            using (Web())
            {
                // A patient with a current admission gets its bed and ward; a patient without one
                // gets null.
                var location = FacadeManager.ADTInterface.GetPatientLocation(Id("1a000000", 1), SpringfieldSite);
                Assert.Equal(new[] { "3N-101-A", "3 NORTH" }, new[] { location.CurrentAdmissionBed.Name, location.CurrentAdmissionWard.Name });
                Assert.Null(FacadeManager.ADTInterface.GetPatientLocation(Id("1a000000", 2), SpringfieldSite));

                // A plain SSN and a dashed SSN both find records at site 500. For a movement, the
                // Ien of the last one is returned.
                Assert.Equal("5004", FacadeManager.ADTInterface.GetLastAct("123456789", ActType.Movement, "500").Ien);
                Assert.Equal(new DateTime(2024, 1, 8, 19, 0, 0), FacadeManager.ADTInterface.GetLastAct("987-65-4321", ActType.Discharge, "500").EventDate);
                // A patient who has no discharge gives null, not a fault.
                Assert.Null(FacadeManager.ADTInterface.GetLastAct("123456789", ActType.Discharge, "500"));

                // Ward ids are passed joined by commas, and exactly one patient is expected on the
                // evacuation list.
                var evacuation = FacadeManager.ADTInterface.GetEvacuationPatients(Springfield, string.Join(",", MainWards.Select(w => w.Id.extension))).Single();
                Assert.Equal(new object[] { "Smith", SmithBed }, new object[] { evacuation.Patient.LastName, evacuation.Bed.Id });
            }
        }

        [Fact]
        public void HomePageData()
        {
            using (Web())
            {
                // A cleaning of 3N-101-B requested and completed now: two of today's events.
                var now = TimeZoneInfo.ConvertTime(DateTime.UtcNow, TimeZoneInfo.FindSystemTimeZoneById("America/New_York"));
                // The request is saved first and then read back by bed, so the second save updates
                // the stored request, with its id, rather than adding a new one.
                FacadeManager.BedInterface.UpdateBedCleaning(new BedClean { Bed = new Bed { Id = FreeBed }, VistaSite = new VistaSite { Id = SpringfieldSite }, Ward = MainWards[0], RequestedDate = now }, Springfield);
                var request = FacadeManager.BedInterface.GetBedCleanByBedId(FreeBed, Springfield);
                request.CompletedDate = now;
                FacadeManager.BedInterface.UpdateBedCleaning(request, Springfield);

                // ToList makes a list that can be edited in place and then passed again to the
                // second home page call.
                var modules = FacadeManager.ConfigurationInterface.GetModules("TORSATRA", Springfield).ToList();
                var wardIds = string.Join(",", MainWards.Select(w => w.Id.extension));
                List<BedOccupancyCount> occupancy;
                int newEvents;
                List<AdmissionInfo> waiting;
                DateTime? lastRun;
                // The offset is New York time minus UTC. A little elapsed time makes TotalMinutes
                // slightly below -300 in winter, and the int cast truncates toward zero, giving
                // -300. All four results come back through the out parameters.
                FacadeManager.ADTInterface.GetHomePageTORSATRAData(SpringfieldSite, Springfield, wardIds, modules, (int)now.Subtract(DateTime.UtcNow).TotalMinutes, new DateTime(2024, 1, 1), true, false,
                    new List<DataRetrievalMethod>(), new List<AdminVistaDataType>(), new List<JobStatus>(), out occupancy, out newEvents, out waiting, out lastRun);
                // One occupancy row is expected for the given wards, at 50 percent.
                Assert.Equal(50, occupancy.Single().OccupancyPercent);
                Assert.Equal(2, newEvents);
                Assert.NotNull(lastRun);
                Assert.Equal(new[] { "Brown, Ann", "Smith, John" }, waiting.Select(a => a.PatientName));

                // Without bed cleaning, its events are not new events.
                modules.Single(m => m.Code == "BED_CLN").CurrentlyInUse = new CD { code = "No" };
                // The edited module list is the only difference from the first call, so the drop
                // from 2 new events to 0 comes from that change alone.
                FacadeManager.ADTInterface.GetHomePageTORSATRAData(SpringfieldSite, Springfield, wardIds, modules, (int)now.Subtract(DateTime.UtcNow).TotalMinutes, new DateTime(2024, 1, 1), true, false,
                    new List<DataRetrievalMethod>(), new List<AdminVistaDataType>(), new List<JobStatus>(), out occupancy, out newEvents, out waiting, out lastRun);
                Assert.Equal(0, newEvents);
            }
        }
    }
}
