/*
 * Defines the text and binary datatypes as a chain BIN, ED, ST, SC, each adding to the one before.
 * BIN's text is the element content, ED adds mediaType and language attributes, ST adds only a
 * constructor that takes the text, and SC adds a code and a code system.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace MinoTia.HL7.ITS
{
    /// <summary>Binary data; its content is the element text.</summary>
    [Serializable]
    [DataContract(Namespace = "urn:hl7-org:v3")]
    [XmlType(Namespace = "urn:hl7-org:v3")]
    public class BIN : ANY
    {
        /// <summary>
        /// XmlText writes this as the element's inner text rather than as an attribute or a child
        /// element.
        /// </summary>
        [XmlText]
        [DataMember]
        public string text;
    }

    /// <summary>Encapsulated data (the base of the section narrative).</summary>
    [Serializable]
    [DataContract(Namespace = "urn:hl7-org:v3")]
    [XmlType(Namespace = "urn:hl7-org:v3")]
    public class ED : BIN
    {
        [XmlAttribute("mediaType")]
        [DataMember]
        public string mediaType;

        [XmlAttribute("language")]
        [DataMember]
        public string language;
    }

    /// <summary>Character string.</summary>
    [Serializable]
    [DataContract(Namespace = "urn:hl7-org:v3")]
    [XmlType(Namespace = "urn:hl7-org:v3")]
    public class ST : ED
    {
        public ST()
        {
        }

        /// <summary>
        /// Sets only the inherited text; mediaType and language stay null, so they are not written.
        /// </summary>
        public ST(string text)
        {
            this.text = text;
        }
    }

    /// <summary>Character string with a code.</summary>
    [Serializable]
    [DataContract(Namespace = "urn:hl7-org:v3")]
    [XmlType(Namespace = "urn:hl7-org:v3")]
    public class SC : ST
    {
        [XmlAttribute("code")]
        [DataMember]
        public string code;

        [XmlAttribute("codeSystem")]
        [DataMember]
        public string codeSystem;
    }
}
