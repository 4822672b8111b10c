/*
 * WCF proxy for the policy administration service. Every method passes its arguments unchanged to
 * the same-named operation on Channel and returns that operation's result, with no caching, checks
 * or retries of its own. Faults and communication errors reach the caller just as the channel
 * throws them. Both constructors read the endpoint from configuration.
 */
using System.Collections.Generic;
using System.ServiceModel;

namespace MinoTia.Security.Authorization.PolicyAdministrationPoint
{
    /// <summary>Client of the policy administration service (endpoint "PAP").</summary>
    public partial class AdministrativeFunctionsClient : ClientBase<IAdministrativeFunctions>, IAdministrativeFunctions
    {
        /// <summary>
        /// ClientBase picks the single configured endpoint for IAdministrativeFunctions; it throws
        /// if there is none or more than one.
        /// </summary>
        public AdministrativeFunctionsClient()
        {
        }

        /// <summary>
        /// Selects the configured endpoint with this name, and throws when no endpoint has it.
        /// </summary>
        public AdministrativeFunctionsClient(string endpointConfigurationName)
            : base(endpointConfigurationName)
        {
        }

        public List<string> GetAvailableDomains()
        {
            // The first call through Channel opens the client implicitly if Open was not called.
            return Channel.GetAvailableDomains();
        }

        public string GetCurrentDomain()
        {
            return Channel.GetCurrentDomain();
        }

        public List<string> GetDomains()
        {
            return Channel.GetDomains();
        }

        public List<DefinitionBase> GetPermissionsByResourceType(string resourceType)
        {
            return Channel.GetPermissionsByResourceType(resourceType);
        }

        public List<Role_Resource> GetBulkPolicies(string bulkPolicy)
        {
            // The request string goes through unparsed, so any error in its triples surfaces only
            // from the service.
            return Channel.GetBulkPolicies(bulkPolicy);
        }

        public List<Role> GetRoles(bool withPermissions)
        {
            return Channel.GetRoles(withPermissions);
        }

        public Role CreateRole(Role role)
        {
            return Channel.CreateRole(role);
        }

        public User GetCurrentUser()
        {
            return Channel.GetCurrentUser();
        }

        public User GetUser(string userId)
        {
            return Channel.GetUser(userId);
        }

        public User GetUserByName(string userName)
        {
            return Channel.GetUserByName(userName);
        }

        public List<User> SearchUsers(string domain, string userName)
        {
            return Channel.SearchUsers(domain, userName);
        }

        public List<User> GetUsersByRole(string roleId)
        {
            return Channel.GetUsersByRole(roleId);
        }

        public List<Role> GetUserRoles(string userId)
        {
            return Channel.GetUserRoles(userId);
        }

        public void SetUserRoles(string userId, List<string> roleIds)
        {
            // Forwards the id list as given, with no check for duplicates or an empty list.
            Channel.SetUserRoles(userId, roleIds);
        }

        public List<string> GetUserDomains(string userId)
        {
            return Channel.GetUserDomains(userId);
        }

        public void SetUserDomains(string userId, List<string> domains)
        {
            Channel.SetUserDomains(userId, domains);
        }

        public List<Permission> GetUserPermissions(string userId)
        {
            return Channel.GetUserPermissions(userId);
        }

        public void SetPolicy(string resourceRoot, string resourceExtension, string resourceType, string roleId, List<string> permissionIds)
        {
            // All five values go out in one call; a null or empty permissionIds list is forwarded
            // unchanged.
            Channel.SetPolicy(resourceRoot, resourceExtension, resourceType, roleId, permissionIds);
        }
    }
}
