/*
 * HL7 v3 postal address that serializes both through XmlSerializer and through DataContract; use
 * is an XML attribute, while the other parts are child elements.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace MinoTia.HL7.ITS
{
    /// <summary>Postal address.</summary>
    [Serializable]
    [DataContract(Namespace = "urn:hl7-org:v3")]
    [XmlType(Namespace = "urn:hl7-org:v3")]
    public class AD : ANY
    {
        [XmlAttribute("use")]
        [DataMember]
        public string use;

        /// <summary>
        /// Each list item becomes its own repeated streetAddressLine element, so a multi-line
        /// address keeps its line order.
        /// </summary>
        [XmlElement("streetAddressLine")]
        [DataMember]
        public List<string> streetAddressLine;

        [XmlElement("city")]
        [DataMember]
        public string city;

        [XmlElement("state")]
        [DataMember]
        public string state;

        [XmlElement("postalCode")]
        [DataMember]
        public string postalCode;

        [XmlElement("country")]
        [DataMember]
        public string country;
    }
}
