/*
 * Defines the coded datatypes. CD holds the code, its code system and its display name as XML
 * attributes. CE, CV and CS derive from it without adding members, so they differ only in the type
 * name they serialize under.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace MinoTia.HL7.ITS
{
    /// <summary>Concept descriptor: a code of a code system.</summary>
    [Serializable]
    [DataContract(Namespace = "urn:hl7-org:v3")]
    [XmlType(Namespace = "urn:hl7-org:v3")]
    public class CD : ANY
    {
        [XmlAttribute("code")]
        [DataMember]
        public string code;

        /// <summary>
        /// codeSystem identifies the system by id and codeSystemName by name; both are optional
        /// strings and are left out of the XML while null.
        /// </summary>
        [XmlAttribute("codeSystem")]
        [DataMember]
        public string codeSystem;

        [XmlAttribute("codeSystemName")]
        [DataMember]
        public string codeSystemName;

        [XmlAttribute("displayName")]
        [DataMember]
        public string displayName;
    }

    /// <summary>Coded with equivalents.</summary>
    [Serializable]
    [DataContract(Namespace = "urn:hl7-org:v3")]
    [XmlType(Namespace = "urn:hl7-org:v3")]
    public class CE : CD
    {
    }

    /// <summary>Coded value.</summary>
    [Serializable]
    [DataContract(Namespace = "urn:hl7-org:v3")]
    [XmlType(Namespace = "urn:hl7-org:v3")]
    public class CV : CE
    {
    }

    /// <summary>Coded simple value.</summary>
    [Serializable]
    [DataContract(Namespace = "urn:hl7-org:v3")]
    [XmlType(Namespace = "urn:hl7-org:v3")]
    public class CS : CV
    {
    }
}
