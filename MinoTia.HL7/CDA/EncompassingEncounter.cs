using System;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using MinoTia.Types;
using MinoTia.HL7.CDA;
using MinoTia.HL7.ITS;
using MinoTia.HL7;

namespace MinoTia.HL7.CDA
{
    /// <summary>
    /// The encounter that surrounds the document. Elements here carry an explicit Order, and
    /// XmlSerializer requires every element member of the type to have one once any does.
    /// </summary>
    [Serializable]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [XmlType(TypeName = "EncompassingEncounter")]
    [DataContractAttribute(Name = "EncompassingEncounter", Namespace = "urn:hl7-org:v3")]
    public class EncompassingEncounter
    {
        /// <summary>
        /// No defaults are set here. classCode and moodCode get theirs from field initializers.
        /// </summary>
        public EncompassingEncounter()
        {
        }
        /// <summary>
        /// realmCode is an element here, not an attribute as in the other classes, and it must come
        /// first at Order 0.
        /// </summary>
        [XmlElement(ElementName = "realmCode", Order = 0)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [DataMemberAttribute(Name = "realmCode")]
        public string _realmCode;

        /// <summary>
        /// realmCode holds only a single string, so at most one realmCode element is written.
        /// </summary>
        [XmlIgnore]
        public string realmCode { get { return _realmCode; } set { _realmCode = value; } }

        /// <summary>
        /// typeIdRoot and typeIdExtension are attributes, so Order does not apply to them.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [XmlAttribute(AttributeName = "typeIdRoot", DataType = "string")]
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

        /// <summary>
        /// <para>instanceOf: <c>xp-II</c> specializtionOf:  element from 
        /// <c>II</c> II</para>
        /// </summary>
        [XmlElement(Type = typeof(II), ElementName = "templateId", Order = 2)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [DataMemberAttribute(Name = "templateId")]
        public II _templateId;


        /// <summary>
        /// Unlike the other properties, templateId has no lazy creation. It stays null, and nothing
        /// is written until it is assigned.
        /// </summary>
        [XmlIgnore]
        public MinoTia.HL7.ITS.II templateId { get { return _templateId; } set { _templateId = value; } }
        /// <summary>
        /// The identifier of this Patient Visit.  Each instance
        ///             of this encompassing encounter will have a different
        ///             identifier.
        ///         
        /// <para>instanceOf: <c>xp-ID</c> specializtionOf:  element from 
        /// <c>II</c> II</para>
        /// </summary>
        [XmlElement(Type = typeof(II), ElementName = "id", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, Order = 3)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [DataMemberAttribute(Name = "id")]
        public Collection<II> _idCollection;


        /// <summary>
        /// Ids are written as repeated id elements at Order 3, and the getter never returns null.
        /// </summary>
        [XmlIgnore]
        public MinoTia.Types.Collection<MinoTia.HL7.ITS.II> idCollection { get { if (_idCollection == null) _idCollection = new Collection<MinoTia.HL7.ITS.II>(); return _idCollection; } set { _idCollection = value; } }

        /// <summary>
        /// Code of the actual type of encounter, e.g.,
        ///             75232003  C1532  Visiting nurse care
        ///             C0029231  C1646  Ambulatory care
        ///             32485007  C1403  Hospital Admission
        ///         
        /// <para>instanceOf: <c>xp-CE</c> specializtionOf:  element from 
        /// <c>CE</c> CE</para>
        /// </summary>
        [XmlElement(Type = typeof(CE), ElementName = "code", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, Order = 4)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [DataMemberAttribute(Name = "code")]
        public CE _code;


        /// <summary>
        /// Reading code creates an empty CE, so an empty code element is then written.
        /// </summary>
        [XmlIgnore]
        public MinoTia.HL7.ITS.CE code { get { if (_code == null) _code = new MinoTia.HL7.ITS.CE(); return _code; } set { _code = value; } }

        /// <summary>
        /// The overall range of this encompassing encounter is
        ///             delineated as an interval between a
        ///             date and time at which a Patient
        ///             came into this visit, and optionally a second date and
        ///             time at which the Patient left the visit.
        ///         
        /// <para>instanceOf: <c>xp-IVL_TS</c> specializtionOf: <c>element</c> from <c>IVL_TS</c> <c>IVL</c> IVL_TS</para>
        /// </summary>
        [XmlElement(Type = typeof(IVL_TS), ElementName = "effectiveTime", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, Order = 5)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [DataMemberAttribute(Name = "effectiveTime")]
        public IVL_TS _effectiveTime;


        /// <summary>
        /// Reading effectiveTime stores a new IVL_TS, so the element is written from then on.
        /// </summary>
        [XmlIgnore]
        public MinoTia.HL7.ITS.IVL_TS effectiveTime { get { if (_effectiveTime == null) _effectiveTime = new MinoTia.HL7.ITS.IVL_TS(); return _effectiveTime; } set { _effectiveTime = value; } }

        /// <summary>
        /// <para>instanceOf: <c>xp-CE</c> specializtionOf: <c>element</c> from <c>CE</c> <c>CS</c> CS</para>
        /// </summary>
        [XmlElement(Type = typeof(CE), ElementName = "dischargeDispositionCode", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, Order = 6)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [DataMemberAttribute(Name = "dischargeDispositionCode")]
        public CE _dischargeDispositionCode;


        /// <summary>
        /// The discharge disposition is stored as a CE, although its documentation names CS.
        /// </summary>
        [XmlIgnore]
        public MinoTia.HL7.ITS.CE dischargeDispositionCode { get { if (_dischargeDispositionCode == null) _dischargeDispositionCode = new MinoTia.HL7.ITS.CE(); return _dischargeDispositionCode; } set { _dischargeDispositionCode = value; } }

        /// <summary>
        /// The responsible party of the Encounter is the
        ///             healthcare Service Delivery Location and it's managing responsible organization.
        ///             The managing responsible organization is the
        ///             organization that is reponsible for managing the occurance of the
        ///             encounter.  This Participation will be a responsibility chain leading away
        ///             from the location.
        ///         
        /// (0..1), optional and singular. 
        /// <para>instanceOf: <c>xp-ResponsibleParty</c> specializtionOf:  element from 
        /// <c>ResponsibleParty</c> ResponsibleParty</para>
        /// </summary>
        [XmlElement(Type = typeof(ResponsibleParty), ElementName = "responsibleParty", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, Order = 7)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [DataMemberAttribute(Name = "responsibleParty")]
        public ResponsibleParty _responsibleParty;


        /// <summary>
        /// The getter creates a ResponsibleParty on read, which turns this optional (0..1) element
        /// into one that is always written.
        /// </summary>
        [XmlIgnore]
        public ResponsibleParty responsibleParty { get { if (_responsibleParty == null) _responsibleParty = new ResponsibleParty(); return _responsibleParty; } set { _responsibleParty = value; } }

        /// <summary>
        /// Participation to define what Practitoners were encountered
        ///             by the patient during the encounter, for example, for pre-admission,
        ///             admission, consultation, and so forth.
        ///             The encounter participations are extensions of the record target, associating
        ///             the professional in a temporal relationship (between the Patient and the Practitioner)
        ///             that spans the EffectiveTime for the encompassing encounter.
        ///         
        /// (0..*), data may appear 0 or as many times as needed. 
        /// <para>instanceOf: <c>xp-EncounterParticipant</c> specializtionOf:  element from 
        /// <c>EncounterParticipant</c> EncounterParticipant</para>
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [XmlElement(Type = typeof(EncounterParticipant), ElementName = "encounterParticipant", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, Order = 8)]
        [DataMemberAttribute(Name = "encounterParticipant")]
        public EncounterParticipantCollection _encounterParticipantCollection;


        /// <summary>
        /// Each participant is written as a repeated encounterParticipant element at Order 8. An
        /// empty collection writes nothing.
        /// </summary>
        [XmlIgnore]
        public EncounterParticipantCollection encounterParticipantCollection { get { if (_encounterParticipantCollection == null) _encounterParticipantCollection = new EncounterParticipantCollection(); return _encounterParticipantCollection; } set { _encounterParticipantCollection = value; } }

        /// <summary>
        /// <para>instanceOf: <c>xp-Location</c> specializtionOf:  element from 
        /// <c>Location</c> Location</para>
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [XmlElement(Type = typeof(Location), ElementName = "location", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, Order = 9)]
        [DataMemberAttribute(Name = "location")]
        public Location _location;


        /// <summary>
        /// Reading location creates a Location whose type is "Participation", so a location element
        /// is written from then on.
        /// </summary>
        [XmlIgnore]
        public Location location { get { if (_location == null) _location = new Location(); return _location; } set { _location = value; } }





        /// <summary>
        /// classCode is exposed as an ActClass enum rather than a string.
        /// </summary>
        [XmlIgnore]
        public ActClass classCode { get { return _classCode; } set { _classCode = value; } }

        /// <summary>
        /// The initializer and DefaultValue match. The attribute is therefore omitted while
        /// classCode is _Encounter, and a reader that gets no attribute also ends up with
        /// _Encounter.
        /// </summary>
        [DefaultValue(ActClass._Encounter)]
        [DataMemberAttribute(Name = "classCode")]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [XmlAttribute(AttributeName = "classCode")]
        public ActClass _classCode = ActClass._Encounter;


        [XmlIgnore]
        public ActMood moodCode { get { return _moodCode; } set { _moodCode = value; } }

        /// <summary>
        /// As with classCode, the initializer and DefaultValue match, so _Eventoccurrence is
        /// omitted from the XML and is restored by the initializer.
        /// </summary>
        [XmlAttribute(AttributeName = "moodCode")]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [DefaultValue(ActMood._Eventoccurrence)]
        [DataMemberAttribute(Name = "moodCode")]
        public ActMood _moodCode = ActMood._Eventoccurrence;


        /// <summary>
        /// nullFlavor is a free string and is omitted when null.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [XmlAttribute(AttributeName = "nullFlavor")]
        [DataMemberAttribute(Name = "nullFlavor")]
        public string _nullFlavor;
        [XmlIgnore]
        public string nullFlavor { get { return _nullFlavor; } set { _nullFlavor = value; } }

    } // class EncompassingEncounter
}
