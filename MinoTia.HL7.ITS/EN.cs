/*
 * Defines entity names, where a name is either split into prefix, given, family and suffix parts
 * or given whole as text. PN and ON add nothing and change only the serialized type name.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace MinoTia.HL7.ITS
{
    /// <summary>Entity name: name parts, or the whole name as text.</summary>
    [Serializable]
    [DataContract(Namespace = "urn:hl7-org:v3")]
    [XmlType(Namespace = "urn:hl7-org:v3")]
    public class EN : ANY
    {
        /// <summary>
        /// An attribute, so it is written only while it is not null.
        /// </summary>
        [XmlAttribute("use")]
        [DataMember]
        public string use;

        [XmlElement("prefix")]
        [DataMember]
        public List<string> prefix;

        /// <summary>
        /// Each entry is written as its own repeated given element, so several given names keep
        /// their order.
        /// </summary>
        [XmlElement("given")]
        [DataMember]
        public List<string> given;

        [XmlElement("family")]
        [DataMember]
        public List<string> family;

        [XmlElement("suffix")]
        [DataMember]
        public List<string> suffix;

        [XmlText]
        [DataMember]
        public string text;
    }

    /// <summary>Person name.</summary>
    [Serializable]
    [DataContract(Namespace = "urn:hl7-org:v3")]
    [XmlType(Namespace = "urn:hl7-org:v3")]
    public class PN : EN
    {
    }

    /// <summary>Organization name.</summary>
    [Serializable]
    [DataContract(Namespace = "urn:hl7-org:v3")]
    [XmlType(Namespace = "urn:hl7-org:v3")]
    public class ON : EN
    {
    }
}
