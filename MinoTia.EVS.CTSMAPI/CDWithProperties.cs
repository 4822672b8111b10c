using System.Collections.Generic;
using System.Runtime.Serialization;
using MinoTia.HL7.ITS;

namespace MinoTia.EVS.CTSMAPI
{
    /// <summary>A concept with the values of the properties asked for.</summary>
    [DataContract(Namespace = "urn://hl7.org/CTSMAPI")]
    public class CDWithProperties : CD
    {
        [DataMember]
        public List<ConceptProperty> Properties { get; set; }
    }

    /// <summary>One property of a concept, such as its IEN.</summary>
    [DataContract(Namespace = "urn://hl7.org/CTSMAPI")]
    public class ConceptProperty
    {
        [DataMember]
        public string PropertyName { get; set; }

        [DataMember]
        public ANY PropertyValue { get; set; }
    }
}
