/*
 * Exposes the facade's user operations: the profile of the session user, permission checks,
 * facility read/write grants, role flags, counts of logged-in users and EMS staff records. Most
 * methods forward to the security factory singletons or the bed-manager service clients, and each
 * is wrapped in the same entry/exit tracing. Role flags travel both ways. FillUserData turns
 * stored UserRoles booleans into Yes/No coded values on a User, and SaveUserRoles turns them back
 * through ToBool, so a User being saved must carry exact "Yes" or "No" codes in every flag. Super
 * users skip permission lookups and facility grant changes, and the current user is shared through
 * the HTTP session key "User".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Web;
using TORSATRA.Facade.Data;
using TORSATRA.Facade.Fault;
using MinoTia.Tracing;
using TORSATRA.ServicesWrapper.Security;
using MinoTia.HL7.ITS;
using TORSATRA.ServicesWrapper.EIS;
using MinoTia.HL7.Datatypes;
using TORSATRA.ServicesWrapper.BMService;
using TORSATRA.Facade.Translators;
using TORSATRA.DataContracts;
using TORSATRA.Utils;
using TORSATRA.Facade.Data.Util;

namespace TORSATRA.Facade.Implementation
{
    public class UserOperationsImplementation: Service.IUserOperations
    {
        /// <summary>
        /// Returns the User stored in the HTTP session under "User". If that entry is missing or
        /// holds another type, the as-cast yields null and UserProfileEmptyException is thrown
        /// instead.
        /// </summary>
        public User GetProfile()
        {
            // Every method in this class uses this tracing pattern. The start time is captured
            // first and passed to both Entry and Exit, and Exit sits in a finally block so it is
            // recorded even when the body throws or returns early.
            var _startUtcTime = DateTime.UtcNow;
            if (IWTrace.IsEntryEnabled)
                IWTrace.Entry(MethodInfo.GetCurrentMethod(), _startUtcTime);
            try
            {
                User User = HttpContext.Current.Session["User"] as User;
                if (User == null)
                    throw new UserProfileEmptyException();
                return User;
            }
            finally
            {
                if (IWTrace.IsExitEnabled)
                    IWTrace.Exit(MethodInfo.GetCurrentMethod(), DateTime.UtcNow, _startUtcTime);
            }
        }

        public User GetDefaultUserProfile()
        {
            var _startUtcTime = DateTime.UtcNow;
            if (IWTrace.IsEntryEnabled)
                IWTrace.Entry(MethodInfo.GetCurrentMethod(), _startUtcTime);
            try
            {
                return SecurityFactory.Instance.GetDefaultUserProfile();
            }
            finally
            {
                if (IWTrace.IsExitEnabled)
                    IWTrace.Exit(MethodInfo.GetCurrentMethod(), DateTime.UtcNow, _startUtcTime);
            }
        }

        public User GetUser(string userId)
        {
            var _startUtcTime = DateTime.UtcNow;
            if (IWTrace.IsEntryEnabled)
                IWTrace.Entry(MethodInfo.GetCurrentMethod(), _startUtcTime);
            try
            {
                return SecurityFactory.Instance.GetUser(userId);
            }
            finally
            {
                if (IWTrace.IsExitEnabled)
                    IWTrace.Exit(MethodInfo.GetCurrentMethod(), DateTime.UtcNow, _startUtcTime);
            }
        }

        public bool CheckPermission(string permissionName)
        {
            var _startUtcTime = DateTime.UtcNow;
            if (IWTrace.IsEntryEnabled)
                IWTrace.Entry(MethodInfo.GetCurrentMethod(), _startUtcTime);
            try
            {
                // The session profile is read through GetProfile, so a request with no user in
                // session fails here with UserProfileEmptyException rather than returning false.
                User User = GetProfile();

                // Super users are granted every permission without asking the security store.
                if (User.IsSuperUser)
                    return true;

                string loginName = User.UserName;

                bool hasPermission = SecurityFactory.Instance.CheckPermission(loginName, permissionName);
                return hasPermission;
            }
            finally
            {
                if (IWTrace.IsExitEnabled)
                    IWTrace.Exit(MethodInfo.GetCurrentMethod(), DateTime.UtcNow, _startUtcTime);
            }
        }

        public IList<UserOperations> GetUserOperations(II facilityId)
        {
            var _startUtcTime = DateTime.UtcNow;
            if (IWTrace.IsEntryEnabled)
                IWTrace.Entry(MethodInfo.GetCurrentMethod(), _startUtcTime);
            try
            {
                // The factory's result is passed to a Sort extension with the property name
                // "UserName", then materialized into a new list.
                return SecurityFactory.Instance.GetUserOperations(facilityId).Sort("UserName").ToList();
            }
            finally
            {
                if (IWTrace.IsExitEnabled)
                    IWTrace.Exit(MethodInfo.GetCurrentMethod(), DateTime.UtcNow, _startUtcTime);
            }
        }

        public void AddUserOperations(string userName, List<PermissionFacility> facilities)
        {
            var _startUtcTime = DateTime.UtcNow;
            if (IWTrace.IsEntryEnabled)
                IWTrace.Entry(MethodInfo.GetCurrentMethod(), _startUtcTime);
            try
            {
                SecurityFactory.Instance.AddUserOperations(userName, facilities);
            }
            finally
            {
                if (IWTrace.IsExitEnabled)
                    IWTrace.Exit(MethodInfo.GetCurrentMethod(), DateTime.UtcNow, _startUtcTime);
            }
        }

        public void RemoveUserOperations(string userName, List<PermissionFacility> facilities)
        {
            var _startUtcTime = DateTime.UtcNow;
            if (IWTrace.IsEntryEnabled)
                IWTrace.Entry(MethodInfo.GetCurrentMethod(), _startUtcTime);
            try
            {
                SecurityFactory.Instance.RemoveUserOperations(userName, facilities);
            }
            finally
            {
                if (IWTrace.IsExitEnabled)
                    IWTrace.Exit(MethodInfo.GetCurrentMethod(), DateTime.UtcNow, _startUtcTime);
            }
        }

        public IList<User> SearchUsers(string domain, string searchUsername)
        {
            var _startUtcTime = DateTime.UtcNow;
            if (IWTrace.IsEntryEnabled)
                IWTrace.Entry(MethodInfo.GetCurrentMethod(), _startUtcTime);
            try
            {
                // A blank or whitespace-only search term returns null, not an empty list, so
                // callers must handle null.
                if (String.IsNullOrWhiteSpace(searchUsername))
                    return null;

                return SecurityFactory.Instance.SearchUsers(domain, searchUsername);
            }
            finally
            {
                if (IWTrace.IsExitEnabled)
                    IWTrace.Exit(MethodInfo.GetCurrentMethod(), DateTime.UtcNow, _startUtcTime);
            }
        }

        public IList<string> GetUserDomains()
        {
            var _startUtcTime = DateTime.UtcNow;
            if (IWTrace.IsEntryEnabled)
                IWTrace.Entry(MethodInfo.GetCurrentMethod(), _startUtcTime);
            try
            {
                // The "Local" pseudo-domain is appended to the directory domains only when that
                // exact, case-sensitive string is not already present. For example, ["CORP"]
                // becomes ["CORP", "Local"].
                List<string> domains = SecurityFactory.Instance.GetActiveDirectoryDomains();

                if (!domains.Contains("Local"))
                    domains.Add("Local");

                // An array is returned through IList<string>, so the result is fixed-size and Add
                // or Remove on it throws NotSupportedException.
                return domains.ToArray();
            }
            finally
            {
                if (IWTrace.IsExitEnabled)
                    IWTrace.Exit(MethodInfo.GetCurrentMethod(), DateTime.UtcNow, _startUtcTime);
            }
        }

        /// <summary>
        /// Maps a Yes/No coded value to a bool by exact, case-sensitive comparison of its code. Any
        /// other code, including null, throws InvalidOperationException, which aborts the caller
        /// before anything is saved.
        /// </summary>
        private static bool ToBool(CD cd)
        {
            var _startUtcTime = DateTime.UtcNow;
            if (IWTrace.IsEntryEnabled)
                IWTrace.Entry(MethodInfo.GetCurrentMethod(), _startUtcTime);
            try
            {
                if (cd.code == "No")
                    return false;

                if (cd.code == "Yes")
                    return true;

                throw new InvalidOperationException();
            }
            finally
            {
                if (IWTrace.IsExitEnabled)
                    IWTrace.Exit(MethodInfo.GetCurrentMethod(), DateTime.UtcNow, _startUtcTime);
            }
        }

        /// <summary>
        /// Converts the User's coded role flags into a UserRoles record and persists it. Every flag
        /// must be "Yes" or "No", and user.Id must be set because its extension becomes the UserId.
        /// </summary>
        private void SaveUserRoles(User user)
        {
            var _startUtcTime = DateTime.UtcNow;
            if (IWTrace.IsEntryEnabled)
                IWTrace.Entry(MethodInfo.GetCurrentMethod(), _startUtcTime);
            try
            {
                UserRoles roles = new UserRoles();

                roles.UserName = user.UserName;
                roles.UserId = user.Id.extension;
                roles.IsEMSUser = ToBool(user.EMSUser);
                roles.IsGuestUser = ToBool(user.GuestUser);
                roles.IsNationalUser = ToBool(user.NationalUser);
                roles.IsRegionalUser = ToBool(user.RegionalUser);
                roles.IsSiteUser = ToBool(user.SiteUser);
                roles.IsAdministrator = ToBool(user.AdminUser);
                roles.IsSupportUser = ToBool(user.SupportUser);
                roles.IsVisnUser = ToBool(user.VisnUser);
                roles.IsAuditLogUser = ToBool(user.AuditLogUser);
                roles.IsAuditLogUser = ToBool(user.AuditLogUser);
                roles.IsEMSSupervisorUser = ToBool(user.EMSSupervisorUser);
                
                // The save runs only after every flag has converted, so a single bad flag leaves
                // the stored roles unchanged.
                SecurityFactory.Instance.SaveUserRoles(roles);
            }
            finally
            {
                if (IWTrace.IsExitEnabled)
                    IWTrace.Exit(MethodInfo.GetCurrentMethod(), DateTime.UtcNow, _startUtcTime);
            }
        }

        /// <summary>
        /// Reconciles the user's facility grants with the requested list, then saves the role
        /// flags. The caller's facilities list is modified: entries whose access is unchanged are
        /// removed from it.
        /// </summary>
        public void SaveUserData(User user, List<PermissionFacility> facilities)
        {
            var _startUtcTime = DateTime.UtcNow;
            if (IWTrace.IsEntryEnabled)
                IWTrace.Entry(MethodInfo.GetCurrentMethod(), _startUtcTime);
            try
            {
                // IsSuperUser is overwritten from the security store, so any value the caller set
                // on the incoming User is ignored. That stored value decides whether facility
                // grants are touched.
                user.IsSuperUser = SecurityFactory.Instance.GetUserIsSuperUser(user.UserName);
                if (!user.IsSuperUser)
                {
                    // The current grants are read across all known facilities, giving pFacility
                    // the user's existing read/write entries to diff against.
                    List<Facility> facilityList = FacadeManager.EntityInterface.GetFacilities().ToList();
                    List<PermissionFacility> pFacility = FacadeManager.UserInterface.GetFacilitiesForReadAndWrite(user.UserName, facilityList);
                    List<PermissionFacility> removeItems = new List<PermissionFacility>();
                    // The diff runs only when both lists are non-empty. Otherwise it is skipped:
                    // all existing grants are removed when nothing is requested, and all requested
                    // grants are added when nothing exists.
                    if (pFacility != null && pFacility.Count > 0 && facilities != null && facilities.Count > 0)
                    {
                        PermissionFacility tmpPF = null;
                        foreach (PermissionFacility pf in facilities)
                        {
                            // Facilities are matched by Id.extension, ignoring case. An entry
                            // counts as unchanged only when both ReadAccess and WriteAccess are
                            // equal.
                            tmpPF = pFacility.Where(a => a.Facility.Id.extension.Equals(pf.Facility.Id.extension, StringComparison.InvariantCultureIgnoreCase)).FirstOrDefault();
                            if (tmpPF != null && tmpPF.ReadAccess == pf.ReadAccess && tmpPF.WriteAccess == pf.WriteAccess) //Not changed values, remove from the lists
                            {
                                // An unchanged pair is dropped from both lists. For example, with
                                // existing {A: read+write, B: read} and requested {A: read+write,
                                // C: read}, A leaves both lists, B is left to remove and C is left
                                // to add.
                                pFacility.Remove(tmpPF);
                                removeItems.Add(pf);
                            }
                        }

                        // Removals from facilities are collected and applied after the loop,
                        // because removing from a list while a foreach enumerates it throws
                        // InvalidOperationException.
                        foreach (PermissionFacility rf in removeItems)
                            facilities.Remove(rf);
                    }

                    // Removal runs before addition. A facility whose access changed stays in both
                    // lists, so its old grant is cleared first and then written with the requested
                    // values.
                    if (pFacility != null && pFacility.Count > 0)
                        RemoveUserOperations(user.UserName, pFacility);

                    if (facilities != null && facilities.Count > 0)
                        AddUserOperations(user.UserName, facilities);

                }
                // Roles are saved for super users too, even though their facility grants are left
                // alone.
                SaveUserRoles(user);
            }
            finally
            {
                if (IWTrace.IsExitEnabled)
                    IWTrace.Exit(MethodInfo.GetCurrentMethod(), DateTime.UtcNow, _startUtcTime);
            }
        }

        /// <summary>
        /// Single-facility variant. It clears whatever grants the user holds on user.Facility, then
        /// adds the given facility grant and saves the roles.
        /// </summary>
        public void SaveUserData(User user, PermissionFacility facility)
        {
            var _startUtcTime = DateTime.UtcNow;
            if (IWTrace.IsEntryEnabled)
                IWTrace.Entry(MethodInfo.GetCurrentMethod(), _startUtcTime);
            try
            {
                user.IsSuperUser = SecurityFactory.Instance.GetUserIsSuperUser(user.UserName);
                // Only user.Facility is queried, so grants on other facilities are not read or
                // removed here.
                List<PermissionFacility> pFacility = FacadeManager.UserInterface.GetFacilitiesForReadAndWrite(user.UserName, new List<Facility>() { user.Facility });

                // This removal is not gated on IsSuperUser, while the add below goes through
                // SaveUserFacilities, which skips super users.
                if (pFacility != null && pFacility.Count > 0)
                    RemoveUserOperations(user.UserName, pFacility);

                // A null facility leaves the user with no grant on user.Facility after the removal
                // above.
                if (facility != null)
                    SaveUserFacilities(user, new List<PermissionFacility>() { facility });

                SaveUserRoles(user);
            }
            finally
            {
                if (IWTrace.IsExitEnabled)
                    IWTrace.Exit(MethodInfo.GetCurrentMethod(), DateTime.UtcNow, _startUtcTime);
            }
        }

        /// <summary>
        /// Removes every read/write grant the user holds across all known facilities, and does
        /// nothing for super users. It relies on IsSuperUser already being set on the User.
        /// </summary>
        private void ClearUserFacilities(User user)
        {
            var _startUtcTime = DateTime.UtcNow;
            if (IWTrace.IsEntryEnabled)
                IWTrace.Entry(MethodInfo.GetCurrentMethod(), _startUtcTime);
            try
            {
                if (!user.IsSuperUser)
                {
                    List<Facility> facilityList = FacadeManager.EntityInterface.GetFacilities().ToList();

                    List<PermissionFacility> pFacility = FacadeManager.UserInterface.GetFacilitiesForReadAndWrite(user.UserName, facilityList);

                    if (pFacility != null && pFacility.Count > 0)
                        RemoveUserOperations(user.UserName, pFacility);
                }
            }
            finally
            {
                if (IWTrace.IsExitEnabled)
                    IWTrace.Exit(MethodInfo.GetCurrentMethod(), DateTime.UtcNow, _startUtcTime);
            }

        }

        /// <summary>
        /// Adds the given grants unless the user is a super user. It performs no diff, so it passes
        /// all given entries through as they are.
        /// </summary>
        private void SaveUserFacilities(User user, List<PermissionFacility> facilities)
        {
            var _startUtcTime = DateTime.UtcNow;
            if (IWTrace.IsEntryEnabled)
                IWTrace.Entry(MethodInfo.GetCurrentMethod(), _startUtcTime);
            try
            {
                if (!user.IsSuperUser)
                {
                    AddUserOperations(user.UserName, facilities);
                }
            }
            finally
            {
                if (IWTrace.IsExitEnabled)
                    IWTrace.Exit(MethodInfo.GetCurrentMethod(), DateTime.UtcNow, _startUtcTime);
            }
        }

        /// <summary>
        /// Picks the vocabulary entry whose code is exactly "Yes" or "No". First throws
        /// InvalidOperationException if the YesNo vocabulary lacks that code, so the stored CD
        /// objects themselves are returned rather than new ones.
        /// </summary>
        private static CD CreateStrictDecisionCD(bool value)
        {
            var _startUtcTime = DateTime.UtcNow;
            if (IWTrace.IsEntryEnabled)
                IWTrace.Entry(MethodInfo.GetCurrentMethod(), _startUtcTime);
            try
            {
                return value ? YesNoValues.First(x => x.code == "Yes") : YesNoValues.First(x => x.code == "No");
            }
            finally
            {
                if (IWTrace.IsExitEnabled)
                    IWTrace.Exit(MethodInfo.GetCurrentMethod(), DateTime.UtcNow, _startUtcTime);
            }
        }

        /// <summary>
        /// Each read calls GetVocabulary again, and each CreateStrictDecisionCD call reads it once,
        /// so FillUserData performs ten vocabulary requests.
        /// </summary>
        private static CDList YesNoValues
        {
            get
            {
                var _startUtcTime = DateTime.UtcNow;
                if (IWTrace.IsEntryEnabled)
                    IWTrace.Entry(MethodInfo.GetCurrentMethod(), _startUtcTime);
                try
                {
                    return FacadeManager.VocabularyInterface.GetVocabulary(Vocabulary.YesNo);
                }
                finally
                {
                    if (IWTrace.IsExitEnabled)
                        IWTrace.Exit(MethodInfo.GetCurrentMethod(), DateTime.UtcNow, _startUtcTime);
                }
            }
        }

        /// <summary>
        /// Fills the User's coded role flags from the stored roles. This is the inverse of
        /// SaveUserRoles, so flags produced here round-trip through ToBool.
        /// </summary>
        public void FillUserData(User user)
        {
            var _startUtcTime = DateTime.UtcNow;
            if (IWTrace.IsEntryEnabled)
                IWTrace.Entry(MethodInfo.GetCurrentMethod(), _startUtcTime);
            try
            {
                // Without an Id there is nothing to look up, and a default UserRoles is used. With
                // all flags false, every flag becomes "No".
                UserRoles roles = user.Id != null
                                   ? SecurityFactory.InstanceWindows.GetUserRoles(
                                       user.UserName, user.Id.extension)
                                   : new UserRoles();

                user.EMSUser = CreateStrictDecisionCD(roles.IsEMSUser);
                user.GuestUser = CreateStrictDecisionCD(roles.IsGuestUser);
                user.NationalUser = CreateStrictDecisionCD(roles.IsNationalUser);
                user.RegionalUser = CreateStrictDecisionCD(roles.IsRegionalUser);
                user.SiteUser = CreateStrictDecisionCD(roles.IsSiteUser);
                user.SupportUser = CreateStrictDecisionCD(roles.IsSupportUser);
                user.VisnUser = CreateStrictDecisionCD(roles.IsVisnUser);
                user.AdminUser = CreateStrictDecisionCD(roles.IsAdministrator);
                user.AuditLogUser = CreateStrictDecisionCD(roles.IsAuditLogUser);
                user.EMSSupervisorUser = CreateStrictDecisionCD(roles.IsEMSSupervisorUser);
                // AvailableDomains is always reset to an empty array, dropping any domains the
                // caller had set.
                user.AvailableDomains = new string[] { };
                // The result of CheckUserRoleExists is not used here. The call runs only for a
                // User with an Id, after the flags are filled.
                if (user.Id != null)
                    SecurityFactory.InstanceWindows.CheckUserRoleExists(user.UserName, user.Id.extension);
            }
            finally
            {
                if (IWTrace.IsExitEnabled)
                    IWTrace.Exit(MethodInfo.GetCurrentMethod(), DateTime.UtcNow, _startUtcTime);
            }
        }

        /// <summary>
        /// The flag is taken from the passed User rather than from the session profile. Super users
        /// always get true without asking the security store.
        /// </summary>
        public bool CheckTORSATRAReadPermission(User user, II facilityId)
        {
            var _startUtcTime = DateTime.UtcNow;
            if (IWTrace.IsEntryEnabled)
                IWTrace.Entry(MethodInfo.GetCurrentMethod(), _startUtcTime);
            try
            {
                if (user.IsSuperUser)
                    return true;

                return SecurityFactory.Instance.CheckTORSATRAReadPermission(user.UserName, facilityId);
            }
            finally
            {
                if (IWTrace.IsExitEnabled)
                    IWTrace.Exit(MethodInfo.GetCurrentMethod(), DateTime.UtcNow, _startUtcTime);
            }

        }

        /// <summary>
        /// Mirrors the read check: super users get true, and everyone else is checked against the
        /// security store for the given facility.
        /// </summary>
        public bool CheckTORSATRAWritePermission(User user, II facilityId)
        {
            var _startUtcTime = DateTime.UtcNow;
            if (IWTrace.IsEntryEnabled)
                IWTrace.Entry(MethodInfo.GetCurrentMethod(), _startUtcTime);
            try
            {
                if (user.IsSuperUser)
                    return true;

                return SecurityFactory.Instance.CheckTORSATRAWritePermission(user.UserName, facilityId);
            }
            finally
            {
                if (IWTrace.IsExitEnabled)
                    IWTrace.Exit(MethodInfo.GetCurrentMethod(), DateTime.UtcNow, _startUtcTime);
            }

        }

        public List<PermissionFacility> GetFacilitiesForReadAndWrite(string userName, List<Facility> facilities)
        {
            var _startUtcTime = DateTime.UtcNow;
            if (IWTrace.IsEntryEnabled)
                IWTrace.Entry(MethodInfo.GetCurrentMethod(), _startUtcTime);
            try
            {
                return SecurityFactory.Instance.GetFacilitiesForReadAndWrite(userName, facilities);
            }
            finally
            {
                if (IWTrace.IsExitEnabled)
                    IWTrace.Exit(MethodInfo.GetCurrentMethod(), DateTime.UtcNow, _startUtcTime);
            }
        }

        /// <summary>
        /// Returns the facilities the user can read. A SuperUser gets the given facilities back unchanged.
        /// </summary>
        /// <param name="user"></param>
        /// <param name="facilities"></param>
        /// <returns></returns>
        public List<Facility> GetFacilitiesWithReadAccess(User user, List<Facility> facilities)
        {
            var _startUtcTime = DateTime.UtcNow;
            if (IWTrace.IsEntryEnabled)
                IWTrace.Entry(MethodInfo.GetCurrentMethod(), _startUtcTime);
            try
            {
                // The same list instance is returned, not a copy, so changes the caller makes to
                // the result also change the input.
                if (user.IsSuperUser)
                    return facilities;

                return SecurityFactory.Instance.GetFacilitiesWithReadAccess(user.UserName, facilities);
            }
            finally
            {
                if (IWTrace.IsExitEnabled)
                    IWTrace.Exit(MethodInfo.GetCurrentMethod(), DateTime.UtcNow, _startUtcTime);
            }
        }

        public List<User> GetUsersByRole(string roleName)
        {
            var _startUtcTime = DateTime.UtcNow;
            if (IWTrace.IsEntryEnabled)
                IWTrace.Entry(MethodInfo.GetCurrentMethod(), _startUtcTime);
            try
            {
                return SecurityFactory.Instance.GetUsersByRole(roleName);
            }
            finally
            {
                if (IWTrace.IsExitEnabled)
                    IWTrace.Exit(MethodInfo.GetCurrentMethod(), DateTime.UtcNow, _startUtcTime);
            }
        }

        public List<User> GetUsersByRoleAndFacility(string roleName, II facilityId)
        {
            var _startUtcTime = DateTime.UtcNow;
            if (IWTrace.IsEntryEnabled)
                IWTrace.Entry(MethodInfo.GetCurrentMethod(), _startUtcTime);
            try
            {
                return SecurityFactory.Instance.GetUsersByRoleAndFacility(roleName, facilityId);
            }
            finally
            {
                if (IWTrace.IsExitEnabled)
                    IWTrace.Exit(MethodInfo.GetCurrentMethod(), DateTime.UtcNow, _startUtcTime);
            }
        }

        /// <summary>
        /// Records a logged-in session through the bed-manager client. A null facility or VISN is
        /// stored as a null Id instead of failing.
        /// </summary>
        public void InsertLoggedUser(string sessionId, string userName, Facility facility, Visn visn)
        {
            var _startUtcTime = DateTime.UtcNow;
            if (IWTrace.IsEntryEnabled)
                IWTrace.Entry(MethodInfo.GetCurrentMethod(), _startUtcTime);
            try
            {

                TORSATRAFactory.BedManagerOperationsClient.InsertLoggedUsers(new TORSATRA.DataContracts.LoggedUser()
                {
                    SessionId = sessionId,
                    UserName = userName,
                    FacilityId = facility != null ? facility.Id : null,
                    VisnId = visn != null ? visn.Id : null
                });
            }
            finally {
                if (IWTrace.IsExitEnabled)
                    IWTrace.Exit(MethodInfo.GetCurrentMethod(), DateTime.UtcNow, _startUtcTime);
            }
        }

        /// <summary>
        /// Counts logged-in users per key. With a comma-separated facility list, the keys are those
        /// facility ids; with a null or empty list, the keys are the ids of all VISNs.
        /// </summary>
        public Dictionary<string, int> GetLoggedUsersCount(string domainId, string facilityIdList)
        {
            var _startUtcTime = DateTime.UtcNow;
            if (IWTrace.IsEntryEnabled)
                IWTrace.Entry(MethodInfo.GetCurrentMethod(), _startUtcTime);
            try
            {
                Dictionary<string, int> dic = new Dictionary<string, int>();

                bool hasList = false;
                // Only null or empty input selects the VISN branch. A whitespace-only string still
                // counts as a list.
                if (!string.IsNullOrEmpty(facilityIdList))
                {
                    hasList = true;
                }

                List<string> facilityKeys = new List<string>();
                if (hasList)
                {
                    // Items are lower-cased but not trimmed, so "F1, F2" produces the keys "f1"
                    // and " f2". Repeated ids such as "F1,f1" produce a duplicate key, and
                    // Dictionary.Add then throws ArgumentException.
                    foreach (string item in facilityIdList.Split(','))
                    {
                        facilityKeys.Add(item.ToLower());
                    }
                }
                else 
                {
                    List<Visn> vList = FacadeManager.EntityInterface.GetVisns().ToList();
                    foreach (Visn item in vList)
                    {
                        facilityKeys.Add(item.Id.extension.ToLower());
                    }
                }

                // The raw facilityIdList, possibly null or empty, is passed straight to the
                // service along with domainId.
                List<LoggedUser> loggedUserCount = TORSATRAFactory.BedManagerOperationsClient.GetLoggedUsers(domainId, facilityIdList);
                foreach (string key in facilityKeys)
                {
                    // Keys are lower-case but the stored extensions are compared without changing
                    // case. For example, list "F1,F2" with users at "f1", "f1" and "F2" yields
                    // {"f1": 2, "f2": 0}.
                    if (hasList)
                        dic.Add(key, loggedUserCount.Where(a => a.FacilityId.extension == key).ToList().Count);
                    else
                        dic.Add(key, loggedUserCount.Where(a => a.VisnId != null && a.VisnId.extension == key).ToList().Count);
                }

                return dic;
            }
            finally
            {
                if (IWTrace.IsExitEnabled)
                    IWTrace.Exit(MethodInfo.GetCurrentMethod(), DateTime.UtcNow, _startUtcTime);
            }
        }

        public void DeleteEmsStaff(II emsStaffId)
        {
            var _startUtcTime = DateTime.UtcNow;
            if (IWTrace.IsEntryEnabled)
                IWTrace.Entry(MethodInfo.GetCurrentMethod(), _startUtcTime);
            try
            {
                TORSATRAFactory.BedManagerOperationsClient.DeleteEmsStaff(emsStaffId);
            }
            finally {
                if (IWTrace.IsExitEnabled)
                    IWTrace.Exit(MethodInfo.GetCurrentMethod(), DateTime.UtcNow, _startUtcTime);
            }
        }

        public void CreateEmsStaff(Data.EmsStaff emsStaff)
        {
            var _startUtcTime = DateTime.UtcNow;
            if (IWTrace.IsEntryEnabled)
                IWTrace.Entry(MethodInfo.GetCurrentMethod(), _startUtcTime);
            try
            {
                // The facade object is converted to the service data contract before the create
                // call.
                TORSATRAFactory.BedManagerOperationsClient.CreateEmsStaff(emsStaff.ToDataContract());
            }
            finally {
                if (IWTrace.IsExitEnabled)
                    IWTrace.Exit(MethodInfo.GetCurrentMethod(), DateTime.UtcNow, _startUtcTime);
            }
        }

        public void UpdateEmsStaff(Data.EmsStaff emsStaff)
        {
            var _startUtcTime = DateTime.UtcNow;
            if (IWTrace.IsEntryEnabled)
                IWTrace.Entry(MethodInfo.GetCurrentMethod(), _startUtcTime);
            try
            {
                TORSATRAFactory.BedManagerOperationsClient.UpdateEmsStaff(emsStaff.ToDataContract());
            }
            finally {
                if (IWTrace.IsExitEnabled)
                    IWTrace.Exit(MethodInfo.GetCurrentMethod(), DateTime.UtcNow, _startUtcTime);
            }
        }

        public Data.EmsStaff GetEmsStaff(II emsStaffId)
        {
            var _startUtcTime = DateTime.UtcNow;
            if (IWTrace.IsEntryEnabled)
                IWTrace.Entry(MethodInfo.GetCurrentMethod(), _startUtcTime);
            try
            {
                // The staff record is converted back to the facade type. Its Facility is then
                // replaced by the full record fetched by Id through the EIS WCF instance, so only
                // the Id from the stored record is kept.
                Data.EmsStaff emsStaff = TORSATRAFactory.BedManagerOperationsClient.GetEmsStaff(emsStaffId).ToFacadeContract();
                if (emsStaff.Facility != null)
                    emsStaff.Facility = EISFactory.InstanceFromWCF.GetFacility(emsStaff.Facility.Id);

                return emsStaff;
            }
            finally {
                if (IWTrace.IsExitEnabled)
                    IWTrace.Exit(MethodInfo.GetCurrentMethod(), DateTime.UtcNow, _startUtcTime);
            }
        }

        public List<Data.EmsStaff> FilterEmsStaff(Data.Facility facility)
        {
            var _startUtcTime = DateTime.UtcNow;
            if (IWTrace.IsEntryEnabled)
                IWTrace.Entry(MethodInfo.GetCurrentMethod(), _startUtcTime);
            try
            {
                // Staff are queried by facility Id only. The passed Facility object is then
                // assigned to every item, so all items share that one instance.
                List<Data.EmsStaff> items = TORSATRAFactory.BedManagerQueryClient.FilterEmsStaff(facility.Id).Select(a => a.ToFacadeContract()).ToList();
                foreach (var item in items)
                    item.Facility = facility;

                return items;
            }
            finally {
                if (IWTrace.IsExitEnabled)
                    IWTrace.Exit(MethodInfo.GetCurrentMethod(), DateTime.UtcNow, _startUtcTime);
            }
        }

        /// <summary>
        /// Returns true when at least one of the ten role flags is set. A User without an Id gets a
        /// default UserRoles and therefore returns false.
        /// </summary>
        public bool CheckUserHasRole(User user) 
        {
            var _startUtcTime = DateTime.UtcNow;
            if (IWTrace.IsEntryEnabled)
                IWTrace.Entry(MethodInfo.GetCurrentMethod(), _startUtcTime);
            try
            {
                UserRoles roles = user.Id != null
                                   ? SecurityFactory.InstanceWindows.GetUserRoles(
                                       user.UserName, user.Id.extension)
                                   : new UserRoles();

                return roles.IsGuestUser || roles.IsEMSUser || roles.IsNationalUser || roles.IsRegionalUser || roles.IsSiteUser || roles.IsSupportUser || roles.IsVisnUser || roles.IsAdministrator || roles.IsAuditLogUser || roles.IsEMSSupervisorUser;
            }
            finally
            {
                if (IWTrace.IsExitEnabled)
                    IWTrace.Exit(MethodInfo.GetCurrentMethod(), DateTime.UtcNow, _startUtcTime);
            }

        }
    }
}
