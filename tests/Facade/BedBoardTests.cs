/*
 * Exercises the bed facade against a seeded division of three beds. Each test opens a request
 * scope with Web() and calls FacadeManager.BedInterface and EntityInterface inside it. The static
 * helpers read the division's wards and facility, and Id addresses seed rows by prefix and number.
 * Some tests write to that shared data: staff assignments, unavailability history and report
 * files. The xUnit collection attribute keeps this class from running in parallel with the other
 * classes in the same collection.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using MinoTia.HL7.ITS;
using TORSATRA.Facade;
using TORSATRA.Facade.Data;
using TORSATRA.Tests.Services;
using Xunit;

namespace TORSATRA.Tests.Facade
{
    /// <summary>
    /// The bed board of Springfield Main (stand-in data): 3N-101-A holds Smith, 3N-101-B is free
    /// and awaited by Brown, 4S-201-A is out of service.
    /// </summary>
    [Collection("Services")]
    public class BedBoardTests
    {
        /// <summary>
        /// Builds an II rooted at TORSATRA whose extension ends in n, zero-padded to twelve digits.
        /// For example, Id("1b000000", 2) gives 1b000000-0000-0000-0000-000000000002. The fields
        /// below use one prefix for each kind of entity.
        /// </summary>
        internal static II Id(string prefix, int n)
        {
            return new II("TORSATRA", string.Format("{0}-0000-0000-0000-{1:D12}", prefix, n));
        }

        /// <summary>
        /// The facility, site and division are each number 1 of their prefix, and the three beds
        /// below are numbers 1 to 3 of the bed prefix.
        /// </summary>
        internal static readonly II Springfield = Id("d0000000", 1), SpringfieldSite = Id("c0000000", 1), Main = Id("e0000000", 1);
        internal static readonly II SmithBed = Id("1b000000", 1), FreeBed = Id("1b000000", 2), OutOfServiceBed = Id("1b000000", 3);

        /// <summary>A request of the web application, which calls the facade.</summary>
        internal static WebRequest Web()
        {
            // Each call passes a new 32-digit hex string, so no two requests share one; the using
            // blocks dispose the request when the test ends.
            return new WebRequest(Guid.NewGuid().ToString("N"));
        }

        /// <summary>
        /// Not cached: every access queries the entity interface again.
        /// </summary>
        internal static Facility SpringfieldFacility
        {
            get { return FacadeManager.EntityInterface.GetFacility(Springfield); }
        }

        /// <summary>
        /// Also re-read on each access, so each GetBedOccupancy call below issues its own ward
        /// query.
        /// </summary>
        internal static List<Ward> MainWards
        {
            get { return FacadeManager.EntityInterface.GetWardsByDivisionId(Main).ToList(); }
        }

        [Fact]
        public void BedBoardOfADivision()
        {
            using (Web())
            {
                // Staff is set on the out-of-service bed and saved before the board is read, so
                // the third row can show it.
                var bed = FacadeManager.BedInterface.GetBed(OutOfServiceBed, SpringfieldSite);
                bed.NurseAssignment = "RN Evans";
                FacadeManager.BedInterface.UpdateBed(bed);

                var beds = FacadeManager.BedInterface.GetBedOccupancy(MainWards, Main, SpringfieldFacility, null, true, null);
                // With no filter and no sort, the rows come in bed order: occupied, free, out of
                // service.
                Assert.Equal(new[] { SmithBed, FreeBed, OutOfServiceBed }, beds.Select(b => b.BedId));
                var smith = beds[0];
                // The level of care is the seed's, or the one the Numi job saved.
                Assert.Contains(smith.LevelOfCareCode, new[] { "ACUTE", "2" });
                Assert.Equal(new object[] { "3 NORTH", "Smith", "Male", "S6789", "RN Adams", "House, Gregory", "ANTIC_DISCH" },
                    new object[] { smith.WardName, smith.PatientLastName, smith.PatientGender, smith.PT, smith.StaffName, smith.Provider, smith.DischargeStatusCode });
                Assert.Equal(new DateTime(2024, 1, 20, 10, 0, 0), smith.DischargeDate);
                Assert.Equal("Waiting: Brown", beds[1].WaitingListInfo);
                Assert.Contains(1, beds[1].IconFlagIdsOfBedList);
                Assert.Equal("BED_OOS_BEDBOARD", beds[2].BedAvailabilityStatusCode);
                Assert.Equal("Broken bed", beds[2].Reason);
                Assert.Equal("RN Evans", beds[2].StaffName);

                // The "Occupied" filter keeps only the one bed with a patient.
                Assert.Equal(new[] { SmithBed }, FacadeManager.BedInterface.GetBedOccupancy(MainWards, Main, SpringfieldFacility, new CD { code = "Occupied" }, true, null).Select(b => b.BedId));
                // "Available" keeps both the free and the out-of-service bed, and sorting by ward
                // descending puts the 4S bed ahead of the 3N one.
                Assert.Equal(new[] { OutOfServiceBed, FreeBed }, FacadeManager.BedInterface.GetBedOccupancy(MainWards, Main, SpringfieldFacility, new CD { code = "Available" }, true, "Ward (descending)").Select(b => b.BedId));
                // The only patient in the division is male, so the "Females" filter yields no
                // rows.
                Assert.Empty(FacadeManager.BedInterface.GetBedOccupancy(MainWards, Main, SpringfieldFacility, new CD { code = "Females" }, true, null));
            }
        }

        [Fact]
        public void OccupancyFiguresAndUnavailableBeds()
        {
            using (Web())
            {
                // Ward ids are joined with commas, the form the occupancy and DND/OOS calls take.
                // The 50 below is one occupied bed out of the two beds still in service (three
                // minus the out-of-service one); counting all three beds would give 33.
                var wardIds = string.Join(",", MainWards.Select(w => w.Id.extension));
                // Three beds, one out of service, one occupied.
                Assert.Equal(50, FacadeManager.BedInterface.GetPercentageOfOccupancy(SpringfieldSite.extension, wardIds, new[] { Springfield }).Single().OccupancyPercent);

                // GetOccupiedBeds covers the whole site, so the division's row is picked by
                // matching its ward IEN to one of the division's wards.
                var occupied = FacadeManager.BedInterface.GetOccupiedBeds(SpringfieldSite).Single(o => MainWards.Any(w => w.Ien == o.WardIEN));
                Assert.Equal(new object[] { "3N-101-A", "11", "5004", false }, new object[] { occupied.BedName, occupied.WardIEN, occupied.ActIEN, occupied.IsAdmission });

                // GetBedsDNDAndOOS returns bed objects for both states, checked here by name.
                Assert.Equal(new[] { "4S-201-A" }, FacadeManager.BedInterface.GetBedsDNDAndOOS(wardIds, Springfield).Select(b => b.Name));
                // GetBedsDNDOrOOS takes a single status code and returns bed ids.
                Assert.Equal(new[] { OutOfServiceBed }, FacadeManager.BedInterface.GetBedsDNDOrOOS(wardIds, "BED_OOS_BEDBOARD"));
                // The division has no do-not-display bed, so the "DND" code finds nothing.
                Assert.Empty(FacadeManager.BedInterface.GetBedsDNDOrOOS(wardIds, "DND"));
            }
        }

        [Fact]
        public void BedStaffAndItsHistory()
        {
            using (Web())
            {
                var bed = FacadeManager.BedInterface.GetBed(FreeBed, SpringfieldSite);
                // Assigning staff with the division given makes the name appear on the board row
                // of that bed.
                FacadeManager.BedInterface.ManageBedStaff(bed, FacadeManager.EntityInterface.GetDivisionById(Main), "RN Clark", null, SpringfieldFacility);
                Assert.Equal("RN Clark", FacadeManager.BedInterface.GetBedOccupancy(MainWards, Main, SpringfieldFacility, null, true, null).Single(b => Equals(b.BedId, FreeBed)).StaffName);

                // An empty staff name removes the assignment. The history then lists the removal
                // (null staff) before the earlier assignment.
                FacadeManager.BedInterface.ManageBedStaff(bed, null, "", null, SpringfieldFacility);
                var history = FacadeManager.BedInterface.GetBedStaffHistory(FreeBed, Springfield);
                Assert.Equal(new[] { null, "RN Clark" }, history.Select(h => h.Staff));
                Assert.Equal(bed.Name, history[0].Bed.Name);
                // A second removal finds no staff, and is ignored.
                FacadeManager.BedInterface.ManageBedStaff(bed, null, null, null, SpringfieldFacility);
            }
        }

        [Fact]
        public void BedUnavailabilityIsReadAndItsHistoryInserted()
        {
            using (Web())
            {
                // The out-of-service bed's unavailability carries its reason code and its type
                // code.
                var unavailable = FacadeManager.BedInterface.GetBedUnavailable(OutOfServiceBed, Springfield);
                Assert.Equal(new[] { "4S-201-A", "BROKEN_BED", "BED_OOS_BEDBOARD" }, new[] { unavailable.Bed.Name, unavailable.Reason.code, unavailable.Type.code });

                // Shelbyville's bed is made do-not-display, then available again.
                var shelbyville = Id("d0000000", 3);
                // The history entry targets bed number 4 of site number 2, while reads and writes
                // go through facility number 3.
                var history = new BedUnavailableHistory { Bed = new Bed { Id = Id("1b000000", 4) }, VistaSite = new VistaSite { Id = Id("c0000000", 2) }, Type = new CD { code = "DND" }, Reason = new CD { code = "BED_ISOLATION" }, UserName = @"TORSATRA\jdoe" };
                FacadeManager.BedInterface.InsertBedUnavailableHistory(history, shelbyville);
                Assert.Equal("DND", FacadeManager.BedInterface.GetBedUnavailable(history.Bed.Id, shelbyville).Type.code);
                // An entry with no type and no reason marks the bed available again, after which
                // GetBedUnavailable returns null.
                FacadeManager.BedInterface.InsertBedUnavailableHistory(new BedUnavailableHistory { Bed = history.Bed, VistaSite = history.VistaSite }, shelbyville);
                Assert.Null(FacadeManager.BedInterface.GetBedUnavailable(history.Bed.Id, shelbyville));
            }
        }

        [Fact]
        public void WhiteboardExportReplacesTheDivisionsReport()
        {
            using (Web())
            {
                // The folder of Springfield Main (EIS stand-in data) holds an older report.
                var folder = FacadeManager.EntityInterface.GetDivisionById(Main).WhiteboardReportPath;
                // The folder may not exist yet; CreateDirectory does nothing if it does.
                Directory.CreateDirectory(folder);
                var older = Path.Combine(folder, "SPR, Springfield, 500 - Springfield Main (Monday, January 01, 2024 8.00.00 AM).doc");
                // An older report named with the division's pattern is written first, so the
                // export can be seen replacing it.
                File.WriteAllText(older, "old");

                // Shelbyville, which has no facility settings, fails; the export goes on with Springfield.
                var shelbyville = FacadeManager.EntityInterface.GetFacility(Id("d0000000", 3));
                FacadeManager.BedInterface.ExportWhiteboardReportData(new List<Facility> { shelbyville, SpringfieldFacility });

                Assert.False(File.Exists(older));
                // Exactly one file must match the pattern, with the * standing for the new
                // timestamp, so the old report was deleted rather than kept alongside.
                var report = File.ReadAllText(Directory.GetFiles(folder, "SPR, Springfield, 500 - Springfield Main (*).doc").Single());
                // The report writes one table row per bed; this is the row of the occupied bed.
                Assert.Contains("<td>3N-101-A</td><td>John 6789</td><td>Blue</td><td>RN Adams / House, Gregory</td><td>Fall risk</td>", report);
            }
        }

        [Fact]
        public void RulesTheBedJobsRestOn()
        {
            using (Web())
            {
                // No wards: no occupancy, so every bed of the division shows empty.
                var empty = FacadeManager.BedInterface.GetBedOccupancy(new List<Ward>(), Main, SpringfieldFacility, null, true, null);
                Assert.Equal(3, empty.Count);
                Assert.All(empty, b => Assert.Equal("", b.PatientId.extension));
                // With no wards, the cleaning filter has nothing to return either.
                Assert.Empty(FacadeManager.BedInterface.FilterBedCleanAssignedAndPending(new List<Ward>(), "ems1", Springfield));

                // An unknown bed has no cleaning request and no unavailability.
                Assert.Null(FacadeManager.BedInterface.GetBedCleanByBedId(Id("1b000000", 99), Springfield));
                Assert.Null(FacadeManager.BedInterface.GetBedUnavailable(Id("1b000000", 99), Springfield));

                // Cleanings on the night New York's clocks go forward (06:30 and 07:30 UTC): each local
                // time takes the offset of its own date.
                var tz = TimeZoneInfo.FindSystemTimeZoneById("America/New_York");
                // A single ward id followed by a trailing comma, the list form GetBedsClean takes.
                var wards = "f0000000-0000-0000-0000-000000000001,";
                // Local 01:30 is EST (UTC-5), giving 06:30 UTC, and local 03:30 is EDT (UTC-4),
                // giving 07:30 UTC. Both fall within the window from 01:00 to 03:45, so two
                // cleanings return.
                var night = FacadeManager.BedInterface.GetBedsClean(wards, null, Springfield, new DateTime(2024, 3, 10, 1, 0, 0), new DateTime(2024, 3, 10, 3, 45, 0), tz);
                Assert.Equal(new[] { new DateTime(2024, 3, 10, 1, 30, 0), new DateTime(2024, 3, 10, 3, 30, 0) }, night.Select(c => c.RequestedDate.Value));
                // The window from 03:15 to 04:00 holds only the 03:30 cleaning.
                Assert.Single(FacadeManager.BedInterface.GetBedsClean(wards, null, Springfield, new DateTime(2024, 3, 10, 3, 15, 0), new DateTime(2024, 3, 10, 4, 0, 0), tz));
                // 02:30 does not exist that night.
                Assert.Throws<ArgumentException>(() => FacadeManager.BedInterface.GetBedsClean(wards, null, Springfield, new DateTime(2024, 3, 10, 2, 30, 0), new DateTime(2024, 3, 10, 4, 0, 0), tz));
            }
        }
    }
}
