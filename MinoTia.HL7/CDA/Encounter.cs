/*
 * Models an encounter entry for XML exchange in the urn:hl7-org:v3 namespace. All of its state is
 * held in public underscore fields, and those fields carry the XmlSerializer and DataContract
 * mappings. The matching properties are marked XmlIgnore and only wrap the fields. Reading a
 * property whose field is null stores and returns a new empty instance, so callers can fill nested
 * values without null checks. Because serialization reads the fields, that first read also decides
 * whether an element appears in the output.
 */
using System;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Xml.Schema;
using MinoTia.Types;
using MinoTia.HL7.ITS;
namespace MinoTia.HL7.CDA
{
    /// <summary>
    /// Both attribute sets use the type name Encounter in the same namespace. Because DataContract
    /// is present, DataContractSerializer only takes members marked DataMember, which here means
    /// the fields and none of the properties.
    /// </summary>
    [DataContract(Name = "Encounter", Namespace = "urn:hl7-org:v3")]
    [XmlTypeAttribute(TypeName = "Encounter"), EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [Serializable]
    public class Encounter
    {

        /// <summary>
        /// Written as an XML attribute. XmlSerializer omits it while the string is null, so leaving
        /// it unset produces no nullFlavor attribute.
        /// </summary>
        [XmlAttribute(AttributeName = "nullFlavor")]
        [DataMember(Name = "nullFlavor")]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public string _nullFlavor;


        /// <summary>
        /// The accessors for this field and moodCode pass values straight through, with no creation
        /// step like the element-mapped members have.
        /// </summary>
        [XmlAttribute(AttributeName = "classCode")]
        [DataMember(Name = "classCode")]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public ActClass _classCode;


        [XmlAttribute(AttributeName = "moodCode")]
        [DataMember(Name = "moodCode")]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public x_DocumentEncounterMood _moodCode;



        /// <summary>
        /// The Order values 0 through 17 fix the sequence of child elements. Once any member has an
        /// Order, XmlSerializer requires one on every element-mapped member, so a new element field
        /// without its own Order makes serializer construction fail. The DataMember orders mirror
        /// these numbers. The three attribute fields have no DataMember order, so
        /// DataContractSerializer places them before the ordered members.
        /// </summary>
        [XmlElement(ElementName = "realmCode", Type = typeof(CS), Order = 0)]
        [DataMember(Name = "realmCode", Order = 0)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Collection<CS> _realmCodeCollection;


        /// <summary>
        /// XmlSerializer skips a single-valued element field like this while it is null. Once the
        /// property getter has been read, the field holds an empty object, and an empty element is
        /// written.
        /// </summary>
        [XmlElement(ElementName = "typeId", Order = 1)]
        [DataMember(Name = "typeId", Order = 1)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public II _typeId;



        [XmlElement(ElementName = "templateId", Order = 2, Type = typeof(II))]
        [DataMember(Name = "templateId", Order = 2)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Collection<II> _templateIdCollection;



        /// <summary>
        /// With IsNullable false, a null field produces no element at all rather than one marked
        /// xsi:nil. Each item of the collection becomes a separate id element directly under
        /// Encounter, with no wrapping element.
        /// </summary>
        [XmlElement(ElementName = "id", IsNullable = false, Form = XmlSchemaForm.Qualified, Order = 3, Type = typeof(II))]
        [DataMember(Name = "id", Order = 3)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Collection<II> _idCollection;


        /// <summary>
        /// For example, a new Encounter serializes without a code element. After a single read of
        /// the code property, the output gains an empty code element.
        /// </summary>
        [XmlElement(ElementName = "code", IsNullable = false, Form = XmlSchemaForm.Qualified, Order = 4, Type = typeof(CD))]
        [DataMember(Name = "code", Order = 4)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public CD _code;


        [XmlElement(ElementName = "text", IsNullable = false, Form = XmlSchemaForm.Qualified, Order = 5, Type = typeof(ED))]
        [DataMember(Name = "text", Order = 5)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public ED _text;


        [XmlElement(ElementName = "statusCode", IsNullable = false, Form = XmlSchemaForm.Qualified, Order = 6, Type = typeof(CS))]
        [DataMember(Name = "statusCode", Order = 6)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public CS _statusCode;


        [XmlElement(ElementName = "effectiveTime", IsNullable = false, Form = XmlSchemaForm.Qualified, Order = 7, Type = typeof(IVL_TS))]
        [DataMember(Name = "effectiveTime", Order = 7)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public IVL_TS _effectiveTime;


        [XmlElement(ElementName = "priorityCode", IsNullable = false, Form = XmlSchemaForm.Qualified, Order = 8, Type = typeof(CE))]
        [DataMember(Name = "priorityCode", Order = 8)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public CE _priorityCode;



        [XmlElement(ElementName = "subject", IsNullable = false, Form = XmlSchemaForm.Qualified, Order = 9, Type = typeof(Subject))]
        [DataMember(Name = "subject", Order = 9)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Subject _subject;


        /// <summary>
        /// The Type argument names the item type Specimen, so each entry of the collection is
        /// written as its own specimen element. The participant, reference and precondition fields
        /// follow the same pattern.
        /// </summary>
        [XmlElement(ElementName = "specimen", IsNullable = false, Form = XmlSchemaForm.Qualified, Order = 10, Type = typeof(Specimen))]
        [DataMember(Name = "specimen", Order = 10)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public SpecimenCollection _specimenCollection;


        [XmlElement(ElementName = "performer", IsNullable = false, Form = XmlSchemaForm.Qualified, Order = 11, Type = typeof(Performer2))]
        [DataMember(Name = "performer", Order = 11)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Collection<Performer2> _performerCollection;


        [XmlElement(ElementName = "author", IsNullable = false, Form = XmlSchemaForm.Qualified, Order = 12, Type = typeof(Author))]
        [DataMember(Name = "author", Order = 12)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Collection<Author> _authorCollection;


        [XmlElement(ElementName = "informant", IsNullable = false, Form = XmlSchemaForm.Qualified, Order = 13, Type = typeof(Informant12))]
        [DataMember(Name = "informant", Order = 13)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Collection<Informant12> _informantCollection;


        [XmlElement(ElementName = "participant", IsNullable = false, Form = XmlSchemaForm.Qualified, Order = 14, Type = typeof(Participant2))]
        [DataMember(Name = "participant", Order = 14)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Participant2Collection _participantCollection;


        [XmlElement(ElementName = "entryRelationship", IsNullable = false, Form = XmlSchemaForm.Qualified, Order = 15, Type = typeof(EntryRelationship))]
        [DataMember(Name = "entryRelationship", Order = 15)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Collection<EntryRelationship> _entryRelationshipCollection;


        [XmlElement(ElementName = "reference", IsNullable = false, Form = XmlSchemaForm.Qualified, Order = 16, Type = typeof(Reference))]
        [DataMember(Name = "reference", Order = 16)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public ReferenceCollection _referenceCollection;


        [XmlElement(ElementName = "precondition", IsNullable = false, Form = XmlSchemaForm.Qualified, Order = 17, Type = typeof(Precondition))]
        [DataMember(Name = "precondition", Order = 17)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public PreconditionCollection _preconditionCollection;



        /// <summary>
        /// The properties below carry XmlIgnore so that XmlSerializer does not write each value
        /// twice, once from the field and once from the property.
        /// </summary>
        [XmlIgnore]
        public string nullFlavor
        {
            get { return _nullFlavor; }
            set { _nullFlavor = value; }
        }

        [XmlIgnore]
        public ActClass classCode
        {
            get { return _classCode; }
            set { _classCode = value; }
        }

        [XmlIgnore]
        public x_DocumentEncounterMood moodCode
        {
            get { return _moodCode; }
            set { _moodCode = value; }
        }

        [XmlIgnore]
        public Collection<CS> realmCodeCollection
        {
            get
            {
                // Collection getters create an empty list on first read. Reading them does not
                // change the output, since an empty list yields no elements, but it lets callers
                // add items straight away.
                if (_realmCodeCollection == null) _realmCodeCollection = new Collection<CS>();
                return _realmCodeCollection;
            }
            set { _realmCodeCollection = value; }
        }

        [XmlIgnore]
        public II typeId
        {
            get
            {
                // Reading typeId when the field is null stores a new II in the field. From then
                // on, serialization writes a typeId element even if nothing in it was set. Code
                // that only needs to check for a value should test _typeId rather than calling
                // this getter.
                if (_typeId == null) _typeId = new II();
                return _typeId;
            }
            // Assigning null clears the field, but the next read replaces it with a fresh empty
            // II. A null assignment therefore only lasts until something reads typeId.
            set { _typeId = value; }
        }

        [XmlIgnore]
        public Collection<II> templateIdCollection
        {
            get
            {
                if (_templateIdCollection == null) _templateIdCollection = new Collection<II>();
                return _templateIdCollection;
            }
            set { _templateIdCollection = value; }
        }

        [XmlIgnore]
        public Collection<II> idCollection
        {
            get
            {
                if (_idCollection == null) _idCollection = new Collection<II>();
                return _idCollection;
            }
            set { _idCollection = value; }
        }

        [XmlIgnore]
        public CD code
        {
            get
            {
                if (_code == null) _code = new CD();
                return _code;
            }
            set { _code = value; }
        }

        [XmlIgnore]
        public ED text
        {
            get
            {
                // As with code, a text element appears in the output only after this getter or the
                // setter has put an object in the field.
                if (_text == null) _text = new ED();
                return _text;
            }
            set { _text = value; }
        }

        [XmlIgnore]
        public CS statusCode
        {
            get
            {
                if (_statusCode == null) _statusCode = new CS();
                return _statusCode;
            }
            set { _statusCode = value; }
        }

        [XmlIgnore]
        public IVL_TS effectiveTime
        {
            get
            {
                // The created IVL_TS starts in its default state, so the effectiveTime element it
                // produces carries only whatever that default state serializes to.
                if (_effectiveTime == null) _effectiveTime = new IVL_TS();
                return _effectiveTime;
            }
            set { _effectiveTime = value; }
        }

        [XmlIgnore]
        public CE priorityCode
        {
            get
            {
                if (_priorityCode == null) _priorityCode = new CE();
                return _priorityCode;
            }
            set { _priorityCode = value; }
        }

        [XmlIgnore]
        public Subject subject
        {
            get
            {
                // i made this set to Lazy load.
                if (_subject == null) _subject = new Subject();
                return _subject;
            }
            // The setter stores the given reference as it is, so the Encounter and the caller
            // share the same Subject object afterwards, and later changes through either are seen
            // by both.
            set { _subject = value; }
        }

        [XmlIgnore]
        public SpecimenCollection specimenCollection
        {
            get
            {
                // i made this set to Lazy load.
                if (_specimenCollection == null) _specimenCollection = new SpecimenCollection();
                return _specimenCollection;
            }
            set { _specimenCollection = value; }
        }

        [XmlIgnore]
        public Collection<Performer2> performerCollection
        {
            get
            {
                // Performers, authors and informants use plain Collection types, so these getters
                // follow the same empty-list rule: no output change until items are added.
                if (_performerCollection == null) _performerCollection = new Collection<Performer2>();
                return _performerCollection;
            }
            set { _performerCollection = value; }
        }

        [XmlIgnore]
        public Collection<Author> authorCollection
        {
            get
            {
                if (_authorCollection == null) _authorCollection = new Collection<Author>();
                return _authorCollection;
            }
            set { _authorCollection = value; }
        }

        [XmlIgnore]
        public Collection<Informant12> informantCollection
        {
            get
            {
                if (_informantCollection == null) _informantCollection = new Collection<Informant12>();
                return _informantCollection;
            }
            set { _informantCollection = value; }
        }

        [XmlIgnore]
        public Participant2Collection participantCollection
        {
            get
            {
                // i made this set to Lazy load.
                if (_participantCollection == null) _participantCollection = new Participant2Collection();
                return _participantCollection;
            }
            set { _participantCollection = value; }
        }

        [XmlIgnore]
        public Collection<EntryRelationship> entryRelationshipCollection
        {
            get
            {
                if (_entryRelationshipCollection == null) _entryRelationshipCollection = new Collection<EntryRelationship>();
                return _entryRelationshipCollection;
            }
            // Replacing the list through the setter swaps the whole reference, and items held in
            // the old list are no longer serialized with this Encounter.
            set { _entryRelationshipCollection = value; }
        }

        [XmlIgnore]
        public ReferenceCollection referenceCollection
        {
            get
            {
                // i made this set to Lazy load.
                if (_referenceCollection == null) _referenceCollection = new ReferenceCollection();
                return _referenceCollection;
            }
            set { _referenceCollection = value; }
        }

        [XmlIgnore]
        public PreconditionCollection preconditionCollection
        {
            get
            {
                // i made this set to Lazy load.
                if (_preconditionCollection == null) _preconditionCollection = new PreconditionCollection();
                // Precondition is the last ordered element. A new element field meant to follow it
                // needs Order 18 or higher in both its XmlElement and DataMember attributes.
                return _preconditionCollection;
            }
            set { _preconditionCollection = value; }
        }
    }
}
