using System;
using System.Runtime.Serialization;
using MinoTia.HL7.ITS;

namespace MinoTia.HL7.V3.RIM
{
    /// <summary>A reference to an entity: its domain and id, its type and name.</summary>
    [Serializable]
    [DataContract(Namespace = "urn:hl7-org:v3")]
    public class EntityIdentification : ANY
    {
        [DataMember]
        public string DomainIdentifier { get; set; }

        [DataMember]
        public string EntityIdentifier { get; set; }

        [DataMember]
        public string EntityTypeIdentifier { get; set; }

        [DataMember]
        public string EntityName { get; set; }
    }
}
