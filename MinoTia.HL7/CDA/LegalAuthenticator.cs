/*
 * Maps the CDA legal authenticator participation to XML and data contracts. The constructor seeds
 * typeCode and contextControlCode with the enum members named in their DefaultValue attributes, so
 * XmlSerializer writes those attributes only when they change; nullFlavor is the one string
 * attribute. Six child elements follow the fixed Order sequence realmCode, typeId, templateId,
 * time, signatureCode and assignedEntity, and realmCode and templateId are collections whose items
 * each become a repeated element. Every element property creates and stores an empty value on
 * first read, and the properties carry XmlIgnore so each value is serialized only from its field.
 */
namespace MinoTia.HL7.CDA {
    using System;
    using System.ComponentModel;
    using System.Runtime.Serialization;
    using System.Xml;
    using System.Xml.Serialization;
    using System.Xml.Schema;
    using MinoTia.HL7.ITS;
    using MinoTia.Types;

    [System.Xml.Serialization.XmlTypeAttribute(TypeName="LegalAuthenticator")]
    [System.Runtime.Serialization.DataContractAttribute(Name="LegalAuthenticator", Namespace="urn:hl7-org:v3")]
    [System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Serializable()]
    public class LegalAuthenticator {
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="nullFlavor")]
        [System.Runtime.Serialization.DataMemberAttribute(Name="nullFlavor")]
        [System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public string _nullFlavor;
        
        /// <summary>
        /// The constructor sets LA, matching DefaultValue, so the typeCode attribute is omitted
        /// until changed. Without the constructor the enum would start at its zero member, which
        /// may not be LA.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="typeCode")]
        [System.Runtime.Serialization.DataMemberAttribute(Name="typeCode")]
        [System.ComponentModel.DefaultValueAttribute(ParticipationType.LA)]
        [System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public ParticipationType _typeCode;
        
        /// <summary>
        /// As with typeCode, the constructor puts this default in place. DefaultValue matters only
        /// to XmlSerializer, so DataContractSerializer writes the enum every time.
        /// DataContractSerializer also skips the constructor when it deserializes, so an absent
        /// contextControlCode leaves the enum at its zero member.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="contextControlCode")]
        [System.Runtime.Serialization.DataMemberAttribute(Name="contextControlCode")]
        [System.ComponentModel.DefaultValueAttribute(ContextControl.OverridingPropagating)]
        [System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public ContextControl _contextControlCode;
        
        /// <summary>
        /// Order=0 puts realmCode items before typeId, since XmlSerializer sequences all six
        /// elements by Order.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("realmCode", typeof(MinoTia.HL7.ITS.CS), Order=0)]
        [System.Runtime.Serialization.DataMemberAttribute(Order=0, Name="realmCode")]
        [System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public MinoTia.Types.Collection<MinoTia.HL7.ITS.CS> _realmCodeCollection;
        
        /// <summary>
        /// No typeof is given, so the element type comes from the field's declared II. Unlike the
        /// II in Author, the typeId getter here creates a value on read.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("typeId", Order=1)]
        [System.Runtime.Serialization.DataMemberAttribute(Order=1, Name="typeId")]
        [System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public II _typeId;
        
        [System.Xml.Serialization.XmlElementAttribute("templateId", typeof(II), Order=2)]
        [System.Runtime.Serialization.DataMemberAttribute(Order=2, Name="templateId")]
        [System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public MinoTia.Types.Collection<II> _templateIdCollection;
        
        [System.Xml.Serialization.XmlElementAttribute("time", typeof(TS), Order=3, Form=System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable=false)]
        [System.Runtime.Serialization.DataMemberAttribute(Order=3, Name="time")]
        [System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public TS _time;
        
        /// <summary>
        /// signatureCode is a CS element at Order=4, between time and assignedEntity.
        /// IsNullable=false means a null field is omitted, not written as nil.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("signatureCode", typeof(CS), Order=4, Form=System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable=false)]
        [System.Runtime.Serialization.DataMemberAttribute(Order=4, Name="signatureCode")]
        [System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public CS _signatureCode;
        
        [System.Xml.Serialization.XmlElementAttribute("assignedEntity", typeof(AssignedEntity), Order=5, Form=System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable=false)]
        [System.Runtime.Serialization.DataMemberAttribute(Order=5, Name="assignedEntity")]
        [System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public AssignedEntity _assignedEntity;
        
        /// <summary>
        /// Writes the fields directly. XmlSerializer calls this constructor before reading
        /// attributes, so input without typeCode or contextControlCode keeps these two defaults.
        /// </summary>
        public LegalAuthenticator() {
            this._typeCode = ParticipationType.LA;
            this._contextControlCode = ContextControl.OverridingPropagating;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public string nullFlavor {
            get {
                return this._nullFlavor;
            }
            set {
                this._nullFlavor = value;
            }
        }
        
        /// <summary>
        /// The property is typed as the ParticipationType enum, so any declared member or cast
        /// integer can be stored; there is no range check.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public MinoTia.HL7.ITS.ParticipationType typeCode {
            get {
                return this._typeCode;
            }
            set {
                this._typeCode = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public MinoTia.HL7.ITS.ContextControl contextControlCode {
            get {
                return this._contextControlCode;
            }
            set {
                this._contextControlCode = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public MinoTia.Types.Collection<MinoTia.HL7.ITS.CS> realmCodeCollection {
            get {
                if ((this._realmCodeCollection == null))
                    this._realmCodeCollection = new Collection<MinoTia.HL7.ITS.CS>();
                return this._realmCodeCollection;
            }
            set {
                this._realmCodeCollection = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public II typeId {
            // Reading typeId stores a new empty II, which then serializes as an empty typeId
            // element; check _typeId to find out whether one was provided.
            get {
                if ((this._typeId == null))
                    this._typeId = new II();
                return this._typeId;
            }
            set {
                this._typeId = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public MinoTia.Types.Collection<II> templateIdCollection {
            // Created empty on first read so callers can add templateIds without a null check.
            // Setting null clears it until the next read.
            get {
                if ((this._templateIdCollection == null))
                    this._templateIdCollection = new Collection<II>();
                return this._templateIdCollection;
            }
            set {
                this._templateIdCollection = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public TS time {
            get {
                if ((this._time == null))
                    this._time = new TS();
                return this._time;
            }
            set {
                this._time = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public CS signatureCode {
            // As with the other element getters, reading signatureCode creates an empty CS that
            // will be serialized.
            get {
                if ((this._signatureCode == null))
                    this._signatureCode = new CS();
                return this._signatureCode;
            }
            set {
                this._signatureCode = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public AssignedEntity assignedEntity {
            // Returns the stored AssignedEntity, creating an empty one on first access, so edits
            // through the result change the serialized assignedEntity.
            get {
                if ((this._assignedEntity == null))
                    this._assignedEntity = new AssignedEntity();
                return this._assignedEntity;
            }
            set {
                this._assignedEntity = value;
            }
        }
    }
}
