/*
 * Keeps process-wide copies of authorization data (domains, permissions by resource type,
 * organization policies, roles, per-user roles and per-user permissions) so callers can read them
 * without asking the administrative client each time. All data sits in static fields guarded by
 * one static reader/writer lock, so every SecurityCache instance sees the same data; an instance
 * only supplies the ISecurityWrapper used to reload it. FillCache clears everything and then
 * reloads domains, resource-type permissions, organization policies and roles. Narrower Cache*
 * methods refresh one piece, and the Manage/Add/Clear methods edit cached entries in place. Some
 * getters read under the lock and return copies, while others return the stored objects directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using MinoTia.Security.Authorization.PolicyAdministrationPoint;
using MinoTia.Security.Authorization;
using TORSATRA.ServicesWrapper.EIS;

namespace TORSATRA.ServicesWrapper.Security
{
    internal class SecurityCache
    {
        #region fields
        private const string DOMAIN_RESOURCE_TYPE = "HL7-RIM-V3-DOMAIN";
        private const string ORGANIZATION_RESOURCE_TYPE = "HL7-RIM-V3-ORGANIZATION";
        private const string OPERATIONS_RESOURCE_EXTENSION = "HM3Services";
        /// <summary>
        /// Static and created with the default recursion policy, so a thread that already holds the
        /// write lock cannot enter it again; methods that need to reload data release it first.
        /// </summary>
        private static readonly ReaderWriterLockSlim cacheLock = new ReaderWriterLockSlim();
        /// <summary>
        /// Only per-instance state; the cached data is static, so whichever instance last called a
        /// Cache* method decides which client the shared data came from.
        /// </summary>
        private ISecurityWrapper _SecurityWrapper;

        private static List<string> _domains = new List<string>();
        /// <summary>
        /// Starts as null rather than an empty list, and FlushCache sets it back to null, so
        /// callers of GetDomainsOrWorkGroups must handle null until a reload runs.
        /// </summary>
        private static List<string> _domainsOrWorkGroups = null;
        private static string _currentDomain;
        /// <summary>
        /// Case-insensitive keys: a lookup for "hl7-rim-v3-domain" finds the entry stored under
        /// DOMAIN_RESOURCE_TYPE.
        /// </summary>
        private static Dictionary<string, List<DefinitionBase>> _permissionsByResourceType = new Dictionary<string, List<DefinitionBase>>(StringComparer.InvariantCultureIgnoreCase);
        private static List<Role_Resource> _policiesByOrganizations = new List<Role_Resource>();
        /// <summary>
        /// Keyed by role name, ignoring case, so "Admin" and "ADMIN" share one slot.
        /// </summary>
        private static Dictionary<string, Role> _rolesByNames = new Dictionary<string, Role>(StringComparer.InvariantCultureIgnoreCase);
        private static Dictionary<string, List<Role>> _userRoles = new Dictionary<string, List<Role>>(StringComparer.InvariantCultureIgnoreCase);
        /// <summary>
        /// Maps a user name, ignoring case, to the permissions recorded through
        /// AddUserPermissionsToCache.
        /// </summary>
        private static Dictionary<string, List<Permission>> _userPermissionsCache = new Dictionary<string, List<Permission>>(StringComparer.InvariantCultureIgnoreCase);
        #endregion

        #region constructors
        internal SecurityCache(ISecurityWrapper SecurityWrapper)
        {
            _SecurityWrapper = SecurityWrapper;
        }
        #endregion

        #region internal methods

        /// <summary>
        /// Empties the shared collections in place, so any list or dictionary a caller got from a
        /// getter earlier is emptied too. The two fields that have no collection to clear are set
        /// to null instead.
        /// </summary>
        internal void FlushCache()
        {
            cacheLock.EnterWriteLock();
            try
            {
                if (_domains != null && _domains.Count > 0)
                {
                    _domains.Clear();
                }
                if (_permissionsByResourceType != null && _permissionsByResourceType.Count > 0)
                {
                    _permissionsByResourceType.Clear();
                }
                if (_policiesByOrganizations != null && _policiesByOrganizations.Count > 0)
                {
                    _policiesByOrganizations.Clear();
                }
                if (_rolesByNames != null && _rolesByNames.Count > 0)
                {
                    _rolesByNames.Clear();
                }
                if (_userRoles != null && _userRoles.Count > 0)
                {
                    _userRoles.Clear();
                }
                if (_userPermissionsCache != null && _userPermissionsCache.Count > 0)
                {
                    _userPermissionsCache.Clear();
                }
                _domainsOrWorkGroups = null;
                _currentDomain = null;
            }
            finally
            {
                cacheLock.ExitWriteLock();
            }
        }

        internal void FillCache()
        {
            // Must run before entering the write lock here, because FlushCache takes and releases
            // the same non-recursive lock itself.
            FlushCache();
            cacheLock.EnterWriteLock();
            try
            {
                // Add the domains...
                _domains = _SecurityWrapper.AdministrativeFunctionsClient.GetAvailableDomains();
                _currentDomain = _SecurityWrapper.AdministrativeFunctionsClient.GetCurrentDomain();
                _domainsOrWorkGroups = _SecurityWrapper.AdministrativeFunctionsClient.GetDomains();

                // Add permissions by resource type...
                _permissionsByResourceType.Add(DOMAIN_RESOURCE_TYPE,
                    _SecurityWrapper.AdministrativeFunctionsClient.GetPermissionsByResourceType(DOMAIN_RESOURCE_TYPE));
                // Add cannot collide with an existing key because FlushCache just cleared the
                // dictionary. Only these two resource types are loaded, so any other type returns
                // null from GetPermissionsByResourceType.
                _permissionsByResourceType.Add(ORGANIZATION_RESOURCE_TYPE,
                    _SecurityWrapper.AdministrativeFunctionsClient.GetPermissionsByResourceType(ORGANIZATION_RESOURCE_TYPE));
                
                // Get organizations...
                var facilities = EISFactory.InstanceFromWCF.GetFacilities().ToList();

                #region Get permissions by organization
                // Builds one request for all facilities as repeating "root;extension;type;"
                // triples. For example, two facilities with root R and extensions A and B give
                // "R;A;HL7-RIM-V3-ORGANIZATION;R;B;HL7-RIM-V3-ORGANIZATION;". With no facilities,
                // an empty string is sent.
                StringBuilder bulkPolicyString = new StringBuilder();
                foreach (var facility in facilities)
                {
                    bulkPolicyString.Append(facility.Id.root);
                    bulkPolicyString.Append(";");
                    bulkPolicyString.Append(facility.Id.extension);
                    bulkPolicyString.Append(";");
                    bulkPolicyString.Append(ORGANIZATION_RESOURCE_TYPE);
                    bulkPolicyString.Append(";");
                }
                // Replaces the list object instead of filling the cleared one, so references taken
                // before the reload keep pointing at the old, emptied list.
                _policiesByOrganizations = _SecurityWrapper.AdministrativeFunctionsClient.GetBulkPolicies(bulkPolicyString.ToString());
                #endregion

                #region get all the roles and permissions
                List<Role> roles = _SecurityWrapper.AdministrativeFunctionsClient.GetRoles(false);
                foreach (var r in roles)
                {
                    // Add throws if two returned roles have names equal when case is ignored,
                    // because the dictionary's keys ignore case.
                    _rolesByNames.Add(r.Name, r);
                }
                #endregion
            }
            finally
            {
                cacheLock.ExitWriteLock();
            }
        }

        internal List<string> GetAvailableDomains()
        {
            // Returns the stored list itself without taking the lock.
            return _domains;
        }

        /// <summary>
        /// Looks up the key without the lock and returns the cached list itself, or null when the
        /// type was never loaded.
        /// </summary>
        internal List<DefinitionBase> GetPermissionsByResourceType(string resourceType)
        {
            if (_permissionsByResourceType.ContainsKey(resourceType))
            {
                return _permissionsByResourceType[resourceType];
            }
            else
            {
                return null;
            }
        }

        internal List<Role_Resource> GetPoliciesForOrganizations()
        {
            return _policiesByOrganizations;
        }

        /// <summary>
        /// Returns null for an unknown name; the match ignores case.
        /// </summary>
        internal Role GetRoleByName(string name)
        {
            if (_rolesByNames.ContainsKey(name))
            {
                return _rolesByNames[name];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Copies the values under a read lock, so the returned list is the caller's own and later
        /// cache changes do not alter it.
        /// </summary>
        internal List<Role> GetRoles()
        {
            List<Role> roles = new List<Role>();
            cacheLock.EnterReadLock();
            try
            {
                foreach (string key in _rolesByNames.Keys)
                {
                    roles.Add(_rolesByNames[key]);
                }
            }
            finally
            {
                cacheLock.ExitReadLock();
            }
            return roles;
        }

        /// <summary>
        /// Returns null both for a user never cached and for one cached with no roles, because
        /// CacheUserRoles only stores non-empty lists.
        /// </summary>
        internal List<Role> GetUserRoles(string id)
        {
            if (_userRoles.ContainsKey(id))
            {
                return _userRoles[id];
            }
            else
            {
                return null;
            }
        }

        internal List<Permission> GetUserPermissionsCache(string userName)
        {
            cacheLock.EnterReadLock();
            try
            {
                if (_userPermissionsCache.ContainsKey(userName))
                {
                    // Returns a copy taken under the read lock, so a caller can enumerate it while
                    // AddUserPermissionsToCache changes the stored list.
                    return new List<Permission>(_userPermissionsCache[userName]);
                }
                else
                {
                    return null;
                }
            }
            finally
            {
                cacheLock.ExitReadLock();
            }
        }

        internal List<string> GetDomainsOrWorkGroups()
        {
            return _domainsOrWorkGroups;
        }
        internal string GetCurrentDomain()
        {
            return _currentDomain;
        }
        internal void CacheAvailableDomains()
        {
            cacheLock.EnterWriteLock();
            try
            {
                _domains = _SecurityWrapper.AdministrativeFunctionsClient.GetAvailableDomains();
            }
            finally
            {
                cacheLock.ExitWriteLock();
            }
        }

        /// <summary>
        /// After removal, GetUserPermissionsCache returns null for this user until a permission is
        /// added again.
        /// </summary>
        internal void ClearUserPermissionsCache(string userName)
        {
            cacheLock.EnterWriteLock();
            try
            {
                if (_userPermissionsCache.ContainsKey(userName))
                {
                    _userPermissionsCache.Remove(userName);
                }
            }
            finally
            {
                cacheLock.ExitWriteLock();
            }
        }

        /// <summary>
        /// Keeps at most one entry per Operation and ResourceExtension pair, both compared ignoring
        /// case. For example, adding a "Read"/"X" permission when "read"/"x" is already stored
        /// replaces the old entry, while "Write"/"X" is added next to it.
        /// </summary>
        internal void AddUserPermissionsToCache(string userName, Permission permission)
        {
            cacheLock.EnterWriteLock();
            try
            {
                if (!_userPermissionsCache.ContainsKey(userName))
                {
                    // Creates the list on first use, so the lookups below always find an entry.
                    _userPermissionsCache.Add(userName, new List<Permission>());
                }
                var perms = _userPermissionsCache[userName];
                Permission toRemove = perms.Where(a => a.Operation.Equals(permission.Operation, StringComparison.InvariantCultureIgnoreCase) && a.ResourceExtension.Equals(permission.ResourceExtension, StringComparison.InvariantCultureIgnoreCase)).FirstOrDefault();
                if (toRemove != null)
                {
                    _userPermissionsCache[userName].Remove(toRemove);
                }
                _userPermissionsCache[userName].Add(permission);
            }
            finally
            {
                cacheLock.ExitWriteLock();
            }
        }

        /// <summary>
        /// Performs the same bulk policy request as FillCache but replaces only the organization
        /// policies; roles, domains and user data stay as they are.
        /// </summary>
        internal void CachePoliciesForOrganizations()
        {
            cacheLock.EnterWriteLock();
            try
            {
                #region get organizations permissions

                // Get organizations...
                var facilities = EISFactory.InstanceFromWCF.GetFacilities().ToList();

                // Get permissions by organization...
                StringBuilder bulkPolicyString = new StringBuilder();
                foreach (var facility in facilities)
                {
                    bulkPolicyString.Append(facility.Id.root);
                    bulkPolicyString.Append(";");
                    bulkPolicyString.Append(facility.Id.extension);
                    bulkPolicyString.Append(";");
                    bulkPolicyString.Append(ORGANIZATION_RESOURCE_TYPE);
                    bulkPolicyString.Append(";");
                }
                _policiesByOrganizations = _SecurityWrapper.AdministrativeFunctionsClient.GetBulkPolicies(bulkPolicyString.ToString());
                #endregion
            }
            finally
            {
                cacheLock.ExitWriteLock();
            }
        }

        /// <summary>
        /// Manages the CachePoliciesForOrganizations by adding or removing roles given the state of the transaction passed in.
        /// </summary>
        internal void ManagePoliciesForOrganizationsByRole(Role role, List<TORSATRA.Facade.Data.PermissionFacility> facilities, bool isRemove, DefinitionBase readPermission, DefinitionBase writePermission)
        {
            // Set inside the locked section but acted on after the lock is released, because
            // CachePoliciesForOrganizations takes the write lock itself and the lock does not
            // allow re-entry.
            bool refreshPolicies = false;
            cacheLock.EnterWriteLock();
            try
            {
                // With nothing cached there is no policy to edit, so the full set is reloaded from
                // the server instead, and the role and facility arguments are not used.
                if (_policiesByOrganizations == null || _policiesByOrganizations.Count == 0)
                {
                    refreshPolicies = true;
                }
                else
                {

                    Role_Resource policy = null;
                    List<string> perms = null;
                    // Remove the role from each facility's policy, or add it with its permissions.
                    foreach (var facility in facilities)
                    {
                        // Find the facility's policy...
                        policy = _policiesByOrganizations.Where(a => a.Extension.Equals(facility.Facility.Id.extension, StringComparison.InvariantCultureIgnoreCase)).FirstOrDefault();
                        // Matches policies by facility extension only, ignoring case, and takes
                        // the first hit. Facilities with no matching policy, or whose policy has
                        // an empty or null RoleList, are skipped.
                        if (policy != null && policy.RoleList != null && policy.RoleList.Count > 0)
                        {
                            if (isRemove)
                            {
                                // Remove the role...
                                policy.RoleList.RemoveAll(a => a.Id.Equals(role.Id, StringComparison.InvariantCultureIgnoreCase));
                            }
                            else
                            {
                                // Add the role and permission information according to the facility info...
                                perms = new List<string>();
                                // The new role's permission ids come from the facility flags: both
                                // flags give [readId, writeId], only ReadAccess gives [readId],
                                // and neither gives an empty list.
                                if (facility.ReadAccess)
                                {
                                    perms.Add(readPermission.Id);
                                }
                                if (facility.WriteAccess)
                                {
                                    perms.Add(writePermission.Id);
                                }
                                // Adds a new Role object rather than the one passed in, so the
                                // given role's own Permissions are left untouched.
                                policy.RoleList.Add(new Role()
                                {
                                    Id = role.Id,
                                    Name = role.Name, 
                                    Description = role.Description, 
                                    ExtensionData = role.ExtensionData,
                                    Permissions = perms
                                });
                            }
                        }
                    }
                }
            }
            finally
            {
                cacheLock.ExitWriteLock();
            }
            if (refreshPolicies)
            {
                CachePoliciesForOrganizations();
            }
        }

        /// <summary>
        /// Inserts the role or overwrites the entry with the same name, ignoring case; lookups by
        /// the old name casing still find the new object.
        /// </summary>
        internal void CacheNewRole(Role role)
        {
            cacheLock.EnterWriteLock();
            try
            {
                if (_rolesByNames != null)
                {
                    if (!_rolesByNames.ContainsKey(role.Name))
                    {
                        _rolesByNames.Add(role.Name, role);
                    }
                    else
                    {
                        _rolesByNames[role.Name] = role;
                    }
                }
            }
            finally
            {
                cacheLock.ExitWriteLock();
            }
        }

        /// <summary>
        /// Any earlier entry for this user id is removed first, so passing null or an empty list
        /// simply clears the user's cached roles. The caller's list is stored as is, not copied.
        /// </summary>
        internal void CacheUserRoles(User user, List<Role> roles)
        {
            cacheLock.EnterWriteLock();
            try
            {
                if (_userRoles.ContainsKey(user.Id))
                {
                    _userRoles.Remove(user.Id);
                }
                if (roles != null && roles.Count > 0)
                {
                    _userRoles.Add(user.Id, roles);
                }
            }
            finally
            {
                cacheLock.ExitWriteLock();
            }
        }

        internal void CacheCurrentDomain()
        {
            cacheLock.EnterWriteLock();
            try
            {
                try
                {
                    // A failing first call is retried once. If the retry also throws, that
                    // exception reaches the caller, the lock is still released, and _currentDomain
                    // keeps its old value.
                    _currentDomain = _SecurityWrapper.AdministrativeFunctionsClient.GetCurrentDomain();
                }
                catch (Exception)
                {
                    // Again to fix stale access token...
                    _currentDomain = _SecurityWrapper.AdministrativeFunctionsClient.GetCurrentDomain();
                }
            }
            finally
            {
                cacheLock.ExitWriteLock();
            }
        }

        /// <summary>
        /// Replaces the list with whatever the client returns, including null, under the write
        /// lock.
        /// </summary>
        internal void CacheDomainsOrWorkGroups()
        {
            cacheLock.EnterWriteLock();
            try
            {
                _domainsOrWorkGroups = _SecurityWrapper.AdministrativeFunctionsClient.GetDomains();
            }
            finally
            {
                cacheLock.ExitWriteLock();
            }
        }

        #endregion
    }
}
