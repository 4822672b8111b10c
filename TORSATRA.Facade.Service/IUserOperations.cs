/*
 * Declares user operations: the signed-in profile, permission checks, per-facility read and write
 * rights, user search, logged users and EMS staff records. Rights travel as PermissionFacility
 * entries. SaveUserData comes in two overloads, one taking a list of entries and one taking a
 * single entry.
 */
using System.Collections.Generic;
using MinoTia.HL7.ITS;
using TORSATRA.Facade.Data;
using TORSATRA.ServicesWrapper.Security;

namespace TORSATRA.Facade.Service
{
    /// <summary>The signed-in user, users' rights and roles, logged users and EMS staff.</summary>
    public interface IUserOperations
    {
        /// <summary>
        /// Takes no arguments, unlike GetUser, which looks a user up by id.
        /// </summary>
        User GetProfile();

        User GetDefaultUserProfile();

        User GetUser(string userId);

        bool CheckPermission(string permissionName);

        bool CheckTORSATRAReadPermission(User user, II facilityId);

        bool CheckTORSATRAWritePermission(User user, II facilityId);

        /// <summary>
        /// Takes a user name and a facility list, and returns one PermissionFacility per facility
        /// with its read and write flags.
        /// </summary>
        List<PermissionFacility> GetFacilitiesForReadAndWrite(string userName, List<Facility> facilities);

        List<Facility> GetFacilitiesWithReadAccess(User user, List<Facility> facilities);

        bool CheckUserHasRole(User user);

        IList<UserOperations> GetUserOperations(II facilityId);

        void AddUserOperations(string userName, List<PermissionFacility> facilities);

        void RemoveUserOperations(string userName, List<PermissionFacility> facilities);

        IList<User> SearchUsers(string domain, string searchUsername);

        IList<string> GetUserDomains();

        void SaveUserData(User user, List<PermissionFacility> facilities);

        void SaveUserData(User user, PermissionFacility facility);

        void FillUserData(User user);

        List<User> GetUsersByRole(string roleName);

        List<User> GetUsersByRoleAndFacility(string roleName, II facilityId);

        void InsertLoggedUser(string sessionId, string userName, Facility facility, Visn visn);

        /// <summary>
        /// The facility ids arrive as one list string, and the counts come back keyed by string.
        /// </summary>
        Dictionary<string, int> GetLoggedUsersCount(string domainId, string facilityIdList);

        void DeleteEmsStaff(II emsStaffId);

        void CreateEmsStaff(EmsStaff emsStaff);

        void UpdateEmsStaff(EmsStaff emsStaff);

        EmsStaff GetEmsStaff(II emsStaffId);

        List<EmsStaff> FilterEmsStaff(Facility facility);
    }
}
