/*
 * Holds one component relationship for XmlSerializer and data-contract serialization. The public
 * underscore fields carry the serializer mappings, and the same-named properties without the
 * underscore are marked XmlIgnore and only read or write those fields. The templateId element is
 * the exception: it is written from the templateIds collection property over a private list.
 * Elements are written in Order sequence, from realmCode at 0 through supply at 13. Most element
 * getters create and store an empty object when their field is null, so just reading one changes
 * what is later serialized.
 */
namespace MinoTia.HL7.CDA {
    using System;
    using System.Xml.Serialization;
    using System.ComponentModel;
    using System.Runtime.Serialization;
    using System.Xml.Schema;
    using MinoTia.Types;
    using MinoTia.HL7.ITS;
    using MinoTia.HL7.CDA;
    
    
    /// <summary>
    /// With no constructor declared, the default one leaves every reference field null and both
    /// bool fields false, which the lazy getters below depend on.
    /// </summary>
    [SerializableAttribute()]
    [XmlTypeAttribute(TypeName="Component4")]
    [DataContractAttribute(Name="Component4", Namespace="urn:hl7-org:v3")]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    public class Component4 {
        
        /// <summary>
        /// Represented data type name.
        /// </summary>
        [XmlAttributeAttribute(AttributeName="type")]
        [DataMemberAttribute(Name="type")]
        [DefaultValueAttribute("ActRelationship")]
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public string _type;
        
        /// <summary>
        /// Written as a plain string attribute with no check on its content; a null value leaves
        /// the attribute out of the XML.
        /// </summary>
        [XmlAttributeAttribute(AttributeName="typeCode")]
        [DataMemberAttribute(Name="typeCode")]
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public string _typeCode;
        
        /// <summary>
        /// XmlSerializer writes this attribute only while _contextConductionIndSpecified is true,
        /// by its member-name-plus-Specified convention. Assigning this field directly leaves that
        /// flag unchanged, so the value is not written unless the flag is set as well.
        /// </summary>
        [XmlAttributeAttribute(AttributeName="contextConductionInd", DataType="boolean")]
        [DataMemberAttribute(Name="contextConductionInd")]
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public bool _contextConductionInd;
        
        /// <summary>
        /// Indicates whether _contextConductionInd has been initialized.
        /// </summary>
        [XmlIgnoreAttribute()]
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public bool _contextConductionIndSpecified;
        
        /// <summary>
        /// Backing list for templateIds. It is private and has no attributes, so the serializers
        /// reach it only through the templateIds property, which carries the templateId element
        /// mapping at Order 2.
        /// </summary>
        private MinoTia.Types.Collection<MinoTia.HL7.ITS.II> _templateId;

        /// <summary>
        /// Has no DataMember attribute, so the data-contract serializer skips it and only the
        /// XmlSerializer writes it, as the typeId element. The same holds for _realmCode and the
        /// templateIds list.
        /// </summary>
        [XmlElementAttribute(ElementName="typeId", Type=typeof(MinoTia.HL7.ITS.II), Order=1)]
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public MinoTia.HL7.ITS.II _typeIdRoot;
        
        /// <summary>
        /// Order 0 puts realmCode first even though it is declared after typeId. XmlSerializer
        /// requires an Order on every element member once any has one, so a new element needs its
        /// own number.
        /// </summary>
        [XmlElementAttribute(ElementName="realmCode", Type=typeof(MinoTia.HL7.ITS.CS), Order=0)]
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public MinoTia.HL7.ITS.CS _realmCode;
        
        [XmlAttributeAttribute(AttributeName="nullFlavor")]
        [DataMemberAttribute(Name="nullFlavor")]
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public string _nullFlavor;
        
        /// <summary>
        /// Represents the INT data type.
        /// </summary>
        [XmlElementAttribute(Type=typeof(MinoTia.HL7.ITS.INT), ElementName="sequenceNumber", IsNullable=false, Form=XmlSchemaForm.Qualified, Order=3)]
        [DataMemberAttribute(Order=3, Name="sequenceNumber")]
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public MinoTia.HL7.ITS.INT _sequenceNumber;
        
        /// <summary>
        /// Represents the BL data type.
        /// </summary>
        [XmlElementAttribute(Type=typeof(MinoTia.HL7.ITS.BL), ElementName="seperatableInd", IsNullable=false, Form=XmlSchemaForm.Qualified, Order=4)]
        [DataMemberAttribute(Order=4, Name="seperatableInd")]
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public MinoTia.HL7.ITS.BL _seperatableInd;
        
        /// <summary>
        /// Nine payload elements follow, act through supply, with Orders 5 to 13. IsNullable=false
        /// means a null field is left out rather than written as a nil element. Every non-null one
        /// is written in Order sequence, so setting several gives several child elements.
        /// </summary>
        [XmlElementAttribute(Type=typeof(MinoTia.HL7.RIM.Act), ElementName="act", IsNullable=false, Form=XmlSchemaForm.Qualified, Order=5)]
        [DataMemberAttribute(Order=5, Name="act")]
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public MinoTia.HL7.RIM.Act _act;
        
        [XmlElementAttribute(Type=typeof(Encounter), ElementName="encounter", IsNullable=false, Form=XmlSchemaForm.Qualified, Order=6)]
        [DataMemberAttribute(Order=6, Name="encounter")]
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public Encounter _encounter;
        
        [XmlElementAttribute(Type=typeof(MinoTia.HL7.RIM.Observation), ElementName="observation", IsNullable=false, Form=XmlSchemaForm.Qualified, Order=7)]
        [DataMemberAttribute(Order=7, Name="observation")]
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public MinoTia.HL7.RIM.Observation _observation;
        
        [XmlElementAttribute(Type=typeof(ObservationMedia), ElementName="observationMedia", IsNullable=false, Form=XmlSchemaForm.Qualified, Order=8)]
        [DataMemberAttribute(Order=8, Name="observationMedia")]
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public ObservationMedia _observationMedia;
        
        [XmlElementAttribute(Type=typeof(Organizer), ElementName="organizer", IsNullable=false, Form=XmlSchemaForm.Qualified, Order=9)]
        [DataMemberAttribute(Order=9, Name="organizer")]
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public Organizer _organizer;
        
        [XmlElementAttribute(Type=typeof(MinoTia.HL7.RIM.Procedure), ElementName="procedure", IsNullable=false, Form=XmlSchemaForm.Qualified, Order=10)]
        [DataMemberAttribute(Order=10, Name="procedure")]
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public MinoTia.HL7.RIM.Procedure _procedure;
        
        [XmlElementAttribute(Type=typeof(RegionOfInterest), ElementName="regionOfInterest", IsNullable=false, Form=XmlSchemaForm.Qualified, Order=11)]
        [DataMemberAttribute(Order=11, Name="regionOfInterest")]
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public RegionOfInterest _regionOfInterest;
        
        [XmlElementAttribute(Type=typeof(MinoTia.HL7.RIM.SubstanceAdministration), ElementName="substanceAdministration", IsNullable=false, Form=XmlSchemaForm.Qualified, Order=12)]
        [DataMemberAttribute(Order=12, Name="substanceAdministration")]
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public MinoTia.HL7.RIM.SubstanceAdministration _substanceAdministration;
        
        /// <summary>
        /// Supply is the last element at Order 13, so any element added after it must take a higher
        /// Order to keep the sequence consistent.
        /// </summary>
        [XmlElementAttribute(Type=typeof(Supply), ElementName="supply", IsNullable=false, Form=XmlSchemaForm.Qualified, Order=13)]
        [DataMemberAttribute(Order=13, Name="supply")]
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public Supply _supply;
        #region PROPERTIES
        
        /// <summary>
        /// Represented data type name.
        /// </summary>
        [XmlIgnoreAttribute()]
        public string type {
            get {
                // Stays null until assigned. DefaultValue("ActRelationship") only tells the
                // XmlSerializer to skip writing the attribute when the value equals that string;
                // it never assigns it, and reading XML without the attribute leaves null.
                return this._type;
            }
            set {
                this._type = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public string typeCode {
            get {
                return this._typeCode;
            }
            set {
                this._typeCode = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool contextConductionInd {
            get {
                // Returns false both when never set and when set to false; check
                // _contextConductionIndSpecified to tell the two apart.
                return this._contextConductionInd;
            }
            set {
                this._contextConductionInd = value;
                // Marks the attribute for output even when value is false, so
                // contextConductionInd="false" is then written. Only assigning
                // _contextConductionIndSpecified directly switches it off again.
                this._contextConductionIndSpecified = true;
            }
        }
        
        /// <summary>
        /// Accesses the value of the first element of the templateId.
        /// </summary>
        /// <remarks>
        /// 	<para>This is a convenience property that simplifies access to a ranked subordinate element - use
        /// 	this property only if you assume the element's cardinality is singular.</para>
        /// 	<para>Note that these properties hide the collection accessor properties, but do not erase any
        /// 	values you may have previously assigned. To delete all content, you must use the collection
        /// 	accessor properties.</para>
        /// </remarks>
        [XmlIgnoreAttribute()]
        public MinoTia.HL7.ITS.II templateId {
            // Returns the first entry without creating the list, so unlike templateIds this getter
            // leaves a null field null. A missing or empty list gives null.
            get {
                if ((((this._templateId == null) 
                            || (this._templateId.Count == 0)) 
                            == false)) {
                    return this._templateId[0];
                }
                else {
                    return null;
                }
            }
            set {
                if ((this._templateId == null)) {
                    this._templateId = new MinoTia.Types.Collection<MinoTia.HL7.ITS.II>();
                }
                // Inserts at the front instead of replacing, so earlier values stay in the list
                // and are still serialized. Setting A and then B leaves [B, A], and the getter
                // returns B.
                this._templateId.Insert(0, value);
            }
        }
        
        /// <summary>
        /// Specifies a template's identifier.
        /// </summary>
        [XmlElementAttribute(Type=typeof(MinoTia.HL7.ITS.II), ElementName="templateId", Order=2)]
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public MinoTia.Types.Collection<MinoTia.HL7.ITS.II> templateIds {
            // Creates and stores an empty list on first read so callers can Add without a null
            // check. The XmlSerializer reads the templateId elements through this property.
            get {
                if ((this._templateId == null)) {
                    this._templateId = new MinoTia.Types.Collection<MinoTia.HL7.ITS.II>();
                }
                return this._templateId;
            }
            // Replacing the list drops everything added through templateId. Null is accepted, and
            // the next read creates a fresh empty list.
            set {
                this._templateId = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public MinoTia.HL7.ITS.II typeIdRoot {
            // Returns null when unset and creates nothing; realmCode below behaves the same way.
            get {
                return this._typeIdRoot;
            }
            set {
                this._typeIdRoot = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public MinoTia.HL7.ITS.CS realmCode {
            get {
                return this._realmCode;
            }
            set {
                this._realmCode = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public string nullFlavor {
            get {
                return this._nullFlavor;
            }
            set {
                this._nullFlavor = value;
            }
        }
        
        /// <summary>
        /// Represents the INT data type.
        /// </summary>
        [XmlIgnoreAttribute()]
        public MinoTia.HL7.ITS.INT sequenceNumber {
            // Stores a new empty INT on first read, so a read alone makes the sequenceNumber
            // element appear on serialization. Test _sequenceNumber for null to check presence
            // without that effect.
            get {
                if ((this._sequenceNumber == null)) {
                    this._sequenceNumber = new MinoTia.HL7.ITS.INT();
                }
                return this._sequenceNumber;
            }
            // Assigning null drops the element from the output, but the next read through the
            // getter recreates an empty one.
            set {
                this._sequenceNumber = value;
            }
        }
        
        /// <summary>
        /// Represents the BL data type.
        /// </summary>
        [XmlIgnoreAttribute()]
        public MinoTia.HL7.ITS.BL seperatableInd {
            get {
                if ((this._seperatableInd == null)) {
                    this._seperatableInd = new MinoTia.HL7.ITS.BL();
                }
                return this._seperatableInd;
            }
            set {
                this._seperatableInd = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public MinoTia.HL7.RIM.Act act {
            // This is the same lazy pattern as sequenceNumber. Each getter from act through supply
            // stores a new empty object, so reading several of them leaves several empty child
            // elements to be serialized.
            get {
                if ((this._act == null)) {
                    this._act = new MinoTia.HL7.RIM.Act();
                }
                return this._act;
            }
            set {
                this._act = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public Encounter encounter {
            get {
                if ((this._encounter == null)) {
                    this._encounter = new Encounter();
                }
                return this._encounter;
            }
            set {
                this._encounter = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public MinoTia.HL7.RIM.Observation observation {
            get {
                if ((this._observation == null)) {
                    this._observation = new MinoTia.HL7.RIM.Observation();
                }
                return this._observation;
            }
            set {
                this._observation = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public ObservationMedia observationMedia {
            get {
                if ((this._observationMedia == null)) {
                    this._observationMedia = new ObservationMedia();
                }
                return this._observationMedia;
            }
            set {
                this._observationMedia = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public Organizer organizer {
            get {
                if ((this._organizer == null)) {
                    this._organizer = new Organizer();
                }
                return this._organizer;
            }
            set {
                this._organizer = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public MinoTia.HL7.RIM.Procedure procedure {
            get {
                if ((this._procedure == null)) {
                    this._procedure = new MinoTia.HL7.RIM.Procedure();
                }
                return this._procedure;
            }
            set {
                this._procedure = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public RegionOfInterest regionOfInterest {
            get {
                if ((this._regionOfInterest == null)) {
                    this._regionOfInterest = new RegionOfInterest();
                }
                return this._regionOfInterest;
            }
            set {
                this._regionOfInterest = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public MinoTia.HL7.RIM.SubstanceAdministration substanceAdministration {
            get {
                if ((this._substanceAdministration == null)) {
                    this._substanceAdministration = new MinoTia.HL7.RIM.SubstanceAdministration();
                }
                return this._substanceAdministration;
            }
            set {
                this._substanceAdministration = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public Supply supply {
            // Last of the lazily created members. As with the others, assigning null through the
            // setter removes the supply element from the output.
            get {
                if ((this._supply == null)) {
                    this._supply = new Supply();
                }
                return this._supply;
            }
            set {
                this._supply = value;
            }
        }
        #endregion
    }
}
