/*
 * Maps a related-entity role for XmlSerializer and data-contract serialization: its class code,
 * codes, addresses, telecoms, validity interval and related person. Every serialized member is a
 * public field that carries both an XML mapping and a DataMember, and repeated items are held in
 * collection fields. The XmlIgnore properties without underscores wrap those fields. Except for
 * nullFlavor and classCode, each getter creates and stores an empty object or collection when its
 * field is null. An empty collection still writes no elements, but a created single object does
 * appear in the output.
 */
namespace MinoTia.HL7.CDA {
    using System;
    using System.Xml.Serialization;
    using System.ComponentModel;
    using System.Runtime.Serialization;
    using System.Xml.Schema;
    using MinoTia.Types;
    using MinoTia.HL7.ITS;
    using MinoTia.HL7.RIM;
    using MinoTia.HL7.CDA;
    
    
    /// <summary>
    /// A person that has a personal relationship with the patient, such as a family member.
    /// </summary>
    [SerializableAttribute()]
    [XmlTypeAttribute(TypeName="RelatedEntity")]
    [DataContractAttribute(Name="RelatedEntity", Namespace="urn:hl7-org:v3")]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    public class RelatedEntity {
        
        [XmlAttributeAttribute(AttributeName="nullFlavor")]
        [DataMemberAttribute(Name="nullFlavor")]
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public string _nullFlavor;
        
        /// <summary>
        /// Has no matching Specified flag, so the XmlSerializer decides from the field value alone
        /// whether this attribute is written.
        /// </summary>
        [XmlAttributeAttribute(AttributeName="classCode")]
        [DataMemberAttribute(Name="classCode")]
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public MinoTia.HL7.ITS.RoleClassMutualRelationship _classCode;
        
        /// <summary>
        /// An XmlElement on a collection writes each item as its own realmCode element directly
        /// under this one, with no wrapping element, and a null or empty collection writes none.
        /// The same applies to templateId, addr and telecom.
        /// </summary>
        [XmlElementAttribute(Type=typeof(MinoTia.HL7.ITS.CS), ElementName="realmCode", Order=0)]
        [DataMemberAttribute(Order=0, Name="realmCode")]
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public MinoTia.Types.Collection<MinoTia.HL7.ITS.CS> _realmCodeCollection;
        
        /// <summary>
        /// No Type is given, so the element is serialized as the declared II type.
        /// </summary>
        [XmlElementAttribute(ElementName="typeId", Order=1)]
        [DataMemberAttribute(Order=1, Name="typeId")]
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public MinoTia.HL7.ITS.II _typeId;
        
        [XmlElementAttribute(Type=typeof(MinoTia.HL7.ITS.II), ElementName="templateId", Order=2)]
        [DataMemberAttribute(Order=2, Name="templateId")]
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public MinoTia.Types.Collection<MinoTia.HL7.ITS.II> _templateIdCollection;
        
        /// <summary>
        /// IsNullable=false on this and the following elements means a null field is left out
        /// rather than written as a nil element.
        /// </summary>
        [XmlElementAttribute(Type=typeof(MinoTia.HL7.ITS.CE), ElementName="code", IsNullable=false, Form=XmlSchemaForm.Qualified, Order=3)]
        [DataMemberAttribute(Order=3, Name="code")]
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public MinoTia.HL7.ITS.CE _code;
        
        [XmlElementAttribute(Type=typeof(MinoTia.HL7.ITS.AD), ElementName="addr", IsNullable=false, Form=XmlSchemaForm.Qualified, Order=4)]
        [DataMemberAttribute(Order=4, Name="addr")]
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public MinoTia.Types.Collection<MinoTia.HL7.ITS.AD> _addrCollection;
        
        [XmlElementAttribute(Type=typeof(MinoTia.HL7.ITS.TEL), ElementName="telecom", IsNullable=false, Form=XmlSchemaForm.Qualified, Order=5)]
        [DataMemberAttribute(Order=5, Name="telecom")]
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public MinoTia.Types.Collection<MinoTia.HL7.ITS.TEL> _telecomCollection;
        
        [XmlElementAttribute(Type=typeof(MinoTia.HL7.ITS.IVL_TS), ElementName="effectiveTime", IsNullable=false, Form=XmlSchemaForm.Qualified, Order=6)]
        [DataMemberAttribute(Order=6, Name="effectiveTime")]
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public MinoTia.HL7.ITS.IVL_TS _effectiveTime;
        
        /// <summary>
        /// Highest Order, so relatedPerson is always the last child element when present.
        /// </summary>
        [XmlElementAttribute(Type=typeof(MinoTia.HL7.RIM.Person), ElementName="relatedPerson", IsNullable=false, Form=XmlSchemaForm.Qualified, Order=7)]
        [DataMemberAttribute(Order=7, Name="relatedPerson")]
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public MinoTia.HL7.RIM.Person _relatedPerson;
        #region PROPERTIES
        
        [XmlIgnoreAttribute()]
        public string nullFlavor {
            get {
                return this._nullFlavor;
            }
            set {
                this._nullFlavor = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public MinoTia.HL7.ITS.RoleClassMutualRelationship classCode {
            get {
                // Returns the field as stored. This getter and nullFlavor are the only ones in
                // this class that never create a value.
                return this._classCode;
            }
            set {
                this._classCode = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public MinoTia.Types.Collection<MinoTia.HL7.ITS.CS> realmCodeCollection {
            get {
                // Creates the list on first read so items can be added directly. Because an empty
                // collection writes no elements, this creation does not change the output; the
                // same holds for the other collection getters.
                if ((this._realmCodeCollection == null)) {
                    this._realmCodeCollection = new MinoTia.Types.Collection<MinoTia.HL7.ITS.CS>();
                }
                return this._realmCodeCollection;
            }
            set {
                this._realmCodeCollection = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public MinoTia.HL7.ITS.II typeId {
            get {
                // Created on read, so reading typeId once makes an empty typeId element part of
                // the output; test _typeId to check presence instead.
                if ((this._typeId == null)) {
                    this._typeId = new MinoTia.HL7.ITS.II();
                }
                return this._typeId;
            }
            set {
                this._typeId = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public MinoTia.Types.Collection<MinoTia.HL7.ITS.II> templateIdCollection {
            get {
                if ((this._templateIdCollection == null)) {
                    this._templateIdCollection = new MinoTia.Types.Collection<MinoTia.HL7.ITS.II>();
                }
                return this._templateIdCollection;
            }
            set {
                this._templateIdCollection = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public MinoTia.HL7.ITS.CE code {
            get {
                // Lazy like the collections but a single object, so after this read an empty code
                // element is serialized.
                if ((this._code == null)) {
                    this._code = new MinoTia.HL7.ITS.CE();
                }
                return this._code;
            }
            set {
                this._code = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public MinoTia.Types.Collection<MinoTia.HL7.ITS.AD> addrCollection {
            get {
                if ((this._addrCollection == null)) {
                    this._addrCollection = new MinoTia.Types.Collection<MinoTia.HL7.ITS.AD>();
                }
                return this._addrCollection;
            }
            set {
                this._addrCollection = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public MinoTia.Types.Collection<MinoTia.HL7.ITS.TEL> telecomCollection {
            get {
                if ((this._telecomCollection == null)) {
                    this._telecomCollection = new MinoTia.Types.Collection<MinoTia.HL7.ITS.TEL>();
                }
                return this._telecomCollection;
            }
            set {
                this._telecomCollection = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public MinoTia.HL7.ITS.IVL_TS effectiveTime {
            get {
                if ((this._effectiveTime == null)) {
                    // Same effect here: the stored empty IVL_TS is written as an effectiveTime
                    // element.
                    this._effectiveTime = new MinoTia.HL7.ITS.IVL_TS();
                }
                return this._effectiveTime;
            }
            set {
                this._effectiveTime = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public MinoTia.HL7.RIM.Person relatedPerson {
            get {
                if ((this._relatedPerson == null)) {
                    // Reading relatedPerson stores a new Person, which is then serialized as the
                    // relatedPerson element.
                    this._relatedPerson = new MinoTia.HL7.RIM.Person();
                }
                return this._relatedPerson;
            }
            set {
                // Accepts null, which drops the element; a later read of the getter recreates an
                // empty Person.
                this._relatedPerson = value;
            }
        }
        #endregion
    }
}
