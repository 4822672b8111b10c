// HL7CDA/ObservationMedia.cs

namespace MinoTia.HL7.CDA
{
    using System.ComponentModel;
    using System.Xml;
    using System.Xml.Schema;
    using System.Xml.Serialization;
    using System.Runtime.Serialization;
    using MinoTia.HL7.ITS;
    using MinoTia.Types;

    /// <summary>
    /// Public fields carry the serializer mappings and the XmlIgnore properties wrap them. There is
    /// no constructor, so every reference field starts null, and classCode and moodCode start at
    /// the default of their enum types. Those two have no DefaultValue or Specified member, so
    /// XmlSerializer always writes them as attributes.
    /// </summary>
    [System.SerializableAttribute()]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [DataContract(Name = "ObservationMedia", Namespace = "urn:hl7-org:v3")]
    [XmlTypeAttribute(TypeName = "ObservationMedia")]
    public class ObservationMedia
    {
        /// <summary>
        /// A null ID or nullFlavor is left out of the output; a non-null value becomes an attribute
        /// on the element.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [DataMember(Name = "ID")]
        [XmlAttributeAttribute(AttributeName = "ID", DataType = "ID")]
        public string _ID;

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [DataMember(Name = "nullFlavor")]
        [XmlAttributeAttribute(AttributeName = "nullFlavor")]
        public string _nullFlavor;

        /// <summary>
        /// Set classCode and moodCode explicitly before writing: an instance that never assigns
        /// them still emits both attributes, carrying the enum's zero member.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [DataMember(Name = "classCode")]
        [XmlAttributeAttribute(AttributeName = "classCode")]
        public ActClassObservation _classCode;

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [DataMember(Name = "moodCode")]
        [XmlAttributeAttribute(AttributeName = "moodCode")]
        public ActMood _moodCode;

        /// <summary>
        /// Order 0 to 14 fixes the sequence in which child elements are written and expected. Once
        /// any element member has Order, XmlSerializer requires it on every element member, so a
        /// new element field must get a number in its place in the sequence. In
        /// DataContractSerializer, the four members without Order come before all of these.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [DataMember(Name = "realmCode", Order = 0)]
        [XmlElement("realmCode", typeof(CS), Order = 0)]
        public Collection<CS> _realmCodeCollection;

        /// <summary>
        /// Its XmlElement names no type, so the declared type II is used, and it sits at Order 1
        /// between realmCode and templateId.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [DataMember(Name = "typeId", Order = 1)]
        [XmlElement("typeId", Order = 1)]
        public II _typeId;

        /// <summary>
        /// Like every collection field here, each entry is written as a separate repeated element
        /// with no wrapper element. A null or empty collection writes no element at all.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [DataMember(Name = "templateId", Order = 2)]
        [XmlElement("templateId", typeof(II), Order = 2)]
        public Collection<II> _templateIdCollection;

        /// <summary>
        /// Because IsNullable is false, a null field gives no element rather than one marked
        /// xsi:nil. The same holds for every field below that sets it.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [DataMember(Name = "id", Order = 3)]
        [XmlElement("id", typeof(II), IsNullable = false, Form = XmlSchemaForm.Qualified, Order = 3)]
        public Collection<II> _idCollection;

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [DataMember(Name = "languageCode", Order = 4)]
        [XmlElement("languageCode", typeof(CS), IsNullable = false, Form = XmlSchemaForm.Qualified, Order = 4)]
        public CS _languageCode;

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [DataMember(Name = "value", Order = 5)]
        [XmlElement("value", typeof(ED), IsNullable = false, Form = XmlSchemaForm.Qualified, Order = 5)]
        public ED _value;

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [DataMember(Name = "subject", Order = 6)]
        [XmlElement("subject", typeof(Subject), IsNullable = false, Form = XmlSchemaForm.Qualified, Order = 6)]
        public Subject _subject;

