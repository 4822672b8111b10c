using System.Collections.Generic;
using System.ServiceModel;

namespace MinoTia.Security.Authorization.PolicyAdministrationPoint
{
    /// <summary>
    /// Contract of the policy administration service: domains, users, roles, permission
    /// definitions and the policies (per resource, the roles and the permissions they hold).
    /// </summary>
    [ServiceContract(Namespace = "urn:minotia:security:authorization")]
    public interface IAdministrativeFunctions
    {
        /// <summary>The domains the application serves.</summary>
        [OperationContract]
        List<string> GetAvailableDomains();

        [OperationContract]
        string GetCurrentDomain();

        /// <summary>The directory domains or workgroups users come from.</summary>
        [OperationContract]
        List<string> GetDomains();

        [OperationContract]
        List<DefinitionBase> GetPermissionsByResourceType(string resourceType);

        /// <summary>One policy per "root;extension;resourceType;" triple of the request.</summary>
        [OperationContract]
        List<Role_Resource> GetBulkPolicies(string bulkPolicy);

        /// <summary>Every role; with permissions, each role lists the permissions it holds anywhere.</summary>
        [OperationContract]
        List<Role> GetRoles(bool withPermissions);

        [OperationContract]
        Role CreateRole(Role role);

        /// <summary>The user signed in to the web session the call comes from, or null.</summary>
        [OperationContract]
        User GetCurrentUser();

        [OperationContract]
        User GetUser(string userId);

        [OperationContract]
        User GetUserByName(string userName);

        [OperationContract]
        List<User> SearchUsers(string domain, string userName);

        [OperationContract]
        List<User> GetUsersByRole(string roleId);

        [OperationContract]
        List<Role> GetUserRoles(string userId);

        [OperationContract]
        void SetUserRoles(string userId, List<string> roleIds);

        [OperationContract]
        List<string> GetUserDomains(string userId);

        [OperationContract]
        void SetUserDomains(string userId, List<string> domains);

        [OperationContract]
        List<Permission> GetUserPermissions(string userId);

        /// <summary>Gives the role these permissions on the resource; none takes the role out of its policy.</summary>
        [OperationContract]
        void SetPolicy(string resourceRoot, string resourceExtension, string resourceType, string roleId, List<string> permissionIds);
    }
}
