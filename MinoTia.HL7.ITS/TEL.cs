/*
 * Defines the locator datatypes. URL carries its address as a value attribute, and TEL derives
 * from it and adds a use attribute, so a TEL can be used wherever a URL is expected.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace MinoTia.HL7.ITS
{
    /// <summary>Universal resource locator.</summary>
    [Serializable]
    [DataContract(Namespace = "urn:hl7-org:v3")]
    [XmlType(Namespace = "urn:hl7-org:v3")]
    public class URL : ANY
    {
        [XmlAttribute("value")]
        [DataMember]
        public string value;
    }

    /// <summary>Telecommunication address (tel:, mailto:, http: ...).</summary>
    [Serializable]
    [DataContract(Namespace = "urn:hl7-org:v3")]
    [XmlType(Namespace = "urn:hl7-org:v3")]
    public class TEL : URL
    {
        [XmlAttribute("use")]
        [DataMember]
        public string use;
    }
}
