/*
 * Maps two HL7 v3 structures onto .NET objects so that both XmlSerializer and
 * DataContractSerializer can read and write them: a procedure act in the RIM namespace and a
 * patient role in the CDA namespace. In each class, public underscore fields carry the
 * serialization attributes and hold the data. Public properties of the same names are marked
 * XmlIgnore and carry no DataMember, so neither serializer writes a value twice. Most getters for
 * complex or collection members create and store an empty instance on first read. Because of this,
 * code can add to or fill a member without first checking it for null.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace MinoTia.HL7.RIM {
    /// <summary>
    /// Each underscore field is serialized. Attributes come first: nullFlavor, classCode, moodCode
    /// and negationInd. Then come 22 child elements, whose order in the XML is fixed by Order
    /// values 0 to 21. XmlSerializer requires that once one XmlElement in a type has an Order,
    /// every serialized element in that type has one. Any element member added here therefore needs
    /// an Order too.
    /// </summary>
    [Serializable, DataContract(Namespace = "urn:hl7-org:v3", Name = "Procedure")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [XmlType(TypeName = "Procedure")]
    public class Procedure {
        /// <summary>
        /// A plain string attribute. XmlSerializer leaves it out of the output while it is null.
        /// </summary>
        [DataMember(Name = "nullFlavor")]
        [XmlAttribute(AttributeName = "nullFlavor")]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public string _nullFlavor;
        /// <summary>
        /// An enum value type with no Specified companion, so XmlSerializer always writes it. It
        /// starts as Procedure, so output carries classCode="Procedure" unless another value is
        /// assigned.
        /// </summary>
        [DataMember(Name = "classCode")]
        [XmlAttribute(AttributeName = "classCode")]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public ITS.ActClass _classCode=ITS.ActClass.Procedure;
        /// <summary>
        /// Starts as EVN. Like classCode, it is written on every serialization because nothing can
        /// turn it off.
        /// </summary>
        [DataMember(Name = "moodCode")]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [XmlAttribute(AttributeName = "moodCode")]
        public ITS.x_DocumentProcedureMood _moodCode=ITS.x_DocumentProcedureMood.EVN;
        /// <summary>
        /// XmlSerializer writes this attribute only while _negationIndSpecified is true. It pairs
        /// the two because the flag's name is this field's name plus "Specified".
        /// DataContractSerializer ignores that flag, so its output always contains negationInd,
        /// false by default.
        /// </summary>
        [DataMember(Name = "negationInd")]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [XmlAttribute(AttributeName = "negationInd", DataType = "boolean")]
        public bool _negationInd;
        /// <summary>
        /// When reading XML, XmlSerializer sets this flag to true if the negationInd attribute is
        /// present. The flag stays false on a new instance. XmlIgnore does not stop the serializer
        /// from using it as the Specified companion.
        /// </summary>
        [XmlIgnore][EditorBrowsable(EditorBrowsableState.Advanced)]
        public bool _negationIndSpecified;
        [XmlIgnore]
        public string nullFlavor { get { return _nullFlavor; } set { _nullFlavor = value; } }
        [XmlIgnore]
        public ITS.ActClass classCode { get { return _classCode; } set { _classCode = value; } }
        [XmlIgnore]
        public ITS.x_DocumentProcedureMood moodCode { get { return _moodCode; } set { _moodCode = value; } }
        /// <summary>
        /// The setter raises the flag even when the value is false, so negationInd = false still
        /// produces negationInd="false" in the output. Writing _negationInd directly leaves the
        /// flag alone, and the attribute then stays out of the XML.
        /// </summary>
        [XmlIgnore]
        public bool negationInd { get { return _negationInd; } set { _negationInd = value; _negationIndSpecified = true; } }
        /// <summary>
        /// For collection fields, XmlElement writes each item as its own realmCode element directly
        /// under the procedure, with no wrapper element. A null collection and an empty one both
        /// produce no elements.
        /// </summary>
        [XmlElement(Type = typeof(ITS.CS), ElementName = "realmCode", Order = 0)]
        [DataMember(Order = 0, Name = "realmCode")]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Types.Collection<ITS.CS> _realmCodeCollection;
        /// <summary>
        /// Unlike most element fields here, it gives no IsNullable or Form, so XmlSerializer's
        /// defaults for those apply.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [XmlElement(ElementName = "typeId", Order = 1)]
        [DataMember(Order = 1, Name = "typeId")]
        
        public ITS.II _typeId;
        [DataMember(Order = 2, Name = "templateId")]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [XmlElement(Type = typeof(ITS.II), ElementName = "templateId", Order = 2)]
        public Types.Collection<ITS.II> _templateIdCollection;
        /// <summary>
        /// In DataContractSerializer output, the four attribute members have no Order, so they come
        /// before all the ordered members such as this one.
        /// </summary>
        [DataMember(Order = 3, Name = "id")]
        [XmlElement(Type = typeof(ITS.II), ElementName = "id", IsNullable = false, Form = XmlSchemaForm.Qualified, Order = 3)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public MinoTia.Types.Collection<ITS.II> _idCollection;
        /// <summary>
        /// With IsNullable = false, a null single-valued field is left out entirely rather than
        /// written with xsi:nil. A non-null field is written even if it is empty.
        /// </summary>
        [XmlElement(Type = typeof(ITS.CD), ElementName = "code", IsNullable = false, Form = XmlSchemaForm.Qualified, Order = 4)]
        [DataMember(Order = 4, Name = "code")]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public ITS.CD _code;
        [DataMember(Order = 5, Name = "text")]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [XmlElement(Type = typeof(ITS.ED), ElementName = "text", IsNullable = false, Form = XmlSchemaForm.Qualified, Order = 5)]
        public ITS.ED _text;
        [DataMember(Order = 6, Name = "statusCode")]
        [XmlElement(Type = typeof(ITS.CS), ElementName = "statusCode", IsNullable = false, Form = XmlSchemaForm.Qualified, Order = 6)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public ITS.CS _statusCode;
        [DataMember(Order = 7, Name = "effectiveTime")]
        [XmlElement(Type = typeof(ITS.IVL_TS), ElementName = "effectiveTime", IsNullable = false, Form = XmlSchemaForm.Qualified, Order = 7)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public ITS.IVL_TS _effectiveTime;
        [DataMember(Order = 8, Name = "priorityCode")]
        [XmlElement(Type = typeof(ITS.CE), ElementName = "priorityCode", IsNullable = false, Form = XmlSchemaForm.Qualified, Order = 8)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public ITS.CE _priorityCode;
        [DataMember(Order = 9, Name = "languageCode")]
        [XmlElement(Type = typeof(ITS.CS), ElementName = "languageCode", IsNullable = false, Form = XmlSchemaForm.Qualified, Order = 9)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public ITS.CS _languageCode;
        [DataMember(Order = 10, Name = "methodCode")]
        [XmlElement(Type = typeof(ITS.CE), ElementName = "methodCode", IsNullable = false, Form = XmlSchemaForm.Qualified, Order = 10)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Types.Collection<ITS.CE> _methodCodeCollection;
        [DataMember(Order = 11, Name = "approachSiteCode")]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [XmlElement(Type = typeof(ITS.CD), ElementName = "approachSiteCode", IsNullable = false, Form = XmlSchemaForm.Qualified, Order = 11)]
        public Types.Collection<ITS.CD> _approachSiteCodeCollection;
        [DataMember(Order = 12, Name = "targetSiteCode")]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [XmlElement(Type = typeof(ITS.CD), ElementName = "targetSiteCode", IsNullable = false, Form = XmlSchemaForm.Qualified, Order = 12)]
        public Types.Collection<ITS.CD> _targetSiteCodeCollection;
        [DataMember(Order = 13, Name = "subject")]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [XmlElement(Type = typeof(CDA.Subject), ElementName = "subject", IsNullable = false, Form = XmlSchemaForm.Qualified, Order = 13)]
        public CDA.Subject _subject;
        /// <summary>
        /// The field is a SpecimenCollection, while the attribute's Type names Specimen, the type
        /// of each item. Each item is written as one specimen element.
        /// </summary>
        [DataMember(Order = 14, Name = "specimen")]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [XmlElement(Type = typeof(CDA.Specimen), ElementName = "specimen", IsNullable = false, Form = XmlSchemaForm.Qualified, Order = 14)]
        public CDA.SpecimenCollection _specimenCollection;
        [DataMember(Order = 15, Name = "performer")]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [XmlElement(Type = typeof(CDA.Performer2), ElementName = "performer", IsNullable = false, Form = XmlSchemaForm.Qualified, Order = 15)]
        public Types.Collection<CDA.Performer2> _performerCollection;
        [DataMember(Order = 16, Name = "author")]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [XmlElement(Type = typeof(CDA.Author), ElementName = "author", IsNullable = false, Form = XmlSchemaForm.Qualified, Order = 16)]
        public Types.Collection<CDA.Author> _authorCollection;
        [DataMember(Order = 17, Name = "informant")]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [XmlElement(Type = typeof(CDA.Informant12), ElementName = "informant", IsNullable = false, Form = XmlSchemaForm.Qualified, Order = 17)]
        public Types.Collection<CDA.Informant12> _informantCollection;
        [DataMember(Order = 18, Name = "participant")]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [XmlElement(Type = typeof(CDA.Participant2), ElementName = "participant", IsNullable = false, Form = XmlSchemaForm.Qualified, Order = 18)]
        public CDA.Participant2Collection _participantCollection;
        [DataMember(Order = 19, Name = "entryRelationship")]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [XmlElement(Type = typeof(CDA.EntryRelationship), ElementName = "entryRelationship", IsNullable = false, Form = XmlSchemaForm.Qualified, Order = 19)]
        public Types.Collection<CDA.EntryRelationship> _entryRelationshipCollection;
        [DataMember(Order = 20, Name = "reference")]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [XmlElement(Type = typeof(CDA.Reference), ElementName = "reference", IsNullable = false, Form = XmlSchemaForm.Qualified, Order = 20)]
        public CDA.ReferenceCollection _referenceCollection;
        [DataMember(Order = 21, Name = "precondition")]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [XmlElement(Type = typeof(CDA.Precondition), ElementName = "precondition", IsNullable = false, Form = XmlSchemaForm.Qualified, Order = 21)]
        public CDA.PreconditionCollection _preconditionCollection;

        /// <summary>
        /// Reading the property stores a new empty collection in the field. Assigning null is
        /// allowed, and the next read replaces it with a fresh empty one.
        /// </summary>
        [XmlIgnore]
        public MinoTia.Types.Collection<ITS.CS> realmCodeCollection { get { if (_realmCodeCollection == null) _realmCodeCollection = new MinoTia.Types.Collection<ITS.CS>(); return _realmCodeCollection; } set { _realmCodeCollection = value; } }
        /// <summary>
        /// Casting to object makes the null test a reference comparison, bypassing any == operator
        /// that II may declare. The code, effectiveTime and other single-valued ITS getters below
        /// use the same cast. Once a getter creates an object, the field is non-null, so
        /// XmlSerializer emits a typeId element on the next write even if nothing was set on it.
        /// </summary>
        [XmlIgnore]
        public MinoTia.HL7.ITS.II typeId { get { if ((object)_typeId == null) _typeId = new MinoTia.HL7.ITS.II(); return _typeId; } set { _typeId = value; } }
        [XmlIgnore]
        public Types.Collection<ITS.II> templateIdCollection {
            get {
                if (_templateIdCollection == null) _templateIdCollection = new Types.Collection<ITS.II>(); return _templateIdCollection;
            }
            set { _templateIdCollection = value; }
        }
        [XmlIgnore]
        public Types.Collection<ITS.II> idCollection { get { if (_idCollection == null) _idCollection = new Types.Collection<ITS.II>(); return _idCollection; } set { _idCollection = value; } }
        /// <summary>
        /// If code is read on a procedure that had none, for example only to inspect it, an empty
        /// code element appears in later output. Use _code to test for absence without that side
        /// effect.
        /// </summary>
        [XmlIgnore]
        public ITS.CD code { get { if ((object)_code == null) _code = new ITS.CD(); return _code; } set { _code = value; } }
        [XmlIgnore]
        public ITS.ED text { get { if ((object)_text == null) _text = new ITS.ED(); return _text; } set { _text = value; } }
        [XmlIgnore]
        public ITS.CS statusCode { get { if ((object)_statusCode == null) _statusCode = new ITS.CS(); return _statusCode; } set { _statusCode = value; } }
        [XmlIgnore]
        public ITS.IVL_TS effectiveTime { get { if ((object)_effectiveTime == null) _effectiveTime = new ITS.IVL_TS(); return _effectiveTime; } set { _effectiveTime = value; } }
        [XmlIgnore]
        public ITS.CE priorityCode { get { if ((object)_priorityCode == null) _priorityCode = new ITS.CE(); return _priorityCode; } set { _priorityCode = value; } }
        [XmlIgnore]
        public ITS.CS languageCode { get { if ((object)_languageCode == null) _languageCode = new ITS.CS(); return _languageCode; } set { _languageCode = value; } }
        [XmlIgnore]
        public Types.Collection<ITS.CE> methodCodeCollection { get { if (_methodCodeCollection == null) _methodCodeCollection = new Types.Collection<ITS.CE>(); return _methodCodeCollection; } set { _methodCodeCollection = value; } }
        [XmlIgnore]
        public Types.Collection<ITS.CD> approachSiteCodeCollection {
            get { if (_approachSiteCodeCollection == null) _approachSiteCodeCollection = new Types.Collection<ITS.CD>(); return _approachSiteCodeCollection; }
            set { _approachSiteCodeCollection = value; }
        }
        [XmlIgnore]
        public Types.Collection<ITS.CD> targetSiteCodeCollection { get { if (_targetSiteCodeCollection == null) _targetSiteCodeCollection = new Types.Collection<ITS.CD>(); return _targetSiteCodeCollection; } set { _targetSiteCodeCollection = value; } }
        /// <summary>
        /// Creates an empty Subject on first read. From then on, both serializers include a subject
        /// element for this procedure.
        /// </summary>
        [XmlIgnore]
        public MinoTia.HL7.CDA.Subject subject { get { if (_subject == null) _subject = new CDA.Subject(); return _subject; } set { _subject = value; } }
        /// <summary>
        /// The lazily created default here is a SpecimenCollection rather than a generic
        /// Types.Collection, matching the field's declared type. participantCollection,
        /// referenceCollection and preconditionCollection below follow the same pattern.
        /// </summary>
        [XmlIgnore]
        public MinoTia.HL7.CDA.SpecimenCollection specimenCollection { get { if (_specimenCollection == null) _specimenCollection = new CDA.SpecimenCollection(); return _specimenCollection; } set { _specimenCollection = value; } }
        [XmlIgnore]
        public Types.Collection<MinoTia.HL7.CDA.Performer2> performerCollection { get { if (_performerCollection == null) _performerCollection = new Types.Collection<CDA.Performer2>(); return _performerCollection; } set { _performerCollection = value; } }
        [XmlIgnore]
        public Types.Collection<MinoTia.HL7.CDA.Author> authorCollection { get { if (_authorCollection == null) _authorCollection = new Types.Collection<CDA.Author>(); return _authorCollection; } set { _authorCollection = value; } }
        [XmlIgnore]
        public Types.Collection<MinoTia.HL7.CDA.Informant12> informantCollection { get { if (_informantCollection == null) _informantCollection = new Types.Collection<CDA.Informant12>(); return _informantCollection; } set { _informantCollection = value; } }
        [XmlIgnore]
        public MinoTia.HL7.CDA.Participant2Collection participantCollection { get { if (_participantCollection == null) _participantCollection = new CDA.Participant2Collection(); return _participantCollection; } set { _participantCollection = value; } }
        /// <summary>
        /// Entry relationships are written as repeated entryRelationship elements at Order 19. They
        /// sit after participant and before reference and precondition in the XML.
        /// </summary>
        [XmlIgnore]
        public MinoTia.Types.Collection<MinoTia.HL7.CDA.EntryRelationship> entryRelationshipCollection { get { if (_entryRelationshipCollection == null) _entryRelationshipCollection = new Types.Collection<CDA.EntryRelationship>(); return _entryRelationshipCollection; } set { _entryRelationshipCollection = value; } }
        [XmlIgnore]
        public MinoTia.HL7.CDA.ReferenceCollection referenceCollection { get { if (_referenceCollection == null) _referenceCollection = new CDA.ReferenceCollection(); return _referenceCollection; } set { _referenceCollection = value; } }
        [XmlIgnore]
        public MinoTia.HL7.CDA.PreconditionCollection preconditionCollection { get { if (_preconditionCollection == null) _preconditionCollection = new CDA.PreconditionCollection(); return _preconditionCollection; } set { _preconditionCollection = value; } }
    }
}


namespace MinoTia.HL7.CDA {
    /// <summary>
    /// Unlike Procedure, this class carries classCode, templateId, typeId parts and realmCode as
    /// plain string attributes rather than ITS child elements. Its elements have no Order values,
    /// and its getters for element members create empty instances on first read.
    /// </summary>
    [Serializable]
    [DataContract(Namespace = "urn:hl7-org:v3", Name = "PatientRole")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [XmlType(TypeName = "PatientRole")]
    public class PatientRole {
        /// <summary>
        /// XmlSerializer omits this attribute when its value equals "Patient". The field starts
        /// as "Patient", so a new instance has that value. Reading XML without the attribute
        /// also leaves the default. The value can still be null if null is assigned.
        /// </summary>
        [DataMember(Name = "type")]
        [XmlAttribute(AttributeName = "type")]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [DefaultValue("Patient")]
        public string _type = "Patient";
        /// <summary>
        /// A plain string rather than the enum used by Procedure, so any text is accepted and
        /// written as is. XmlSerializer leaves it out while it is null.
        /// </summary>
        [DataMember(Name = "classCode")]
        [XmlAttribute(AttributeName = "classCode")]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public string _classCode;
        [DataMember(Name = "templateId")]
        [XmlAttribute(AttributeName = "templateId")]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public string _templateId;
        /// <summary>
        /// The type identifier is split into two flat string attributes, a root and an extension,
        /// instead of a single II element.
        /// </summary>
        [XmlAttribute(AttributeName = "typeIdRoot", DataType = "string")]
        [DataMember(Name = "typeIdRoot")]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public string _typeIdRoot;
        [XmlAttribute(AttributeName = "typeIdExtension", DataType = "string")]
        [DataMember(Name = "typeIdExtension")]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public string _typeIdExtension;
        [XmlAttribute(AttributeName = "realmCode")]
        [DataMember(Name = "realmCode")]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public string _realmCode;
        [XmlAttribute(AttributeName = "nullFlavor")]
        [DataMember(Name = "nullFlavor")]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public string _nullFlavor;
        /// <summary>
        /// With no Order on these elements, DataContractSerializer writes all members in ordinal
        /// alphabetical order of their Name. For example, addr comes first, then classCode, id,
        /// nullFlavor, patient and so on, ending with type, typeIdExtension and typeIdRoot.
        /// </summary>
        [XmlElement(Type = typeof(ITS.II), ElementName = "id", IsNullable = false, Form = XmlSchemaForm.Qualified)]
        [DataMember(Name = "id")]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Types.Collection<ITS.II> _idCollection;
        [XmlElement(Type = typeof(ITS.AD), ElementName = "addr", IsNullable = false, Form = XmlSchemaForm.Qualified)]
        [DataMember(Name = "addr")]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Types.Collection<ITS.AD> _addrCollection;
        [XmlElement(Type = typeof(ITS.TEL), ElementName = "telecom", IsNullable = false, Form = XmlSchemaForm.Qualified)]
        [DataMember(Name = "telecom")]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Types.Collection<ITS.TEL> _telecomCollection;
        /// <summary>
        /// The field name differs from its XML and data-contract name: it holds the content of the
        /// patient element.
        /// </summary>
        [XmlElement(Type = typeof(RIM.Patient), ElementName = "patient", IsNullable = false, Form = XmlSchemaForm.Qualified)]
        [DataMember(Name = "patient")]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public RIM.Patient _patientPatient;
        [XmlElement(Type = typeof(RIM.Organization), ElementName = "providerOrganization", IsNullable = false, Form = XmlSchemaForm.Qualified)]
        [DataMember(Name = "providerOrganization")]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public RIM.Organization _providerOrganization;
        /// <summary>
        /// A plain pass-through. Assigning null here replaces the "Patient" default, and
        /// XmlSerializer then leaves the attribute out.
        /// </summary>
        [XmlIgnore]
        public string type { get { return _type; } set { _type = value; } }
        [XmlIgnore]
        public string classCode { get { return _classCode; } set { _classCode = value; } }
        [XmlIgnore]
        public string templateId { get { return _templateId; } set { _templateId = value; } }
        [XmlIgnore]
        public string typeIdRoot { get { return _typeIdRoot; } set { _typeIdRoot = value; } }
        [XmlIgnore]
        public string typeIdExtension { get { return _typeIdExtension; } set { _typeIdExtension = value; } }
        [XmlIgnore]
        public string realmCode { get { return _realmCode; } set { _realmCode = value; } }
        [XmlIgnore]
        public string nullFlavor { get { return _nullFlavor; } set { _nullFlavor = value; } }
        /// <summary>
        /// As in Procedure, reading one of these collection properties stores an empty collection,
        /// which writes no elements until items are added.
        /// </summary>
        [XmlIgnore]
        public MinoTia.Types.Collection<ITS.II> idCollection { get { if (_idCollection == null) _idCollection = new Types.Collection<ITS.II>(); return _idCollection; } set { _idCollection = value; } }
        [XmlIgnore]
        public MinoTia.Types.Collection<ITS.AD> addrCollection { get { if (_addrCollection == null) _addrCollection = new Types.Collection<ITS.AD>(); return _addrCollection; } set { _addrCollection = value; } }
        [XmlIgnore]
        public MinoTia.Types.Collection<ITS.TEL> telecomCollection { get { if (_telecomCollection == null) _telecomCollection = new Types.Collection<ITS.TEL>(); return _telecomCollection; } set { _telecomCollection = value; } }
        /// <summary>
        /// Reading this property when no patient is set stores a new empty Patient. XmlSerializer
        /// then writes a patient element for it on the next serialization.
        /// </summary>
        [XmlIgnore]
        public RIM.Patient patientPatient { get { if (_patientPatient == null) _patientPatient = new RIM.Patient(); return _patientPatient; } set { _patientPatient = value; } }
        /// <summary>
        /// Same lazy creation as patientPatient, so merely reading providerOrganization adds an
        /// empty providerOrganization element to later output.
        /// </summary>
        [XmlIgnore]
        public RIM.Organization providerOrganization { get { if (_providerOrganization == null) _providerOrganization = new RIM.Organization(); return _providerOrganization; } set { _providerOrganization = value; } }
    }
}
