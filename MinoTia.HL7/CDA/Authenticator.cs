using System;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using MinoTia.Types;
using MinoTia.HL7.ITS;
using MinoTia.HL7;

namespace MinoTia.HL7.CDA
{
    /// <summary>
    /// A document authenticator. It uses the same layout as Location, with public fields serialized
    /// and properties marked XmlIgnore.
    /// </summary>
    [Serializable]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [XmlType(TypeName = "Authenticator")]
    [DataContractAttribute(Name = "Authenticator", Namespace = "urn:hl7-org:v3")]
    public class Authenticator
    {
        /// <summary>
        /// Unlike Location, this class has no constructor that sets type. The field starts null and
        /// the attribute is omitted. Because DefaultValue is "Participation", an explicitly
        /// assigned "Participation" is also omitted from the XML.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [XmlAttribute(AttributeName = "type")]
        [DefaultValue("Participation")]
        [DataMemberAttribute(Name = "type")]
        public string _type;
        /// <summary>
        /// Specifies the type of participation
        ///             between a Service and each of the
        ///             participating Role objects.
        /// (3) 
        /// Indicates the type (or role) of the
        ///             service associated with the participation. 
        /// (from attribute 'type'), default value of this property is 'Participation'.
        /// <para>The following tables list the set of valid XML promitive 
        /// representations (or examples).</para>
        /// <para>instanceOf = xml promitive type (system data type)
        /// </para>
        /// <para>specializtionOf = simple xml schema representation</para>
        /// </summary> <para>instanceOf: <c>xp-ST</c> specializtionOf: <c>attribute</c> from <c>IDT</c> <c>IDT</c> : _Participation</para>
        [XmlIgnore]
        public string type { get { return _type; } set { _type = value; } }

        /// <summary>
        /// typeCode is a free string, and nothing in this class validates it.
        /// </summary>
        [XmlAttribute(AttributeName = "typeCode")]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [DataMemberAttribute(Name = "typeCode")]
        public string _typeCode;
        [XmlIgnore]
        public string typeCode { get { return _typeCode; } set { _typeCode = value; } }

        /// <summary>
        /// <para>instanceOf: <c>xp-II</c> specializtionOf:  attribute from 
        /// <c>II</c> II.root</para>
        /// </summary>
        [XmlAttribute(AttributeName = "templateId")]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [DataMemberAttribute(Name = "templateId")]
        public string _templateId;

        [XmlIgnore]
        public string templateId { get { return _templateId; } set { _templateId = value; } }

        [XmlAttribute(AttributeName = "typeIdRoot", DataType = "string")]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [DataMemberAttribute(Name = "typeIdRoot")]
        public string _typeIdRoot;
        [XmlIgnore]
        public string typeIdRoot { get { return _typeIdRoot; } set { _typeIdRoot = value; } }

        [XmlAttribute(AttributeName = "typeIdExtension", DataType = "string")]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [DataMemberAttribute(Name = "typeIdExtension")]
        public string _typeIdExtension;
        [XmlIgnore]
        public string typeIdExtension { get { return _typeIdExtension; } set { _typeIdExtension = value; } }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [XmlAttribute(AttributeName = "realmCode")]
        [DataMemberAttribute(Name = "realmCode")]
        public string _realmCode;
        [XmlIgnore]
        public string realmCode { get { return _realmCode; } set { _realmCode = value; } }

        [XmlAttribute(AttributeName = "nullFlavor")]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [DataMemberAttribute(Name = "nullFlavor")]
        public string _nullFlavor;
        [XmlIgnore]
        public string nullFlavor { get { return _nullFlavor; } set { _nullFlavor = value; } }


        /// <summary>
        /// Time of endorsement.  Optional.
        /// <para>instanceOf: <c>xp-TS</c> specializtionOf:  element from 
        /// <c>TS</c> TS</para>
        /// </summary>
        [XmlElement(Type = typeof(TS), ElementName = "time", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [DataMemberAttribute(Name = "time")]
        public TS _time;


        /// <summary>
        /// Reading time creates and stores an empty TS. After that, an empty time element is
        /// written even though the element is optional.
        /// </summary>
        [XmlIgnore]
        public MinoTia.HL7.ITS.TS time { get { if (_time == null) _time = new MinoTia.HL7.ITS.TS(); return _time; } set { _time = value; } }

        /// <summary>
        /// The signature code is held as a CS, and it is stored as an element rather than an
        /// attribute.
        /// </summary>
        [XmlElement(Type = typeof(CS), ElementName = "signatureCode", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [DataMemberAttribute(Name = "signatureCode")]
        public CS _signatureCode;


        /// <summary>
        /// Reading signatureCode creates an empty CS, so it is serialized from then on. Test
        /// _signatureCode for null before reading the property if absence matters.
        /// </summary>
        [XmlIgnore]
        public MinoTia.HL7.ITS.CS signatureCode { get { if (_signatureCode == null) _signatureCode = new MinoTia.HL7.ITS.CS(); return _signatureCode; } set { _signatureCode = value; } }

        /// <summary>
        /// (1...1), data will only exist once for each object. 
        /// <para>instanceOf: <c>xp-AssignedEntity</c> specializtionOf:  element from 
        /// <c>AssignedEntity</c> AssignedEntity</para>
        /// </summary>
        [XmlElement(Type = typeof(AssignedEntity), ElementName = "assignedEntity", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [DataMemberAttribute(Name = "assignedEntity")]
        public AssignedEntity _assignedEntity;


        /// <summary>
        /// The getter means reading assignedEntity never returns null. It creates and keeps a new
        /// AssignedEntity when none is set.
        /// </summary>
        [XmlIgnore]
        public AssignedEntity assignedEntity { get { if (_assignedEntity == null) _assignedEntity = new AssignedEntity(); return _assignedEntity; } set { _assignedEntity = value; } }

    }
}
