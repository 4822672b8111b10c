/*
 * Tests the security wrapper from SecurityFactory: the domain, user roles, per-facility read and
 * write permissions, operations added and removed for a user, and sign-in. Sign-in runs inside a
 * WebRequest session, so the SID is cached under that session id and later calls in the session
 * act for the user.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel.Security;
using MinoTia.HL7.ITS;
using AuthenticationServiceClient = MinoTia.Security.Authentication.AuthenticationServiceClient;
using TORSATRA.Facade.Data;
using TORSATRA.Security.DurableIssuedToken;
using TORSATRA.ServicesWrapper.Security;
using Xunit;

namespace TORSATRA.Tests.Services
{
    [Collection("Services")]
    public class SecurityTests
    {
        const string Jdoe = @"TORSATRA\jdoe", JdoeSid = "S-1-5-21-1004336348-1177238915-682003330-1001";

        /// <summary>
        /// Builds facility n's id; Facility(1) ends in 000000000001.
        /// </summary>
        static Facility Facility(int n)
        {
            return new Facility { Id = new II("TORSATRA", string.Format("d0000000-0000-0000-0000-{0:D12}", n)) };
        }

        [Fact]
        public void DomainRolesAndPermissionsComeThroughTheFactory()
        {
            ISecurityWrapper security = SecurityFactory.InstanceWindows;
            Assert.Equal("TORSATRA", security.GetCurrentDomain());
            UserRoles roles = security.GetUserRoles(Jdoe, JdoeSid);
            Assert.True(roles.IsSiteUser);
            Assert.False(roles.IsAdministrator);
            Assert.True(security.CheckTORSATRAWritePermission(Jdoe, Facility(1).Id));
            Assert.True(security.CheckTORSATRAReadPermission(Jdoe, Facility(2).Id));
            // jdoe may read facility 2 but not write to it.
            Assert.False(security.CheckTORSATRAWritePermission(Jdoe, Facility(2).Id));
            Assert.True(security.CheckPermission(@"TORSATRA\asmith", "ManageUsers"));
            Assert.False(security.CheckPermission(Jdoe, "ManageUsers"));

            // Grants read access only.
            var thirdFacility = new List<PermissionFacility> { new PermissionFacility { Facility = Facility(3), ReadAccess = true } };
            Assert.False(security.CheckTORSATRAReadPermission(Jdoe, Facility(3).Id));
            security.AddUserOperations(Jdoe, thirdFacility);
            Assert.True(security.CheckTORSATRAReadPermission(Jdoe, Facility(3).Id));
            // Removing the same list takes the read access back.
            security.RemoveUserOperations(Jdoe, thirdFacility);
            Assert.False(security.CheckTORSATRAReadPermission(Jdoe, Facility(3).Id));
        }

        [Fact]
        public void SignInCachesTheUsersSidAndLaterCallsOfTheSessionActForTheUser()
        {
            string session = Guid.NewGuid().ToString();
            // Sets HttpContext.Current with this session id, which is the key that the SID is
            // later found under.
            using (new WebRequest(session))
            {
                var client = new AuthenticationServiceClient();
                client.ClientCredentials.UserName.UserName = "jdoe";
                client.ClientCredentials.UserName.Password = "Spring-2024";
                Assert.Equal(Jdoe, client.Login());
                Assert.Equal(JdoeSid, PersistenceIssuedTokenCacheFactory.GetIssuedTokenCache().TryGetUserSidFromToken(session));
                // The roles come back as the group followed by the user's own name.
                Assert.Equal(new[] { "SiteUsers", Jdoe }, SecurityFactory.Instance.GetAllUserRoles());
                // The service account's client sends no session id, so its call names no user.
                Assert.Empty(SecurityFactory.InstanceWindows.GetAllUserRoles());

                // A new client is made for the second sign-in, which has the wrong password.
                client = new AuthenticationServiceClient();
                client.ClientCredentials.UserName.UserName = "jdoe";
                client.ClientCredentials.UserName.Password = "Autumn-2024";
                Assert.Throws<MessageSecurityException>(() => client.Login());
            }
        }
    }
}
