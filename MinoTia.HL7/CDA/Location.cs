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
    /// A care location in a clinical document header. Public fields carry the serialized data under
    /// both XmlSerializer and DataContractSerializer, and the matching properties are marked
    /// XmlIgnore so each value is written only once.
    /// </summary>
    [Serializable]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [XmlType(TypeName = "Location")]
    [DataContractAttribute(Name = "Location", Namespace = "urn:hl7-org:v3")]
    public class Location
    {
        /// <summary>
        /// The constructor sets type to "Participation", which equals the DefaultValue below, so
        /// XmlSerializer leaves the type attribute out of the output unless it is changed.
        /// </summary>
        public Location()
        {
            this.type = "Participation";
        }


        /// <summary>
        /// DefaultValue only controls whether XmlSerializer writes the attribute. It does not
        /// assign a value, so the constructor has to set the field.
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
        /// All string attributes default to null, and XmlSerializer omits null attributes, so an
        /// unset code never appears as an empty attribute.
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

        /// <summary>
        /// typeIdRoot and typeIdExtension are written as flat attributes on this element, not as a
        /// nested typeId element.
        /// </summary>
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
        /// <para>instanceOf: <c>xp-HealthCareFacility</c> specializtionOf:  element from 
        /// <c>HealthCareFacility</c> HealthCareFacility</para>
        /// </summary>
        [XmlElement(Type = typeof(HealthCareFacility), ElementName = "healthCareFacility", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [DataMemberAttribute(Name = "healthCareFacility")]
        public HealthCareFacility _healthCareFacility;


        /// <summary>
        /// Reading this getter creates and stores an empty facility when none is set. Once it has
        /// been read, the element is always written, even if it is empty. Check _healthCareFacility
        /// directly to test whether one is present.
        /// </summary>
        [XmlIgnore]
        public HealthCareFacility healthCareFacility { get { if (_healthCareFacility == null) _healthCareFacility = new HealthCareFacility(); return _healthCareFacility; } set { _healthCareFacility = value; } }

    }
}
