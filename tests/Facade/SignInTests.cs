/*
 * Checks sign-in through TorsatraMembershipProvider. SignIn opens a request with a new session and
 * validates the credentials, and the tests then read what validation left in
 * HttpContext.Current.Session and what GetProfile returns. A successful sign-in stores the User
 * and UserName in the session. A wrong password stores nothing, and a user with no role throws
 * UserHasNoRoleException.
 */
using System;
using System.Linq;
using System.Web;
using TORSATRA.Authentication;
using TORSATRA.Facade;
using TORSATRA.Facade.Data;
using TORSATRA.Facade.Data.Util;
using TORSATRA.Tests.Services;
using Xunit;

namespace TORSATRA.Tests.Facade
{
    [Collection("Services")]
    public class SignInTests
    {
        /// <summary>Signs in through the membership provider in a new web session.</summary>
        internal static WebRequest SignIn(string userName, string password)
        {
            var request = new WebRequest(Guid.NewGuid().ToString("N"));
            // Asserting here fails the test at sign-in, not later on a session read that would be
            // null.
            Assert.True(new TorsatraMembershipProvider().ValidateUser(userName, password));
            return request;
        }

        [Fact]
        public void SignInFillsTheSessionUserWithRolesDomainAndProfile()
        {
            using (SignIn(@"TORSATRA\jdoe", "Spring-2024"))
            {
                var user = (User)HttpContext.Current.Session["User"];
                // GetProfile returns the very object held under Session["User"].
                Assert.Same(user, FacadeManager.UserInterface.GetProfile());
                Assert.Equal(@"TORSATRA\jdoe", HttpContext.Current.Session["UserName"]);
                // The user's id is the SID in the user's domain.
                Assert.Equal(new[] { "TORSATRA", "S-1-5-21-1004336348-1177238915-682003330-1001" }, new[] { user.Id.root, user.Id.extension });
                Assert.Equal("TORSATRA", user.Domain);
                // The user is a site user but not an admin; the checks read the yes/no flags
                // through IsYes.
                Assert.True(user.SiteUser.IsYes());
                Assert.False(user.AdminUser.IsYes());
                Assert.Equal("Springfield Medical Center", user.Facility.Name);
                Assert.Equal("500", user.VistaSite.Number);
            }
        }

        [Fact]
        public void WrongPasswordOrNoRoleIsRefused()
        {
            using (new WebRequest(Guid.NewGuid().ToString("N")))
            {
                var provider = new TorsatraMembershipProvider();
                Assert.False(provider.ValidateUser(@"TORSATRA\jdoe", "wrong"));
                // A failed password check leaves the session user unset.
                Assert.Null(HttpContext.Current.Session["User"]);
                Assert.Throws<UserHasNoRoleException>(() => provider.ValidateUser(@"TORSATRA\guest", "Summer-2024"));
                Assert.Null(HttpContext.Current.Session["User"]);
                // With no user in the session, GetProfile throws instead of returning null.
                Assert.Throws<TORSATRA.Facade.Fault.UserProfileEmptyException>(() => FacadeManager.UserInterface.GetProfile());
            }
        }
    }
}
