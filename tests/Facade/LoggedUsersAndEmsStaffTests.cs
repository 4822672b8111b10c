/*
 * Checks the count of logged users and the create, update and delete cycle of EMS staff for one
 * facility, inside the Web() scope. The logged user inserted here is not removed. The staff member
 * created here is deleted at the end, so only the first staff member is left.
 */
using System.Linq;
using TORSATRA.Facade;
using TORSATRA.Facade.Data;
using Xunit;
using static TORSATRA.Tests.Facade.BedBoardTests;

namespace TORSATRA.Tests.Facade
{
    [Collection("Services")]
    public class LoggedUsersAndEmsStaffTests
    {
        [Fact]
        public void LoggedUsersAreCountedAndEmsStaffKept()
        {
            using (Web())
            {
                var visn = FacadeManager.EntityInterface.GetVisn(Id("b0000000", 1));
                // Adding a second session brings the count to 2 under the facility id, and with a
                // null facility to 2 under the VISN id.
                FacadeManager.UserInterface.InsertLoggedUser("session-2", @"TORSATRA\jdoe", SpringfieldFacility, visn);
                Assert.Equal(2, FacadeManager.UserInterface.GetLoggedUsersCount("TORSATRA", Springfield.extension)[Springfield.extension]);
                Assert.Equal(2, FacadeManager.UserInterface.GetLoggedUsersCount("TORSATRA", null)[visn.Id.extension]);

                FacadeManager.UserInterface.CreateEmsStaff(new EmsStaff { Name = "ems2", Facility = SpringfieldFacility });
                // The new staff member is found by name, since its id is only known after it has
                // been created.
                var created = FacadeManager.UserInterface.FilterEmsStaff(SpringfieldFacility).Single(e => e.Name == "ems2");
                Assert.Equal("Springfield Medical Center", FacadeManager.UserInterface.GetEmsStaff(created.Id).Facility.Name);
                created.Name = "ems3";
                FacadeManager.UserInterface.UpdateEmsStaff(created);
                // Names are compared in order, so the filter must return them in that order.
                Assert.Equal(new[] { "ems1", "ems3" }, FacadeManager.UserInterface.FilterEmsStaff(SpringfieldFacility).Select(e => e.Name));
                FacadeManager.UserInterface.DeleteEmsStaff(created.Id);
                Assert.Equal(new[] { "ems1" }, FacadeManager.UserInterface.FilterEmsStaff(SpringfieldFacility).Select(e => e.Name));
            }
        }
    }
}
