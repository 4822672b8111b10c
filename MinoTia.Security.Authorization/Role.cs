using System.Collections.Generic;
using System.Runtime.Serialization;

namespace MinoTia.Security.Authorization
{
    /// <summary>A role of the policy service; users are members of roles.</summary>
    [DataContract(Namespace = "urn:minotia:security:authorization")]
    public class Role : IExtensibleDataObject
    {
        [DataMember]
        public string Id { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string Description { get; set; }

        /// <summary>Ids of the permission definitions the role holds (within a policy).</summary>
        [DataMember]
        public List<string> Permissions { get; set; }

        public ExtensionDataObject ExtensionData { get; set; }
    }

    /// <summary>The policy of one resource: the roles that hold permissions on it.</summary>
    [DataContract(Namespace = "urn:minotia:security:authorization")]
    public class Role_Resource
    {
        /// <summary>The resource's id extension (a facility's, a domain's).</summary>
        [DataMember]
        public string Extension { get; set; }

        [DataMember]
        public List<Role> RoleList { get; set; }
    }
}
