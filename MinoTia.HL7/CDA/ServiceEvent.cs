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
    /// A performed service event. It is serialized like the other header classes, with public
    /// fields written and properties marked XmlIgnore.
    /// </summary>
    [Serializable]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [XmlType(TypeName = "ServiceEvent")]
    [DataContractAttribute(Name = "ServiceEvent", Namespace = "urn:hl7-org:v3")]
    public class ServiceEvent
    {
        public ServiceEvent()
        {
            // The constructor sets type to "ActHeir". The field has no DefaultValue, so this
            // attribute is always written after construction.
            this.type = "ActHeir";
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [XmlAttribute(AttributeName = "type")]
        [DataMemberAttribute(Name = "type")]
        public string _type;
        /// <summary>
        /// Specifies the actual performance
        ///             of an Act.
        /// (3) 
        /// Indicates the type (or role) of the
        ///             act associated with the service event. 
        /// <para>The following tables list the set of valid XML promitive 
        /// representations (or examples).</para>
        /// <para>instanceOf = xml promitive type (system data type)
        /// </para>
        /// <para>specializtionOf = simple xml schema representation</para>
        /// </summary> <para>instanceOf: <c>xp-ST</c> specializtionOf: <c>attribute</c> from <c>IDT</c> <c>IDT</c> : _ActHeir</para>
        [XmlIgnore]
        public string type { get { return _type; } set { _type = value; } }

        /// <summary>
        /// classCode and moodCode are plain strings here, whereas EncompassingEncounter holds the
        /// same codes as enums with defaults.
        /// </summary>
        [XmlAttribute(AttributeName = "classCode")]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [DataMemberAttribute(Name = "classCode")]
        public string _classCode;
        [XmlIgnore]
        public string classCode { get { return _classCode; } set { _classCode = value; } }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [XmlAttribute(AttributeName = "moodCode")]
        [DataMemberAttribute(Name = "moodCode")]
        public string _moodCode;
        [XmlIgnore]
        public string moodCode { get { return _moodCode; } set { _moodCode = value; } }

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

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [XmlAttribute(AttributeName = "nullFlavor")]
        [DataMemberAttribute(Name = "nullFlavor")]
        public string _nullFlavor;
        [XmlIgnore]
        public string nullFlavor { get { return _nullFlavor; } set { _nullFlavor = value; } }

        /// <summary>
        /// All instances of the same Act have the same identifier.
        /// <para>instanceOf: <c>xp-II</c> specializtionOf:  element from 
        /// <c>II</c> II</para>
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [XmlElement(Type = typeof(II), ElementName = "id", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified)]
        [DataMemberAttribute(Name = "id")]
        public Collection<II> _idCollection;


        /// <summary>
        /// The XmlElement on a collection field writes each II as its own repeated id element, with
        /// no wrapper element. An empty collection writes no id elements.
        /// </summary>
        [XmlIgnore]
        public Collection<MinoTia.HL7.ITS.II> idCollection { get { if (_idCollection == null) _idCollection = new Collection<MinoTia.HL7.ITS.II>(); return _idCollection; } set { _idCollection = value; } }

        /// <summary>
        /// Identifier code of the actually performed diagnostic act.
        ///  This should be a concept from the LOINC panels vocabulary or the LOINC
        ///             orderable observation vocabulary.  Different ServiceEvents
        ///             associated with the same EncompassingEncounter
        ///             should have different codes.
        ///         
        /// <para>instanceOf: <c>xp-CE</c> specializtionOf:  element from 
        /// <c>CE</c> CE</para>
        /// </summary>
        [XmlElement(Type = typeof(CE), ElementName = "code", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [DataMemberAttribute(Name = "code")]
        public CE _code;


        /// <summary>
        /// Reading code creates an empty CE, which is then written as an empty code element.
        /// </summary>
        [XmlIgnore]
        public MinoTia.HL7.ITS.CE code { get { if (_code == null) _code = new MinoTia.HL7.ITS.CE(); return _code; } set { _code = value; } }

        /// <summary>
        /// Represents the duration (low value - high value) of
        ///             the service event.
        /// (0..1).
        /// <para>instanceOf: <c>xp-IVL_TS</c> specializtionOf: <c>element</c> from <c>IVL_TS</c> <c>IVL</c> IVL_TS</para>
        /// </summary>
        [XmlElement(Type = typeof(IVL_TS), ElementName = "effectiveTime", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [DataMemberAttribute(Name = "effectiveTime")]
        public IVL_TS _effectiveTime;


        /// <summary>
        /// Reading effectiveTime stores a new IVL_TS. From then on the optional (0..1) element is
        /// always present in the output.
        /// </summary>
        [XmlIgnore]
        public MinoTia.HL7.ITS.IVL_TS effectiveTime { get { if (_effectiveTime == null) _effectiveTime = new MinoTia.HL7.ITS.IVL_TS(); return _effectiveTime; } set { _effectiveTime = value; } }

        /// <summary>
        /// Participation to define what Practitioner has performed
        ///             the service event.  Outside of the Basic Encounter Event Conformance Profile,
        ///             the result may be associated with a specific
        ///             sub-service (ServiceEvent) of the encompassing encounter,
        ///             and hence the Participation
        ///             to the Service may be describing which participating
        ///             provider is responsible for the specific sub-service.  In this
        ///             particular Conformance Profile, there is (at most) a single
        ///             responsible provider for the entire encounter, hence the
        ///             Participation can temporarily be used
        ///             to communicate the responsible provider to the encompassing
        ///             encounter.
        ///         
        /// (0..*), data may appear 0 or as many times as needed. 
        /// <para>instanceOf: <c>xp-Performer1</c> specializtionOf:  element from 
        /// <c>Performer1</c> Performer1</para>
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [XmlElement(Type = typeof(Performer1), ElementName = "performer", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified)]
        [DataMemberAttribute(Name = "performer")]
        public Collection<Performer1> _performerCollection;


        /// <summary>
        /// Each performer is written as a repeated performer element. The getter never returns
        /// null, so callers can add items without a null check.
        /// </summary>
        [XmlIgnore]
        public Collection<MinoTia.HL7.CDA.Performer1> performerCollection { get { if (_performerCollection == null) _performerCollection = new Collection<MinoTia.HL7.CDA.Performer1>(); return _performerCollection; } set { _performerCollection = value; } }
    } // class ServiceEvent
}
