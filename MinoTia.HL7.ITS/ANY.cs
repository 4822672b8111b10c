/*
 * Declares the common base of the HL7 v3 datatypes and the boolean type. The KnownType and
 * XmlInclude lists register each concrete subtype with the DataContract and XML serializers, so a
 * member typed ANY can be written and read back as its actual type. A new datatype must be added
 * to both lists, or serializing it through an ANY member fails.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace MinoTia.HL7.ITS
{
    /// <summary>
    /// Base of every HL7 v3 datatype; members declared ANY (observation values, configuration
    /// element values) carry any of the concrete types below.
    /// </summary>
    [Serializable]
    [DataContract(Namespace = "urn:hl7-org:v3")]
    [XmlType(Namespace = "urn:hl7-org:v3")]
    [KnownType(typeof(BL)), KnownType(typeof(BIN)), KnownType(typeof(ED)), KnownType(typeof(ST)), KnownType(typeof(SC))]
    [KnownType(typeof(II)), KnownType(typeof(CD)), KnownType(typeof(CE)), KnownType(typeof(CV)), KnownType(typeof(CS))]
    [KnownType(typeof(URL)), KnownType(typeof(TEL)), KnownType(typeof(AD)), KnownType(typeof(EN)), KnownType(typeof(PN)), KnownType(typeof(ON))]
    [KnownType(typeof(INT)), KnownType(typeof(PQ)), KnownType(typeof(TS)), KnownType(typeof(SXCM_TS)), KnownType(typeof(IVL_TS))]
    [KnownType(typeof(IVL_INT)), KnownType(typeof(IVL_PQ)), KnownType(typeof(RTO_PQ_PQ)), KnownType(typeof(V3.RIM.EntityIdentification))]
    [XmlInclude(typeof(BL)), XmlInclude(typeof(BIN)), XmlInclude(typeof(ED)), XmlInclude(typeof(ST)), XmlInclude(typeof(SC))]
    [XmlInclude(typeof(II)), XmlInclude(typeof(CD)), XmlInclude(typeof(CE)), XmlInclude(typeof(CV)), XmlInclude(typeof(CS))]
    [XmlInclude(typeof(URL)), XmlInclude(typeof(TEL)), XmlInclude(typeof(AD)), XmlInclude(typeof(EN)), XmlInclude(typeof(PN)), XmlInclude(typeof(ON))]
    [XmlInclude(typeof(INT)), XmlInclude(typeof(PQ)), XmlInclude(typeof(TS)), XmlInclude(typeof(SXCM_TS)), XmlInclude(typeof(IVL_TS))]
    [XmlInclude(typeof(IVL_INT)), XmlInclude(typeof(IVL_PQ)), XmlInclude(typeof(RTO_PQ_PQ)), XmlInclude(typeof(V3.RIM.EntityIdentification))]
    public abstract class ANY
    {
        /// <summary>
        /// Inherited by every subtype and written as an attribute. It says why a value is absent,
        /// and XmlSerializer leaves it out while it is null.
        /// </summary>
        [XmlAttribute("nullFlavor")]
        [DataMember]
        public string nullFlavor;
    }

    /// <summary>Boolean.</summary>
    [Serializable]
    [DataContract(Namespace = "urn:hl7-org:v3")]
    [XmlType(Namespace = "urn:hl7-org:v3")]
    public class BL : ANY
    {
        /// <summary>
        /// A value type with no Specified flag, so XmlSerializer always writes it and writes false
        /// when it was never set.
        /// </summary>
        [XmlAttribute("value")]
        [DataMember]
        public bool value;
    }
}
