/*
 * Checks bed cleaning through the facade: listing cleaning requests for a set of wards and a date
 * range, filtering the open ones for a cleaner, and accepting a request and sending the mail that
 * follows. Fixtures come from BedBoardTests, and each test runs inside the disposable scope from
 * Web(). The mail test finds the new message by comparing the files in the data/mail folder before
 * and after the notification. It therefore needs each mailed message to be saved as its own file
 * there.
 */
using System;
using System.IO;
using System.Linq;
using TORSATRA.Facade;
using TORSATRA.Facade.Data;
using Xunit;
using static TORSATRA.Tests.Facade.BedBoardTests;

namespace TORSATRA.Tests.Facade
{
    /// <summary>
    /// Bed cleaning at Springfield (stand-in data): 3N-101-B waits for cleaning since Jones left,
    /// 4S-201-A was cleaned by ems1.
    /// </summary>
    [Collection("Services")]
    public class BedCleaningTests
    {
        [Fact]
        public void CleaningRequestsByWardsAndDates()
        {
            using (Web())
            {
                // Ward ids are joined by commas and a date range is given; the other filters are
                // null.
                var cleanings = FacadeManager.BedInterface.GetBedsClean(string.Join(",", MainWards.Select(w => w.Id.extension)), null, Springfield,
                    new DateTime(2024, 1, 8), new DateTime(2024, 1, 12), null);
                // The results are compared in order, with the free bed first.
                Assert.Equal(new[] { FreeBed, OutOfServiceBed }, cleanings.Select(c => c.Bed.Id));
                // Requested 19:30 UTC, shown in New York time; the ward column shows the division.
                Assert.Equal(new DateTime(2024, 1, 8, 14, 30, 0), cleanings[0].RequestedDate);
                Assert.Equal("Springfield Main", cleanings[0].WardName);
                Assert.True(cleanings[0].IsIsolation);
                Assert.Equal("ems1", cleanings[1].CompletedBy);

                // Only the request still open for this cleaner is returned; the completed one
                // drops out.
                var open = FacadeManager.BedInterface.FilterBedCleanAssignedAndPending(MainWards, "ems1", Springfield);
                Assert.Equal(new[] { FreeBed }, open.Select(c => c.Bed.Id));
            }
        }

        [Fact]
        public void AcceptingARequestAndMailingTheStaff()
        {
            using (Web())
            {
                var mail = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "mail");
                // The files already present are recorded so that Except leaves only the message
                // this test causes. Single fails if no message or several messages were written.
                var before = Directory.GetFiles(mail);

                var request = FacadeManager.BedInterface.GetBedCleanByBedId(FreeBed, Springfield);
                Assert.Equal(new[] { "3 NORTH", "Springfield Main" }, new[] { request.Ward.Name, request.Division.Name });
                // Acceptance sets who and when. After the update and the notification, the request
                // reads back with EMSNotify set to Yes and IsEMSNotified true.
                request.AcceptedBy = "ems1";
                request.AcceptedDate = new DateTime(2024, 1, 8, 15, 0, 0);
                FacadeManager.BedInterface.UpdateBedCleaning(request, Springfield);
                FacadeManager.BedInterface.SendCleanDirtyBedNotifications(request);

                var accepted = FacadeManager.BedInterface.GetBedCleanById(request.Id, Springfield);
                Assert.Equal(new object[] { "ems1", new DateTime(2024, 1, 8, 15, 0, 0), "Yes" }, new object[] { accepted.AcceptedBy, accepted.AcceptedDate, accepted.EMSNotify });
                Assert.True(FacadeManager.BedInterface.FilterBedCleanAssignedAndPending(MainWards, "ems1", Springfield).Single().IsEMSNotified);

                // One message, to the bed controller and the cleaning staff of the bed's division.
                var message = File.ReadAllText(Directory.GetFiles(mail).Except(before).Single());
                Assert.Contains("To: bed-control@torsatra.test, ems-team@torsatra.test", message);
                Assert.Contains("Subject: Dirty bed", message);
                // The body lines are separated by CRLF. The mail shows 14:30, the request time,
                // not the 15:00 acceptance, and writes the date as month, day and two-digit year.
                Assert.Contains("RoomBed: " + request.Bed.Name + "\r\nVista Ward: 3 NORTH\r\nDate/time: 01/08/24 14:30", message);
            }
        }
    }
}