        /// <summary>
        /// typeof(Specimen) names the item type, so each Specimen in the collection is written as a
        /// specimen element. The participant, reference and precondition fields follow the same
        /// pattern with their own collection classes.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [DataMember(Name = "specimen", Order = 7)]
        [XmlElement("specimen", typeof(Specimen), IsNullable = false, Form = XmlSchemaForm.Qualified, Order = 7)]
        public SpecimenCollection _specimenCollection;

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [DataMember(Name = "performer", Order = 8)]
        [XmlElement("performer", typeof(Performer2), IsNullable = false, Form = XmlSchemaForm.Qualified, Order = 8)]
        public Collection<Performer2> _performerCollection;

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [DataMember(Name = "author", Order = 9)]
        [XmlElement("author", typeof(Author), IsNullable = false, Form = XmlSchemaForm.Qualified, Order = 9)]
        public Collection<Author> _authorCollection;

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [DataMember(Name = "informant", Order = 10)]
        [XmlElement("informant", typeof(Informant12), IsNullable = false, Form = XmlSchemaForm.Qualified, Order = 10)]
        public Collection<Informant12> _informantCollection;

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [DataMember(Name = "participant", Order = 11)]
        [XmlElement("participant", typeof(Participant2), IsNullable = false, Form = XmlSchemaForm.Qualified, Order = 11)]
        public Participant2Collection _participantCollection;

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [DataMember(Name = "entryRelationship", Order = 12)]
        [XmlElement("entryRelationship", typeof(EntryRelationship), IsNullable = false, Form = XmlSchemaForm.Qualified, Order = 12)]
        public Collection<EntryRelationship> _entryRelationshipCollection;

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [DataMember(Name = "reference", Order = 13)]
        [XmlElement("reference", typeof(Reference), IsNullable = false, Form = XmlSchemaForm.Qualified, Order = 13)]
        public ReferenceCollection _referenceCollection;

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [DataMember(Name = "precondition", Order = 14)]
        [XmlElement("precondition", typeof(Precondition), IsNullable = false, Form = XmlSchemaForm.Qualified, Order = 14)]
        public PreconditionCollection _preconditionCollection;

        [XmlIgnore()]
        public string ID
        {
            get
            {
                return this._ID;
            }
            set
            {
                this._ID = value;
            }
        }

        [XmlIgnore()]
        public string nullFlavor
        {
            get
            {
                return this._nullFlavor;
            }
            set
            {
                this._nullFlavor = value;
            }
        }

        [XmlIgnore()]
        public ActClassObservation classCode
        {
            get
            {
                return this._classCode;
            }
            set
            {
                this._classCode = value;
            }
        }

        [XmlIgnore()]
        public ActMood moodCode
        {
            get
            {
                return this._moodCode;
            }
            set
            {
                // Any enum value is accepted as is; no check ties moodCode to classCode.
                this._moodCode = value;
            }
        }

        [XmlIgnore()]
        public Collection<CS> realmCodeCollection
        {
            get
            {
                // Collection getters never return null: the first read stores an empty collection,
                // which writes no elements. Callers can therefore Add to the result directly
                // without otherwise changing the output.
                if (this._realmCodeCollection == null) this._realmCodeCollection = new Collection<CS>();
                return this._realmCodeCollection;
            }
            set
            {
                this._realmCodeCollection = value;
            }
        }

        [XmlIgnore()]
        public II typeId
        {
            get
            {
                // Unlike the collections, reading a single-object property stores an empty II,
                // which is then written as an empty typeId element. Check _typeId for null to test
                // presence without creating one. Setting null clears it, and the next read creates
                // a new one.
                if (this._typeId == null) this._typeId = new II();
                return this._typeId;
            }
            set
            {
                this._typeId = value;
            }
        }

        [XmlIgnore()]
        public Collection<II> templateIdCollection
        {
            get
            {
                if (this._templateIdCollection == null) this._templateIdCollection = new Collection<II>();
                return this._templateIdCollection;
            }
            // Assigning a collection stores that same instance, so later changes made by the
            // caller show up here. A null is replaced by a new empty collection on the next read.
            set
            {
                this._templateIdCollection = value;
            }
        }

