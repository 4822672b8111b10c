// Stand-in for the security policy administration service (PAP): keeps the domains, permission
// definitions, roles, users and per-resource policies of data/Security.xml in memory, answers the
// PAP contract from them and stores the roles, user roles, user domains and policies it is given.
// The user of a call's web session is the one the authentication stand-in signed in to it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Xml.Serialization;
using MinoTia.Security.Authorization;
using MinoTia.Security.Authorization.PolicyAdministrationPoint;

namespace ServicesHost
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public class PolicyAdministrationService : IAdministrativeFunctions
    {
        private readonly SecurityData data;

        public PolicyAdministrationService(string dataFolder)
        {
            using (var file = File.OpenRead(Path.Combine(dataFolder, "Security.xml")))
                data = (SecurityData)new XmlSerializer(typeof(SecurityData)).Deserialize(file);
        }

        public List<string> GetAvailableDomains()
        {
            return data.AvailableDomains;
        }

        public string GetCurrentDomain()
        {
            return data.CurrentDomain;
        }

        public List<string> GetDomains()
        {
            return data.DirectoryDomains;
        }

        public List<DefinitionBase> GetPermissionsByResourceType(string resourceType)
        {
            return data.Definitions.Where(d => Same(d.ResourceType, resourceType)).Select(d => new DefinitionBase { Id = d.Id, Name = d.Name }).ToList();
        }

        public List<Role_Resource> GetBulkPolicies(string bulkPolicy)
        {
            string[] parts = bulkPolicy.Split(';');
            var policies = new List<Role_Resource>();
            for (int i = 0; i + 2 < parts.Length; i += 3)
            {
                PolicyEntry policy = FindPolicy(parts[i + 1], parts[i + 2]);
                policies.Add(new Role_Resource
                {
                    Extension = parts[i + 1],
                    RoleList = policy == null ? new List<Role>() : policy.Grants.Select(g => ToRole(data.Roles.First(r => r.Id == g.Role), g.Permissions)).ToList()
                });
            }
            return policies;
        }

        public List<Role> GetRoles(bool withPermissions)
        {
            return data.Roles.Select(r => ToRole(r, withPermissions ? data.Policies.SelectMany(p => p.Grants).Where(g => g.Role == r.Id).SelectMany(g => g.Permissions).Distinct().ToList() : null)).ToList();
        }

        public Role CreateRole(Role role)
        {
            if (data.Roles.Any(r => Same(r.Name, role.Name)))
                throw new FaultException("The role " + role.Name + " already exists.");
            var entry = new RoleEntry { Id = "role-" + Guid.NewGuid().ToString("N"), Name = role.Name, Description = role.Description };
            data.Roles.Add(entry);
            return ToRole(entry, null);
        }

        public User GetCurrentUser()
        {
            return GetUser(AuthenticationService.SidOfSession(AuthenticationService.IncomingSessionId()));
        }

        public User GetUser(string userId)
        {
            return ToUser(data.Users.FirstOrDefault(u => u.Id == userId));
        }

        public User GetUserByName(string userName)
        {
            return ToUser(data.Users.FirstOrDefault(u => Same(u.Name, userName) || u.Name.EndsWith("\\" + userName, StringComparison.InvariantCultureIgnoreCase)));
        }

        public List<User> SearchUsers(string domain, string userName)
        {
            return data.Users.Where(u => Same(u.Domain, domain) && u.Name.IndexOf(userName, StringComparison.InvariantCultureIgnoreCase) >= 0).Select(ToUser).ToList();
        }

        public List<User> GetUsersByRole(string roleId)
        {
            return data.Users.Where(u => u.Roles.Contains(roleId)).Select(ToUser).ToList();
        }

        public List<Role> GetUserRoles(string userId)
        {
            UserEntry user = data.Users.FirstOrDefault(u => u.Id == userId);
            return user == null ? new List<Role>() : data.Roles.Where(r => user.Roles.Contains(r.Id)).Select(r => ToRole(r, null)).ToList();
        }

        public void SetUserRoles(string userId, List<string> roleIds)
        {
            UserOf(userId).Roles = roleIds ?? new List<string>();
        }

        public List<string> GetUserDomains(string userId)
        {
            UserEntry user = data.Users.FirstOrDefault(u => u.Id == userId);
            return user == null ? new List<string>() : user.AvailableDomains;
        }

        public void SetUserDomains(string userId, List<string> domains)
        {
            UserOf(userId).AvailableDomains = domains ?? new List<string>();
        }

        public List<Permission> GetUserPermissions(string userId)
        {
            UserEntry user = UserOf(userId);
            return (from policy in data.Policies
                    from grant in policy.Grants
                    where user.Roles.Contains(grant.Role)
                    from permissionId in grant.Permissions
                    select new Permission { Operation = data.Definitions.First(d => d.Id == permissionId).Name, ResourceExtension = policy.Extension }).ToList();
        }

        public void SetPolicy(string resourceRoot, string resourceExtension, string resourceType, string roleId, List<string> permissionIds)
        {
            PolicyEntry policy = FindPolicy(resourceExtension, resourceType);
            if (policy == null)
                data.Policies.Add(policy = new PolicyEntry { Root = resourceRoot, Extension = resourceExtension, ResourceType = resourceType });
            policy.Grants.RemoveAll(g => g.Role == roleId);
            if (permissionIds != null && permissionIds.Count > 0)
                policy.Grants.Add(new Grant { Role = roleId, Permissions = permissionIds });
        }

        private PolicyEntry FindPolicy(string extension, string resourceType)
        {
            return data.Policies.FirstOrDefault(p => Same(p.Extension, extension) && Same(p.ResourceType, resourceType));
        }

        private UserEntry UserOf(string userId)
        {
            UserEntry user = data.Users.FirstOrDefault(u => u.Id == userId);
            if (user == null)
                throw new FaultException("Unknown user " + userId + ".");
            return user;
        }

        private static bool Same(string a, string b)
        {
            return string.Equals(a, b, StringComparison.InvariantCultureIgnoreCase);
        }

        private static Role ToRole(RoleEntry role, List<string> permissions)
        {
            return new Role { Id = role.Id, Name = role.Name, Description = role.Description, Permissions = permissions };
        }

        private static User ToUser(UserEntry user)
        {
            return user == null ? null : new User { Id = user.Id, Name = user.Name, Domain = user.Domain };
        }

        [XmlRoot("Security")]
        public class SecurityData
        {
            [XmlAttribute]
            public string CurrentDomain { get; set; }

            [XmlElement("AvailableDomain")]
            public List<string> AvailableDomains { get; set; }

            [XmlElement("DirectoryDomain")]
            public List<string> DirectoryDomains { get; set; }

            [XmlElement("Definition")]
            public List<Definition> Definitions { get; set; }

            [XmlElement("Role")]
            public List<RoleEntry> Roles { get; set; }

            [XmlElement("User")]
            public List<UserEntry> Users { get; set; }

            [XmlElement("Policy")]
            public List<PolicyEntry> Policies { get; set; }
        }

        public class Definition
        {
            [XmlAttribute] public string Id { get; set; }
            [XmlAttribute] public string Name { get; set; }
            [XmlAttribute] public string ResourceType { get; set; }
        }

        public class RoleEntry
        {
            [XmlAttribute] public string Id { get; set; }
            [XmlAttribute] public string Name { get; set; }
            [XmlAttribute] public string Description { get; set; }
        }

        public class UserEntry
        {
            [XmlAttribute] public string Id { get; set; }
            [XmlAttribute] public string Name { get; set; }
            [XmlAttribute] public string Domain { get; set; }
            [XmlElement("Role")] public List<string> Roles { get; set; } = new List<string>();
            [XmlElement("AvailableDomain")] public List<string> AvailableDomains { get; set; } = new List<string>();
        }

        public class PolicyEntry
        {
            [XmlAttribute] public string Root { get; set; }
            [XmlAttribute] public string Extension { get; set; }
            [XmlAttribute] public string ResourceType { get; set; }
            [XmlElement("Grant")] public List<Grant> Grants { get; set; } = new List<Grant>();
        }

        public class Grant
        {
            [XmlAttribute] public string Role { get; set; }
            [XmlElement("Permission")] public List<string> Permissions { get; set; } = new List<string>();
        }
    }
}
