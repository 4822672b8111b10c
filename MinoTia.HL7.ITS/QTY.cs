/*
 * Defines the quantity datatypes under the abstract QTY: integers, physical quantities, points in
 * time, and the intervals and ratio built from them. The interval types derive from their point
 * type and add low and high child elements, so an IVL_TS also carries a value and an operator of
 * its own. INT pairs its value with a valueSpecified flag that IntValue keeps in step.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace MinoTia.HL7.ITS
{
    /// <summary>Base of the quantities.</summary>
    [Serializable]
    [DataContract(Namespace = "urn:hl7-org:v3")]
    [XmlType(Namespace = "urn:hl7-org:v3")]
    public abstract class QTY : ANY
    {
    }

    /// <summary>Integer number.</summary>
    [Serializable]
    [DataContract(Namespace = "urn:hl7-org:v3")]
    [XmlType(Namespace = "urn:hl7-org:v3")]
    public class INT : QTY
    {
        [XmlAttribute("value")]
        [DataMember]
        public int value;

        /// <summary>
        /// Follows XmlSerializer's Specified pattern: value is written only while this is true, and
        /// reading sets it when the attribute is present.
        /// </summary>
        [XmlIgnore]
        [DataMember]
        public bool valueSpecified;

        public INT()
        {
        }

        public INT(int value)
        {
            // Goes through IntValue so the flag is set; new INT(0) is written as value="0", while
            // new INT() writes no value at all.
            IntValue = value;
        }

        [XmlIgnore]
        public int IntValue
        {
            get { return value; }
            // Every set raises the flag, so this property offers no way back to unspecified.
            set { this.value = value; valueSpecified = true; }
        }
    }

    /// <summary>Physical quantity: a value and its unit.</summary>
    [Serializable]
    [DataContract(Namespace = "urn:hl7-org:v3")]
    [XmlType(Namespace = "urn:hl7-org:v3")]
    public class PQ : QTY
    {
        /// <summary>
        /// Kept as a string, so the number's text is written exactly as given, with no parsing or
        /// rounding.
        /// </summary>
        [XmlAttribute("value")]
        [DataMember]
        public string value;

        [XmlAttribute("unit")]
        [DataMember]
        public string unit;
    }

    /// <summary>Point in time, as yyyyMMddHHmmss.</summary>
    [Serializable]
    [DataContract(Namespace = "urn:hl7-org:v3")]
    [XmlType(Namespace = "urn:hl7-org:v3")]
    public class TS : QTY
    {
        /// <summary>
        /// A plain string with no format check; any text passes through unchanged.
        /// </summary>
        [XmlAttribute("value")]
        [DataMember]
        public string value;
    }

    /// <summary>A time set component.</summary>
    [Serializable]
    [DataContract(Namespace = "urn:hl7-org:v3")]
    [XmlType(Namespace = "urn:hl7-org:v3")]
    public class SXCM_TS : TS
    {
        /// <summary>
        /// The @ is needed because operator is a C# keyword; the XML attribute is still named
        /// operator.
        /// </summary>
        [XmlAttribute("operator")]
        [DataMember]
        public string @operator;
    }

    /// <summary>Interval of time.</summary>
    [Serializable]
    [DataContract(Namespace = "urn:hl7-org:v3")]
    [XmlType(Namespace = "urn:hl7-org:v3")]
    public class IVL_TS : SXCM_TS
    {
        [XmlElement("low")]
        [DataMember]
        public TS low;

        [XmlElement("high")]
        [DataMember]
        public TS high;
    }

    /// <summary>Interval of integers.</summary>
    [Serializable]
    [DataContract(Namespace = "urn:hl7-org:v3")]
    [XmlType(Namespace = "urn:hl7-org:v3")]
    public class IVL_INT : INT
    {
        [XmlElement("low")]
        [DataMember]
        public INT low;

        [XmlElement("high")]
        [DataMember]
        public INT high;
    }

    /// <summary>Interval of physical quantities.</summary>
    [Serializable]
    [DataContract(Namespace = "urn:hl7-org:v3")]
    [XmlType(Namespace = "urn:hl7-org:v3")]
    public class IVL_PQ : PQ
    {
        [XmlElement("low")]
        [DataMember]
        public PQ low;

        [XmlElement("high")]
        [DataMember]
        public PQ high;
    }

    /// <summary>Ratio of two physical quantities.</summary>
    [Serializable]
    [DataContract(Namespace = "urn:hl7-org:v3")]
    [XmlType(Namespace = "urn:hl7-org:v3")]
    public class RTO_PQ_PQ : QTY
    {
        [XmlElement("numerator")]
        [DataMember]
        public PQ numerator;

        [XmlElement("denominator")]
        [DataMember]
        public PQ denominator;
    }
}
