/*
 * Defines the serializable model of one CDA entry relationship: a link that carries flags about
 * how it relates to its source plus one or more nested clinical acts. Each value lives in a public
 * underscore field that carries both XmlSerializer and DataContractSerializer attributes, so the
 * fields alone decide the wire shape. A matching property with [XmlIgnore] wraps each field, so a
 * value is never written twice. The boolean setters also raise a companion "Specified" flag, and
 * the reference getters create an empty object on first read, so reading a property can change
 * what is later serialized.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Xml.Schema;
using System.Xml.Serialization;
using MinoTia.Types;
using MinoTia.HL7.RIM;
using MinoTia.HL7.ITS;

namespace MinoTia.HL7.CDA
{
    /// <summary>
    /// XmlType names the schema type, and DataContract puts the contract in the urn:hl7-org:v3
    /// namespace. Both serializers therefore read the fields below, but they read different
    /// attributes on each one.
    /// </summary>
    [XmlType(TypeName = "EntryRelationship"),
    Serializable,
    DataContract(Namespace = "urn:hl7-org:v3", Name = "EntryRelationship"),
    EditorBrowsable(EditorBrowsableState.Advanced)]
    public class EntryRelationship
    {
        /// <summary>
        /// nullFlavor is kept as a free string, so neither the field nor its property checks the
        /// value against any code list before it is written as an attribute.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [XmlAttribute(AttributeName = "nullFlavor")]
        [DataMember(Name = "nullFlavor")]
        public string _nullFlavor;

        /// <summary>
        /// typeCode has no Specified companion and no DefaultValue, so XmlSerializer writes it
        /// every time. On a fresh instance it holds default(x_ActRelationshipEntryRelationship)
        /// until someone assigns it.
        /// </summary>
        [DataMember(Name = "typeCode")]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [XmlAttribute(AttributeName = "typeCode")]
        public x_ActRelationshipEntryRelationship _typeCode;

        /// <summary>
        /// inversionInd is written only when _inversionIndSpecified is true, because XmlSerializer
        /// pairs a member with a bool member named after it plus "Specified". Setting this field
        /// directly does not raise that flag.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [XmlAttribute(AttributeName = "inversionInd", DataType = "boolean")]
        [DataMember(Name = "inversionInd")]
        public bool _inversionInd;

        /// <summary>
        /// XmlSerializer sets this flag to true when it reads the inversionInd attribute. The flag
        /// has no DataMember, so DataContractSerializer neither writes nor restores it.
        /// </summary>
        [XmlIgnore]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public bool _inversionIndSpecified;

        /// <summary>
        /// The constructor assigns true through the property, which also raises
        /// _contextConductionIndSpecified. A new instance therefore starts out flagged for output,
        /// not merely defaulted.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [DataMember(Name = "contextConductionInd")]
        [DefaultValue(true)]
        [XmlAttribute(AttributeName = "contextConductionInd", DataType = "boolean")]
        public bool _contextConductionInd;

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [XmlIgnore]
        public bool _contextConductionIndSpecified;

        /// <summary>
        /// negationInd follows the same Specified pairing as inversionInd. Its value stays false
        /// and unwritten until the property setter runs or the attribute is read.
        /// </summary>
        [DataMember(Name = "negationInd")]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [XmlAttribute(AttributeName = "negationInd", DataType = "boolean")]
        public bool _negationInd;

        [XmlIgnore]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public bool _negationIndSpecified;

        /// <summary>
        /// XmlElement on a collection writes each item as its own realmCode element with no
        /// wrapper, and a null or empty collection writes nothing. Once any element member has an
        /// Order, XmlSerializer requires every element member to have one, so a new element needs
        /// an Order value too.
        /// </summary>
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
        /// Neither IsNullable = false nor the attributes emit xsi:nil. A null _sequenceNumber is
        /// simply omitted, while a non-null one is written even if its INT is empty.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [XmlElement(Type = typeof(INT), ElementName = "sequenceNumber", IsNullable = false, Form = XmlSchemaForm.Qualified, Order = 3)]
        [DataMember(Order = 3, Name = "sequenceNumber")]
        public INT _sequenceNumber;

        [DataMember(Order = 4, Name = "seperatableInd")]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [XmlElement(Type = typeof(BL), ElementName = "seperatableInd", IsNullable = false, Form = XmlSchemaForm.Qualified, Order = 4)]
        public BL _seperatableInd;

        /// <summary>
        /// act through supply (Orders 5 to 13) are the nested acts. Nothing in this class limits
        /// how many are set, so every non-null one is written, in Order sequence.
        /// </summary>
        [XmlElement(Type = typeof(MinoTia.HL7.RIM.Act), ElementName = "act", IsNullable = false, Form = XmlSchemaForm.Qualified, Order = 5)]
        [DataMember(Order = 5, Name = "act")]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public MinoTia.HL7.RIM.Act _act;

        [DataMember(Order = 6, Name = "encounter")]
        [XmlElement(Type = typeof(Encounter), ElementName = "encounter", IsNullable = false, Form = XmlSchemaForm.Qualified, Order = 6)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Encounter _encounter;

        [DataMember(Order = 7, Name = "observation")]
        [XmlElement(Type = typeof(MinoTia.HL7.RIM.Observation), ElementName = "observation", IsNullable = false, Form = XmlSchemaForm.Qualified, Order = 7)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public MinoTia.HL7.RIM.Observation _observation;

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [DataMember(Order = 8, Name = "observationMedia")]
        [XmlElement(Type = typeof(ObservationMedia), ElementName = "observationMedia", Form = XmlSchemaForm.Qualified, Order = 8)]
        public ObservationMedia _observationMedia;

        [XmlElement(Type = typeof(Organizer), ElementName = "organizer", IsNullable = false, Form = XmlSchemaForm.Qualified, Order = 9)]
        [DataMember(Order = 9, Name = "organizer")]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Organizer _organizer;

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [XmlElement(Type = typeof(MinoTia.HL7.RIM.Procedure), ElementName = "procedure", IsNullable = false, Form = XmlSchemaForm.Qualified, Order = 10)]
        [DataMember(Order = 10, Name = "procedure")]
        public MinoTia.HL7.RIM.Procedure _procedure;

        [XmlElement(Type = typeof(RegionOfInterest), ElementName = "regionOfInterest", IsNullable = false, Form = XmlSchemaForm.Qualified, Order = 11)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [DataMember(Order = 11, Name = "regionOfInterest")]
        public RegionOfInterest _regionOfInterest;

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [XmlElement(Type = typeof(MinoTia.HL7.RIM.SubstanceAdministration), ElementName = "substanceAdministration", IsNullable = false, Form = XmlSchemaForm.Qualified, Order = 12)]
        [DataMember(Order = 12, Name = "substanceAdministration")]
        public MinoTia.HL7.RIM.SubstanceAdministration _substanceAdministration;

        [XmlElement(Type = typeof(Supply), ElementName = "supply", IsNullable = false, Form = XmlSchemaForm.Qualified, Order = 13)]
        [DataMember(Order = 13, Name = "supply")]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Supply _supply;

        /// <summary>
        /// The property only forwards to the field. [XmlIgnore] keeps XmlSerializer from also
        /// emitting the property, which would otherwise duplicate the nullFlavor attribute.
        /// </summary>
        [XmlIgnore]
        public string nullFlavor
        {
            get { return _nullFlavor; }
            set { _nullFlavor = value; }
        }

        [XmlIgnore]
        public x_ActRelationshipEntryRelationship typeCode
        {
            get { return _typeCode; }
            set { _typeCode = value; }
        }

        [XmlIgnore]
        public bool inversionInd
        {
            get { return _inversionInd; }
            // Assigning any value, including false, raises _inversionIndSpecified. After a setter
            // call the attribute is written; for example, inversionInd = false produces
            // inversionInd="false" rather than omitting it.
            set
            {
                _inversionInd = value;
                _inversionIndSpecified = true;
            }
        }

        [XmlIgnore]
        public bool contextConductionInd
        {
            get { return _contextConductionInd; }
            set
            {
                _contextConductionInd = value;
                _contextConductionIndSpecified = true;
            }
        }

        [XmlIgnore]
        public bool negationInd
        {
            get { return _negationInd; }
            set
            {
                _negationInd = value;
                _negationIndSpecified = true;
            }
        }

        [XmlIgnore]
        public Collection<CS> realmCodeCollection
        {
            // Lazy creation never returns null. The created empty collection writes no realmCode
            // elements, so reading this property does not change the XML output.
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
            // The cast to object forces a reference null check, which bypasses any == operator
            // that II may overload. The newly created II is stored, so from then on a typeId
            // element is serialized.
            get
            {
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
        public INT sequenceNumber
        {
            get
            {
                if ((object)_sequenceNumber == null) _sequenceNumber = new INT();
                return _sequenceNumber;
            }
            set { _sequenceNumber = value; }
        }

        [XmlIgnore]
        public BL seperatableInd
        {
            get
            {
                if ((object)_seperatableInd == null) _seperatableInd = new BL();
                return _seperatableInd;
            }
            set { _seperatableInd = value; }
        }

        [XmlIgnore]
        public MinoTia.HL7.RIM.Act act
        {
            // Unlike the collections, the first read stores a new empty Act, and an act element
            // then appears in the output. To test for presence without creating one, check _act
            // for null instead.
            get
            {
                if (_act == null) _act = new MinoTia.HL7.RIM.Act();
                return _act;
            }
            set { _act = value; }
        }

        [XmlIgnore]
        public Encounter encounter
        {
            get
            {
                if (_encounter == null) _encounter = new Encounter();
                return _encounter;
            }
            set { _encounter = value; }
        }

        [XmlIgnore]
        public MinoTia.HL7.RIM.Observation observation
        {
            get
            {
                if (_observation == null) _observation = new MinoTia.HL7.RIM.Observation();
                return _observation;
            }
            set { _observation = value; }
        }

        [XmlIgnore]
        public ObservationMedia observationMedia
        {
            get
            {
                if (_observationMedia == null) _observationMedia = new ObservationMedia();
                return _observationMedia;
            }
            set { _observationMedia = value; }
        }

        [XmlIgnore]
        public Organizer organizer
        {
            get
            {
                if (_organizer == null) _organizer = new Organizer();
                return _organizer;
            }
            set { _organizer = value; }
        }

        [XmlIgnore]
        public MinoTia.HL7.RIM.Procedure procedure
        {
            get
            {
                if (_procedure == null) _procedure = new MinoTia.HL7.RIM.Procedure();
                return _procedure;
            }
            set { _procedure = value; }
        }

        [XmlIgnore]
        public RegionOfInterest regionOfInterest
        {
            get
            {
                // The lazily created RegionOfInterest runs its own constructor, so the new child
                // already carries its classCode and moodCode defaults.
                if (_regionOfInterest == null) _regionOfInterest = new RegionOfInterest();
                return _regionOfInterest;
            }
            set { _regionOfInterest = value; }
        }

        [XmlIgnore]
        public MinoTia.HL7.RIM.SubstanceAdministration substanceAdministration
        {
            get
            {
                if (_substanceAdministration == null) _substanceAdministration = new MinoTia.HL7.RIM.SubstanceAdministration();
                return _substanceAdministration;
            }
            set { _substanceAdministration = value; }
        }

        [XmlIgnore]
        public Supply supply
        {
            get
            {
                if (_supply == null) _supply = new Supply();
                return _supply;
            }
            set { _supply = value; }
        }

        /// <summary>
        /// The value is set through the property rather than the field so that
        /// _contextConductionIndSpecified becomes true as well. DataContractSerializer creates
        /// instances without running constructors, so neither step happens on that path.
        /// </summary>
        public EntryRelationship()
        {
            contextConductionInd = true;
        }
    }
}
