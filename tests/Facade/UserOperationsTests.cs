/*
 * Signs in as an administrator and checks permissions, role lookups, domains and facility access.
 * It then changes another user's flags and facility rights and reads them back. FillUserData loads
 * a user's Yes/No flags and SaveUserData stores them together with a list of facility permissions,
 * so the second FillUserData shows what was saved.
 */
using System.Collections.Generic;
using System.Linq;
using MinoTia.HL7.ITS;
using TORSATRA.Facade;
using TORSATRA.Facade.Data;
using TORSATRA.Facade.Data.Util;
using Xunit;

namespace TORSATRA.Tests.Facade
{
    [Collection("Services")]
    public class UserOperationsTests
    {
        /// <summary>
        /// Pads the number to twelve digits in the id; for example, 3 gives an extension ending in
        /// 000000000003.
        /// </summary>
        static Facility Facility(int n)
        {
            return FacadeManager.EntityInterface.GetFacility(new II("TORSATRA", string.Format("d0000000-0000-0000-0000-{0:D12}", n)));
        }

        [Fact]
        public void AdministratorChecksUsersAndSavesTheirRightsAndRoles()
        {
            using (SignInTests.SignIn(@"TORSATRA\asmith", "Autumn-2024"))
            {
                var users = FacadeManager.UserInterface;
                var admin = users.GetProfile();
                Assert.True(users.CheckPermission("ManageUsers"));
                Assert.True(users.CheckUserHasRole(admin));
                Assert.Contains(users.GetUsersByRole("SiteUsers"), u => u.UserName == @"TORSATRA\jdoe");
                Assert.Contains("Local", users.GetUserDomains());
                Assert.Equal(new[] { "Shelbyville Medical Center" }, users.GetFacilitiesWithReadAccess(admin, FacadeManager.EntityInterface.GetFacilities().ToList()).Select(f => f.Name));

                var nurse = users.SearchUsers("TORSATRA", "nurse").Single();
                users.FillUserData(nurse);
                Assert.True(nurse.SiteUser.IsYes());
                Assert.False(nurse.EMSUser.IsYes());
                // The flags are moved by copying coded values. The site flag, which is Yes,
                // becomes the EMS flag, and the admin flag, which reads back as not Yes, becomes
                // the site flag.
                nurse.EMSUser = nurse.SiteUser;
                nurse.SiteUser = nurse.AdminUser;
                // Read and write access to facility 3 is granted in the same save.
                users.SaveUserData(nurse, new List<PermissionFacility> { new PermissionFacility { Facility = Facility(3), ReadAccess = true, WriteAccess = true } });

                users.FillUserData(nurse);
                Assert.True(nurse.EMSUser.IsYes());
                Assert.False(nurse.SiteUser.IsYes());
                Assert.True(users.GetFacilitiesForReadAndWrite(nurse.UserName, new List<Facility> { Facility(3) }).Single().WriteAccess);
            }
        }
    }
}
