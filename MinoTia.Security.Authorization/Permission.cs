using System.Runtime.Serialization;

namespace MinoTia.Security.Authorization
{
    /// <summary>A permission definition of a resource type (its id is what roles hold).</summary>
    [DataContract(Namespace = "urn:minotia:security:authorization")]
    public class DefinitionBase
    {
        [DataMember]
        public string Id { get; set; }

        [DataMember]
        public string Name { get; set; }
    }

    /// <summary>An operation a user may do on a resource.</summary>
    [DataContract(Namespace = "urn:minotia:security:authorization")]
    public class Permission
    {
        [DataMember]
        public string Operation { get; set; }

        [DataMember]
        public string ResourceExtension { get; set; }
    }

    /// <summary>A user account of the policy service; the id is the account's SID.</summary>
    [DataContract(Namespace = "urn:minotia:security:authorization")]
    public class User
    {
        [DataMember]
        public string Id { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string Domain { get; set; }
    }
}
