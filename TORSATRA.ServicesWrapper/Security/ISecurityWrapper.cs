using System.Collections.Generic;
using MinoTia.HL7.ITS;
using MinoTia.Security.Authorization.PolicyAdministrationPoint;
using TORSATRA.Facade.Data;

namespace TORSATRA.ServicesWrapper.Security
{
    /// <summary>
    /// The security (policy administration) service as the application uses it. Domains, roles,
    /// permission definitions and facility policies come from the process-wide SecurityCache.
    /// </summary>
    public interface ISecurityWrapper
    {
        IAdministrativeFunctions AdministrativeFunctionsClient { get; }

        #region Domains
        string GetCurrentDomain();

        IEnumerable<string> GetAvailableDomains();

        IEnumerable<string> GetAvailableDomains(string userName, string userId);

        void SetAvailableDomains(string userName, string userId, string[] domains);

        /// <summary>The directory domains or workgroups users come from (a copy).</summary>
        List<string> GetActiveDirectoryDomains();
        #endregion

        #region Users
        /// <summary>The user whose profile is the default one (id and name "Default").</summary>
        User GetDefaultUserProfile();

        User GetUser(string userId);

        User GetUserByUserName(string userName);

        bool GetUserIsSuperUser(string userName);

        IList<User> SearchUsers(string domain, string userName);

        List<User> GetUsersByRole(string roleName);

        /// <summary>The users of the role who may read the facility.</summary>
        List<User> GetUsersByRoleAndFacility(string roleName, II facilityId);
        #endregion

        #region Roles
        /// <summary>The names of the roles of the user signed in to the current web session.</summary>
        List<string> GetAllUserRoles();

        UserRoles GetUserRoles(string userName, string userId);

        /// <summary>Sets the user's group roles to the flags; the user's other roles stay.</summary>
        void SaveUserRoles(UserRoles roles);

        /// <summary>Makes sure the user has the personal role named after the user name.</summary>
        void CheckUserRoleExists(string userName, string userId);
        #endregion

        #region Permissions
        /// <summary>Whether the user holds the named permission on the current domain.</summary>
        bool CheckPermission(string loginName, string permission);

        bool CheckTORSATRAReadPermission(string userName, II facilityId);

        bool CheckTORSATRAWritePermission(string userName, II facilityId);

        /// <summary>The users that may read or write the facility.</summary>
        IEnumerable<UserOperations> GetUserOperations(II facilityId);

        /// <summary>Gives the user's personal role the read and write rights on the facilities.</summary>
        void AddUserOperations(string userName, List<PermissionFacility> facilities);

        void RemoveUserOperations(string userName, List<PermissionFacility> facilities);

        /// <summary>The user's rights on those of the facilities the user may read or write.</summary>
        List<PermissionFacility> GetFacilitiesForReadAndWrite(string userName, List<Facility> facilities);

        List<Facility> GetFacilitiesWithReadAccess(string userName, List<Facility> facilities);
        #endregion
    }
}
