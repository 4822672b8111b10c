/*
 * Reads and changes users, roles and facility permissions in the policy administration service,
 * and keeps the shared cache in step with each change. Every reading path first obtains the cache
 * through Cache, which fills it under a static lock; role lists and permission definitions are
 * then looked up locally, and only user lookups and changes go to the service. Writes go to the
 * service first and are mirrored into the cache afterwards, so a service call that throws leaves
 * the cache unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using MinoTia.HL7.ITS;
using MinoTia.Security.Authorization;
using MinoTia.Security.Authorization.PolicyAdministrationPoint;
using TORSATRA.Facade.Data;
using PapUser = MinoTia.Security.Authorization.User;
using User = TORSATRA.Facade.Data.User;

namespace TORSATRA.ServicesWrapper.Security
{
    /// <summary>
    /// Answers from the shared SecurityCache where it holds the data (filled on first need) and
    /// through the policy administration client otherwise. A facility right is a role holding the
    /// organization permission "Read" or "Write" in the facility's policy; each user has a
    /// personal role named after the user name that carries the user's own rights.
    /// </summary>
    internal class SecurityWrapper : ISecurityWrapper
    {
        /// <summary>
        /// Resource type of the facility policies and permission definitions; a null definition
        /// list for it is also how Cache recognizes an unfilled cache.
        /// </summary>
        private const string ORGANIZATION_RESOURCE_TYPE = "HL7-RIM-V3-ORGANIZATION";
        private const string SUPER_USERS_ROLE = "SuperUsers";
        /// <summary>
        /// Static, so fills are serialized across all wrapper instances that share the cache.
        /// </summary>
        private static readonly object fillLock = new object();
        private readonly bool _forwardSession;
        /// <summary>
        /// Created lazily by AdministrativeFunctionsClient and replaced once it has faulted.
        /// </summary>
        private AdministrativeFunctionsClient _client;

        internal SecurityWrapper(bool forwardSession)
        {
            _forwardSession = forwardSession;
        }

        public IAdministrativeFunctions AdministrativeFunctionsClient
        {
            get
            {
                // Read once into a local, so the check and the returned value refer to the same
                // client.
                var client = _client;
                // A faulted WCF channel cannot be used again, so a new client is created with the
                // same session-forwarding setting.
                if (client == null || client.State == CommunicationState.Faulted)
                    _client = client = SecurityFactory.CreateClient(_forwardSession);
                return client;
            }
        }

        /// <summary>The cache, filled first when it holds no permission definitions yet.</summary>
        private SecurityCache Cache
        {
            get
            {
                // A SecurityCache object is created on every access, but the check and FillCache
                // run inside the lock, so two first callers never fill at the same time; an empty
                // definition list counts as filled.
                var cache = new SecurityCache(this);
                lock (fillLock)
                {
                    if (cache.GetPermissionsByResourceType(ORGANIZATION_RESOURCE_TYPE) == null)
                        cache.FillCache();
                }
                return cache;
            }
        }

        #region Domains
        public string GetCurrentDomain()
        {
            var cache = new SecurityCache(this);
            // Fetched once; later calls answer from the cache.
            if (cache.GetCurrentDomain() == null)
                cache.CacheCurrentDomain();
            return cache.GetCurrentDomain();
        }

        public IEnumerable<string> GetAvailableDomains()
        {
            var cache = new SecurityCache(this);
            // Both null and empty trigger a fetch, so an empty domain list is fetched again on
            // every call.
            if (cache.GetAvailableDomains() == null || cache.GetAvailableDomains().Count == 0)
                cache.CacheAvailableDomains();
            return cache.GetAvailableDomains();
        }

        public IEnumerable<string> GetAvailableDomains(string userName, string userId)
        {
            // Looked up by userId; a null answer becomes an empty list.
            return AdministrativeFunctionsClient.GetUserDomains(userId) ?? new List<string>();
        }

        public void SetAvailableDomains(string userName, string userId, string[] domains)
        {
            // Replaces the user's domains with the array given; a null array makes ToList throw.
            AdministrativeFunctionsClient.SetUserDomains(userId, domains.ToList());
        }

        public List<string> GetActiveDirectoryDomains()
        {
            var cache = new SecurityCache(this);
            if (cache.GetDomainsOrWorkGroups() == null)
                cache.CacheDomainsOrWorkGroups();
            // Returned as a copy, so the caller cannot change the cached list; null becomes an
            // empty list.
            return new List<string>(cache.GetDomainsOrWorkGroups() ?? new List<string>());
        }
        #endregion

        #region Users
        public User GetDefaultUserProfile()
        {
            string domain = GetCurrentDomain();
            // The profile is built locally, not read from the service: the root is the current
            // domain, and both the extension and the name are Default.
            return new User { Id = new II(domain, "Default"), UserName = "Default", Domain = domain };
        }

        public User GetUser(string userId)
        {
            // ToUser turns an unknown user (null) into null.
            return ToUser(AdministrativeFunctionsClient.GetUser(userId));
        }

        public User GetUserByUserName(string userName)
        {
            return ToUser(AdministrativeFunctionsClient.GetUserByName(userName));
        }

        public bool GetUserIsSuperUser(string userName)
        {
            PapUser user = AdministrativeFunctionsClient.GetUserByName(userName);
            // False for an unknown user; the role name must match SuperUsers exactly, including
            // case.
            return user != null && RolesOfUser(Cache, user.Id).Any(r => r.Name == SUPER_USERS_ROLE);
        }

        public IList<User> SearchUsers(string domain, string userName)
        {
            return (AdministrativeFunctionsClient.SearchUsers(domain, userName) ?? new List<PapUser>()).Select(ToUser).ToList();
        }

        public List<User> GetUsersByRole(string roleName)
        {
            // An unknown role name yields an empty list without a service call.
            Role role = Cache.GetRoleByName(roleName);
            if (role == null)
                return new List<User>();
            return (AdministrativeFunctionsClient.GetUsersByRole(role.Id) ?? new List<PapUser>()).Select(ToUser).ToList();
        }

        public List<User> GetUsersByRoleAndFacility(string roleName, II facilityId)
        {
            // Each user of the role is checked for Read at the facility, and every check looks the
            // user up by name again.
            return GetUsersByRole(roleName).Where(u => CheckTORSATRAReadPermission(u.UserName, facilityId)).ToList();
        }

        private static User ToUser(PapUser user)
        {
            // The II carries the domain as root and the service user id as extension.
            return user == null ? null : new User { Id = new II(user.Domain, user.Id), UserName = user.Name, Domain = user.Domain };
        }
        #endregion

        #region Roles
        public List<string> GetAllUserRoles()
        {
            PapUser user = AdministrativeFunctionsClient.GetCurrentUser();
            if (user == null)
                return new List<string>();
            // The roles of the user the service reports as current, returned by name only.
            return RolesOfUser(Cache, user.Id).Select(r => r.Name).ToList();
        }

        public UserRoles GetUserRoles(string userName, string userId)
        {
            // Each flag is an exact, case-sensitive role-name test; roles outside these ten names,
            // such as the personal role, leave no trace in the result.
            var names = new HashSet<string>(RolesOfUser(Cache, userId).Select(r => r.Name));
            return new UserRoles
            {
                UserName = userName,
                UserId = userId,
                IsEMSUser = names.Contains("EmsStaff"),
                IsGuestUser = names.Contains("Guests"),
                IsNationalUser = names.Contains("NationalUsers"),
                IsRegionalUser = names.Contains("RegionalUsers"),
                IsSiteUser = names.Contains("SiteUsers"),
                IsSupportUser = names.Contains("SupportUsers"),
                IsVisnUser = names.Contains("VisnUsers"),
                IsAdministrator = names.Contains("Administrators"),
                IsAuditLogUser = names.Contains("AuditLogUsers"),
                IsEMSSupervisorUser = names.Contains("EMSSupervisorUsers")
            };
        }

        public void SaveUserRoles(UserRoles roles)
        {
            // The same ten role names as in GetUserRoles, each paired with the flag that decides
            // it.
            var flags = new Dictionary<string, bool>
            {
                { "EmsStaff", roles.IsEMSUser }, { "Guests", roles.IsGuestUser }, { "NationalUsers", roles.IsNationalUser },
                { "RegionalUsers", roles.IsRegionalUser }, { "SiteUsers", roles.IsSiteUser }, { "SupportUsers", roles.IsSupportUser },
                { "VisnUsers", roles.IsVisnUser }, { "Administrators", roles.IsAdministrator }, { "AuditLogUsers", roles.IsAuditLogUser },
                { "EMSSupervisorUsers", roles.IsEMSSupervisorUser }
            };
            SecurityCache cache = Cache;
            // Roles outside the ten managed names, such as the personal role, are kept; the
            // managed ones are rebuilt from the flags. Example: roles {SiteUsers, personal role}
            // with only IsAdministrator set give {personal role, Administrators}.
            List<Role> kept = RolesOfUser(cache, roles.UserId).Where(r => !flags.ContainsKey(r.Name)).ToList();
            // A flagged role that the cache does not know is skipped without error.
            kept.AddRange(flags.Where(f => f.Value).Select(f => cache.GetRoleByName(f.Key)).Where(r => r != null));
            // The list sent replaces all of the user's roles, so kept must already hold every role
            // that should stay.
            AdministrativeFunctionsClient.SetUserRoles(roles.UserId, kept.Select(r => r.Id).ToList());
            // The cache mirrors the service only after the call has returned.
            cache.CacheUserRoles(new PapUser { Id = roles.UserId, Name = roles.UserName }, kept);
            // The cached permissions were derived from the old roles, so they are dropped and
            // CheckPermission reloads them.
            cache.ClearUserPermissionsCache(roles.UserName);
        }

        public void CheckUserRoleExists(string userName, string userId)
        {
            SecurityCache cache = Cache;
            // The personal role is found by the user name itself.
            Role role = cache.GetRoleByName(userName);
            if (role == null)
            {
                // Created in the service first, then added to the cache with the id the service
                // assigned.
                role = AdministrativeFunctionsClient.CreateRole(new Role { Name = userName, Description = "Rights of " + userName });
                cache.CacheNewRole(role);
            }
            List<Role> roles = RolesOfUser(cache, userId);
            // Nothing is sent when the user already has the role, so repeating the call changes
            // nothing.
            if (!roles.Any(r => r.Id == role.Id))
            {
                roles = roles.Concat(new[] { role }).ToList();
                // SetUserRoles replaces the whole list, so it is sent all the current roles plus
                // the new one.
                AdministrativeFunctionsClient.SetUserRoles(userId, roles.Select(r => r.Id).ToList());
                cache.CacheUserRoles(new PapUser { Id = userId, Name = userName }, roles);
            }
        }

        /// <summary>The user's roles, from the cache or else from the service (then cached).</summary>
        private List<Role> RolesOfUser(SecurityCache cache, string userId)
        {
            // Null means not cached; an empty list is cached and treated as known.
            List<Role> roles = cache.GetUserRoles(userId);
            if (roles == null)
            {
                roles = AdministrativeFunctionsClient.GetUserRoles(userId) ?? new List<Role>();
                // Cached under the id only, because the name is not known here.
                cache.CacheUserRoles(new PapUser { Id = userId }, roles);
            }
            return roles;
        }
        #endregion

        #region Permissions
        public bool CheckPermission(string loginName, string permission)
        {
            SecurityCache cache = Cache;
            // Permissions are cached by login name, separately from roles.
            List<Permission> permissions = cache.GetUserPermissionsCache(loginName);
            if (permissions == null)
            {
                PapUser user = AdministrativeFunctionsClient.GetUserByName(loginName);
                // Permissions are added to the cache one at a time; an unknown user adds none.
                if (user != null)
                    (AdministrativeFunctionsClient.GetUserPermissions(user.Id) ?? new List<Permission>()).ForEach(p => cache.AddUserPermissionsToCache(loginName, p));
                permissions = cache.GetUserPermissionsCache(loginName) ?? new List<Permission>();
            }
            string domain = GetCurrentDomain();
            // Operation must equal the permission name exactly, while ResourceExtension is
            // compared with the current domain ignoring case.
            return permissions.Any(p => p.Operation == permission && string.Equals(p.ResourceExtension, domain, StringComparison.InvariantCultureIgnoreCase));
        }

        public bool CheckTORSATRAReadPermission(string userName, II facilityId)
        {
            // Only the extension of facilityId takes part; its root is ignored.
            return Holds(Cache, RoleIdsOfUserName(userName), facilityId.extension, "Read");
        }

        public bool CheckTORSATRAWritePermission(string userName, II facilityId)
        {
            return Holds(Cache, RoleIdsOfUserName(userName), facilityId.extension, "Write");
        }

        public IEnumerable<UserOperations> GetUserOperations(II facilityId)
        {
            SecurityCache cache = Cache;
            // Keyed by user name ignoring case, so a user reached through several roles gets one
            // entry.
            var operations = new Dictionary<string, UserOperations>(StringComparer.InvariantCultureIgnoreCase);
            Role_Resource policy = PolicyOf(cache, facilityId.extension);
            // A facility with no policy, or no role list, gives an empty result.
            foreach (Role role in policy == null || policy.RoleList == null ? new List<Role>() : policy.RoleList)
            {
                foreach (PapUser user in AdministrativeFunctionsClient.GetUsersByRole(role.Id) ?? new List<PapUser>())
                {
                    if (!operations.ContainsKey(user.Name))
                        operations.Add(user.Name, new UserOperations { UserName = user.Name });
                    // Rights accumulate with OR: a user in one role granting Read and another
                    // granting Write ends with both set to true.
                    operations[user.Name].ReadAccess |= Grants(cache, role, "Read");
                    operations[user.Name].WriteAccess |= Grants(cache, role, "Write");
                }
            }
            return operations.Values.ToList();
        }

        public void AddUserOperations(string userName, List<PermissionFacility> facilities)
        {
            PapUser user = AdministrativeFunctionsClient.GetUserByName(userName);
            // The user must exist in the service, since its Id is read directly. The personal role
            // is created or attached before SetPolicies looks it up by name.
            CheckUserRoleExists(userName, user.Id);
            SetPolicies(userName, facilities, false);
        }

        public void RemoveUserOperations(string userName, List<PermissionFacility> facilities)
        {
            // Without a personal role there is nothing to take away, so no call is made.
            if (Cache.GetRoleByName(userName) != null)
                SetPolicies(userName, facilities, true);
        }

        public List<PermissionFacility> GetFacilitiesForReadAndWrite(string userName, List<Facility> facilities)
        {
            SecurityCache cache = Cache;
            // Role ids are fetched once and reused for every facility.
            List<string> roleIds = RoleIdsOfUserName(userName);
            // Facilities where the user has neither right are left out of the result.
            return facilities.Select(f => new PermissionFacility { Facility = f, ReadAccess = Holds(cache, roleIds, f.Id.extension, "Read"), WriteAccess = Holds(cache, roleIds, f.Id.extension, "Write") })
                .Where(p => p.ReadAccess || p.WriteAccess).ToList();
        }

        public List<Facility> GetFacilitiesWithReadAccess(string userName, List<Facility> facilities)
        {
            SecurityCache cache = Cache;
            List<string> roleIds = RoleIdsOfUserName(userName);
            return facilities.Where(f => Holds(cache, roleIds, f.Id.extension, "Read")).ToList();
        }

        /// <summary>Gives (or takes away) the personal role's rights in each facility's policy.</summary>
        private void SetPolicies(string userName, List<PermissionFacility> facilities, bool isRemove)
        {
            SecurityCache cache = Cache;
            Role role = cache.GetRoleByName(userName);
            // Definitions are read once; both must exist in the cache when any facility asks for
            // that right.
            DefinitionBase read = Definition(cache, "Read"), write = Definition(cache, "Write");
            foreach (PermissionFacility facility in facilities)
            {
                var permissionIds = new List<string>();
                // Removal sends an empty permission list; otherwise the list holds one id per
                // right requested. Example: ReadAccess true and WriteAccess false give [read.Id].
                if (!isRemove && facility.ReadAccess)
                    permissionIds.Add(read.Id);
                if (!isRemove && facility.WriteAccess)
                    permissionIds.Add(write.Id);
                // The facility's II root and extension identify the policy resource, together with
                // the organization resource type and the role.
                AdministrativeFunctionsClient.SetPolicy(facility.Facility.Id.root, facility.Facility.Id.extension, ORGANIZATION_RESOURCE_TYPE, role.Id, permissionIds);
            }
            // The cache is updated for all facilities at once, after every service call has
            // returned.
            cache.ManagePoliciesForOrganizationsByRole(role, facilities, isRemove, read, write);
        }

        private List<string> RoleIdsOfUserName(string userName)
        {
            PapUser user = AdministrativeFunctionsClient.GetUserByName(userName);
            // An unknown user name gives no role ids, so every Holds test returns false.
            return user == null ? new List<string>() : RolesOfUser(Cache, user.Id).Select(r => r.Id).ToList();
        }

        /// <summary>Whether one of the roles holds the named permission in the facility's policy.</summary>
        private static bool Holds(SecurityCache cache, List<string> roleIds, string facilityExtension, string permissionName)
        {
            Role_Resource policy = PolicyOf(cache, facilityExtension);
            // The policy role must be one of the user's roles, and that entry in the facility's
            // policy must carry the permission.
            return policy != null && policy.RoleList != null && policy.RoleList.Any(r => roleIds.Contains(r.Id) && Grants(cache, r, permissionName));
        }

        private static bool Grants(SecurityCache cache, Role policyRole, string permissionName)
        {
            DefinitionBase definition = Definition(cache, permissionName);
            // A permission missing from the cache's definitions counts as not granted.
            return definition != null && policyRole.Permissions != null && policyRole.Permissions.Contains(definition.Id);
        }

        private static Role_Resource PolicyOf(SecurityCache cache, string facilityExtension)
        {
            // Facilities are matched by extension ignoring case, and the first match wins.
            return (cache.GetPoliciesForOrganizations() ?? new List<Role_Resource>())
                .FirstOrDefault(p => string.Equals(p.Extension, facilityExtension, StringComparison.InvariantCultureIgnoreCase));
        }

        private static DefinitionBase Definition(SecurityCache cache, string name)
        {
            // Definition names are matched exactly, so Read and Write must be spelled as stored.
            return (cache.GetPermissionsByResourceType(ORGANIZATION_RESOURCE_TYPE) ?? new List<DefinitionBase>()).FirstOrDefault(d => d.Name == name);
        }
        #endregion
    }
}
