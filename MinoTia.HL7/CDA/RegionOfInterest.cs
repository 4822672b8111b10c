/*
 * Defines the serializable model of a CDA region-of-interest act: identity attributes, codes and a
 * string value, plus collections of participants and related entries. Public underscore fields
 * carry both XmlSerializer and DataContractSerializer attributes and fix the output shape.
 * [XmlIgnore] properties wrap the fields and create empty objects or collections on first read. It
 * nests inside EntryRelationship, and through its own entryRelationship collection it can hold
 * further EntryRelationship objects, so trees of either type can recurse.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Xml.Schema;
using System.Xml.Serialization;
using MinoTia.Types;
using MinoTia.HL7.ITS;
using MinoTia.HL7.RIM;
using MinoTia.HL7.CDA;

namespace MinoTia.HL7.CDA
{
    /// <summary>
    /// The DataContract namespace and XmlType name match the pattern EntryRelationship uses, so
    /// both types serialize into the same urn:hl7-org:v3 contract space.
    /// </summary>
    [XmlType(TypeName = "RegionOfInterest"),
    Serializable,
    DataContract(Namespace = "urn:hl7-org:v3", Name = "RegionOfInterest"),
    EditorBrowsable(EditorBrowsableState.Advanced)]
    public class RegionOfInterest
    {
        /// <summary>
        /// DataType "ID" maps the attribute to the XML Schema ID type while the value is held as a
        /// plain string. An unset _ID is null and is not written.
        /// </summary>
        [XmlAttribute(AttributeName = "ID", DataType = "ID")]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [DataMember(Name = "ID")]
        public string _ID;

        [DataMember(Name = "nullFlavor")]
        [XmlAttribute(AttributeName = "nullFlavor")]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public string _nullFlavor;

        /// <summary>
        /// Because of DefaultValue, XmlSerializer omits classCode when it equals ActClass.ROIOVL.
        /// On reading, a missing attribute leaves the constructor's value in place, so the default
        /// round-trips.
        /// </summary>
        [XmlAttribute(AttributeName = "classCode")]
        [DefaultValue(ActClass.ROIOVL)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [DataMember(Name = "classCode")]
        public ActClass _classCode;

        /// <summary>
        /// moodCode works like classCode. EVN is omitted when written and restored by the
        /// constructor when the attribute is absent.
        /// </summary>
        [DataMember(Name = "moodCode")]
        [DefaultValue(ActMood.EVN)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [XmlAttribute(AttributeName = "moodCode")]
        public ActMood _moodCode;

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [XmlElement(Type = typeof(CS), ElementName = "realmCode", Order = 0)]
        [DataMember(Order = 0, Name = "realmCode")]
        public Collection<CS> _realmCodeCollection;

        [DataMember(Order = 1, Name = "typeId")]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [XmlElement(ElementName = "typeId", Order = 1)]
        public II _typeId;

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [XmlElement(Type = typeof(II), ElementName = "templateId", Order = 2)]
        [DataMember(Order = 2, Name = "templateId")]
        public Collection<II> _templateIdCollection;

        /// <summary>
        /// Each II in _idCollection becomes its own qualified id element at Order 3. This is
        /// separate from _typeId and _templateIdCollection, which sit at Orders 1 and 2.
        /// </summary>
        [DataMember(Order = 3, Name = "id")]
        [XmlElement(Type = typeof(II), ElementName = "id", IsNullable = false, Form = XmlSchemaForm.Qualified, Order = 3)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Collection<II> _idCollection;

        /// <summary>
        /// The code is a single CS element. With no nil output, a null _code is left out entirely.
        /// </summary>
        [DataMember(Order = 4, Name = "code")]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [XmlElement(Type = typeof(CS), ElementName = "code", IsNullable = false, Form = XmlSchemaForm.Qualified, Order = 4)]
        public CS _code;

        /// <summary>
        /// Like its neighbours this field carries a DataMember, so DataContractSerializer writes
        /// it at Order 5 in the data contract sequence.
        /// </summary>
        [DataMember(Order = 5, Name = "value")]
        [XmlElement(ElementName = "value", IsNullable = false, Form = XmlSchemaForm.Qualified, Order = 5)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public string _value;

        /// <summary>
        /// subject is a single optional element, unlike the specimen, performer and participant
        /// members that follow, which are repeating.
        /// </summary>
        [XmlElement(Type = typeof(Subject), ElementName = "subject", IsNullable = false, Form = XmlSchemaForm.Qualified, Order = 6)]
        [DataMember(Order = 6, Name = "subject")]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Subject _subject;

        /// <summary>
        /// The field type is SpecimenCollection while the XmlElement Type is Specimen, so each item
        /// is written as a bare specimen element rather than as a wrapped collection.
        /// </summary>
        [XmlElement(Type = typeof(Specimen), ElementName = "specimen", IsNullable = false, Form = XmlSchemaForm.Qualified, Order = 7)]
        [DataMember(Order = 7, Name = "specimen")]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public SpecimenCollection _specimenCollection;

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [DataMember(Order = 8, Name = "performer")]
        [XmlElement(Type = typeof(Performer2), ElementName = "performer", IsNullable = false, Form = XmlSchemaForm.Qualified, Order = 8)]
        public Collection<Performer2> _performerCollection;

        [XmlElement(Type = typeof(Author), ElementName = "author", IsNullable = false, Form = XmlSchemaForm.Qualified, Order = 9)]
        [DataMember(Order = 9, Name = "author")]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Collection<Author> _authorCollection;

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [DataMember(Order = 10, Name = "informant")]
        [XmlElement(Type = typeof(Informant12), ElementName = "informant", IsNullable = false, Form = XmlSchemaForm.Qualified, Order = 10)]
        public Collection<Informant12> _informantCollection;

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [XmlElement(Type = typeof(Participant2), ElementName = "participant", IsNullable = false, Form = XmlSchemaForm.Qualified, Order = 11)]
        [DataMember(Order = 11, Name = "participant")]
        public Participant2Collection _participantCollection;

        /// <summary>
        /// Each EntryRelationship here can itself hold a regionOfInterest, so object graphs may
        /// nest to any depth. Serializing them walks that nesting recursively.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [XmlElement(Type = typeof(EntryRelationship), ElementName = "entryRelationship", IsNullable = false, Form = XmlSchemaForm.Qualified, Order = 12)]
        [DataMember(Order = 12, Name = "entryRelationship")]
        public Collection<EntryRelationship> _entryRelationshipCollection;

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [XmlElement(Type = typeof(Reference), ElementName = "reference", IsNullable = false, Form = XmlSchemaForm.Qualified, Order = 13)]
        [DataMember(Order = 13, Name = "reference")]
        public ReferenceCollection _referenceCollection;

        [DataMember(Order = 14, Name = "precondition")]
        [XmlElement(Type = typeof(Precondition), ElementName = "precondition", IsNullable = false, Form = XmlSchemaForm.Qualified, Order = 14)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public PreconditionCollection _preconditionCollection;

        /// <summary>
        /// These are plain pass-through properties for the attribute fields. [XmlIgnore] keeps them
        /// from being serialized a second time beside the fields.
        /// </summary>
        [XmlIgnore]
        public string ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        [XmlIgnore]
        public string nullFlavor
        {
            get { return _nullFlavor; }
            set { _nullFlavor = value; }
        }

        /// <summary>
        /// There is no Specified flag in this class, so assigning a value is the only step. Whether
        /// the attribute appears then depends only on whether the value differs from its
        /// DefaultValue.
        /// </summary>
        [XmlIgnore]
        public ActClass classCode
        {
            get { return _classCode; }
            set { _classCode = value; }
        }

        [XmlIgnore]
        public ActMood moodCode
        {
            get { return _moodCode; }
            set { _moodCode = value; }
        }

        [XmlIgnore]
        public Collection<CS> realmCodeCollection
        {
            get
            {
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
                // This is a reference null check that avoids any overloaded == on II. The stored
                // empty II makes a typeId element appear in later output.
                if ((object)_typeId == null) _typeId = new II();
                return _typeId;
            }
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
        public CS code
        {
            get
            {
                if ((object)_code == null) _code = new CS();
                return _code;
            }
            set { _code = value; }
        }

        /// <summary>
        /// value is the only element-backed property here without lazy creation, so it can return
        /// null, and a null _value is omitted from the XML.
        /// </summary>
        [XmlIgnore]
        public string value
        {
            get { return _value; }
            set { _value = value; }
        }

        [XmlIgnore]
        public Subject subject
        {
            get
            {
                // The first read stores a new Subject, and an empty subject element is then
                // serialized. Check _subject directly to test for presence.
                if (_subject == null) _subject = new Subject();
                return _subject;
            }
            set { _subject = value; }
        }

        [XmlIgnore]
        public SpecimenCollection specimenCollection
        {
            // The created collection is empty and writes no specimen elements, so unlike the
            // single-object getters, this read leaves the output unchanged.
            get
            {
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
            set { _entryRelationshipCollection = value; }
        }

        [XmlIgnore]
        public ReferenceCollection referenceCollection
        {
            get
            {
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
                if (_preconditionCollection == null) _preconditionCollection = new PreconditionCollection();
                return _preconditionCollection;
            }
            set { _preconditionCollection = value; }
        }

        /// <summary>
        /// The fields are set directly because there are no Specified flags to raise. The values
        /// match the DefaultValue attributes, so a fresh instance writes neither classCode nor
        /// moodCode.
        /// </summary>
        public RegionOfInterest()
        {
            _classCode = ActClass.ROIOVL;
            _moodCode = ActMood.EVN;
        }
    }
}