        [XmlIgnore()]
        public Collection<II> idCollection
        {
            get
            {
                if (this._idCollection == null) this._idCollection = new Collection<II>();
                return this._idCollection;
            }
            set
            {
                this._idCollection = value;
            }
        }

        [XmlIgnore()]
        public CS languageCode
        {
            get
            {
                // As with typeId, merely reading this property adds an empty languageCode element
                // to the output.
                if (this._languageCode == null) this._languageCode = new CS();
                return this._languageCode;
            }
            set
            {
                this._languageCode = value;
            }
        }

        [XmlIgnore()]
        public ED value
        {
            get
            {
                // Reading value creates an empty ED, which then appears as an empty value element.
                if (this._value == null) this._value = new ED();
                return this._value;
            }
            set
            {
                // Inside this setter, value is the setter argument, not the property; the
                // this._value prefix keeps the field distinct.
                this._value = value;
            }
        }

        [XmlIgnore()]
        public Subject subject
        {
            get
            {
                // Same lazy creation as typeId: once subject has been read, an empty subject
                // element is written from then on.
                if (this._subject == null) this._subject = new Subject();
                return this._subject;
            }
            set
            {
                this._subject = value;
            }
        }

        [XmlIgnore()]
        public SpecimenCollection specimenCollection
        {
            get
            {
                if (this._specimenCollection == null) this._specimenCollection = new SpecimenCollection();
                return this._specimenCollection;
            }
            set
            {
                this._specimenCollection = value;
            }
        }

        [XmlIgnore()]
        public Collection<Performer2> performerCollection
        {
            get
            {
                // The performer, author and informant fields use Collection<T> of the item type,
                // while specimen, participant, reference and precondition use their own collection
                // classes. Both kinds are created empty on first read.
                if (this._performerCollection == null) this._performerCollection = new Collection<Performer2>();
                return this._performerCollection;
            }
            set
            {
                this._performerCollection = value;
            }
        }

        [XmlIgnore()]
        public Collection<Author> authorCollection
        {
            get
            {
                if (this._authorCollection == null) this._authorCollection = new Collection<Author>();
                return this._authorCollection;
            }
            set
            {
                this._authorCollection = value;
            }
        }

        [XmlIgnore()]
        public Collection<Informant12> informantCollection
        {
            get
            {
                if (this._informantCollection == null) this._informantCollection = new Collection<Informant12>();
                return this._informantCollection;
            }
            set
            {
                this._informantCollection = value;
            }
        }

        [XmlIgnore()]
        public Participant2Collection participantCollection
        {
            get
            {
                if (this._participantCollection == null) this._participantCollection = new Participant2Collection();
                return this._participantCollection;
            }
            set
            {
                this._participantCollection = value;
            }
        }

        [XmlIgnore()]
        public Collection<EntryRelationship> entryRelationshipCollection
        {
            get
            {
                if (this._entryRelationshipCollection == null) this._entryRelationshipCollection = new Collection<EntryRelationship>();
                return this._entryRelationshipCollection;
            }
            set
            {
                this._entryRelationshipCollection = value;
            }
        }

        [XmlIgnore()]
        public ReferenceCollection referenceCollection
        {
            get
            {
                if (this._referenceCollection == null) this._referenceCollection = new ReferenceCollection();
                return this._referenceCollection;
            }
            set
            {
                this._referenceCollection = value;
            }
        }

        [XmlIgnore()]
        public PreconditionCollection preconditionCollection
        {
            get
            {
                // This field is last in Order (14), so precondition elements are written after
                // every other child element.
                if (this._preconditionCollection == null) this._preconditionCollection = new PreconditionCollection();
                return this._preconditionCollection;
            }
            set
            {
                this._preconditionCollection = value;
            }
        }
    }
}
