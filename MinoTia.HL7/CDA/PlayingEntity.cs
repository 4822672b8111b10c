/*
 * Maps the CDA playing entity to XML and data contracts in the urn:hl7-org:v3 namespace. The
 * constructor sets classCode to ENT and determinerCode to Instance, the same members named by
 * DefaultValue, so XmlSerializer omits both attributes until they change; nullFlavor is a plain
 * string attribute. Seven child elements are sequenced by Order from realmCode through desc, and
 * four of them are collections written as repeated elements. Each element property builds and
 * stores an empty object or collection on first read, and XmlIgnore on every property leaves the
 * fields as the only XML-serialized members.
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

    [System.Xml.Serialization.XmlTypeAttribute(TypeName="PlayingEntity")]
    [System.Runtime.Serialization.DataContractAttribute(Name="PlayingEntity", Namespace="urn:hl7-org:v3")]
    [System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Serializable()]
    public class PlayingEntity {
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="nullFlavor")]
        [System.Runtime.Serialization.DataMemberAttribute(Name="nullFlavor")]
        [System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public string _nullFlavor;
        
        /// <summary>
        /// DefaultValue ENT affects XmlSerializer only. DataContractSerializer writes the enum
        /// every time, and because it does not run the constructor on deserialization, it leaves
        /// classCode at the enum's zero member when the value is missing.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="classCode")]
        [System.Runtime.Serialization.DataMemberAttribute(Name="classCode")]
        [System.ComponentModel.DefaultValueAttribute(EntityClassRoot.ENT)]
        [System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public EntityClassRoot _classCode;
        
        /// <summary>
        /// Instance is both the DefaultValue and the constructor's value, so determinerCode appears
        /// in XML only after another member is assigned.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="determinerCode")]
        [System.Runtime.Serialization.DataMemberAttribute(Name="determinerCode")]
        [System.ComponentModel.DefaultValueAttribute(EntityDeterminer.Instance)]
        [System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public EntityDeterminer _determinerCode;
        
        [System.Xml.Serialization.XmlElementAttribute("realmCode", typeof(MinoTia.HL7.ITS.CS), Order=0)]
        [System.Runtime.Serialization.DataMemberAttribute(Order=0, Name="realmCode")]
        [System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public MinoTia.Types.Collection<MinoTia.HL7.ITS.CS> _realmCodeCollection;
        
        [System.Xml.Serialization.XmlElementAttribute("typeId", Order=1)]
        [System.Runtime.Serialization.DataMemberAttribute(Order=1, Name="typeId")]
        [System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public II _typeId;
        
        [System.Xml.Serialization.XmlElementAttribute("templateId", typeof(II), Order=2)]
        [System.Runtime.Serialization.DataMemberAttribute(Order=2, Name="templateId")]
        [System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public MinoTia.Types.Collection<II> _templateIdCollection;
        
        /// <summary>
        /// typeof(CD) ties the code element to CD, whereas HealthCareFacility uses CE for its code
        /// element. Order=3 puts it after templateId.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("code", typeof(CD), Order=3, Form=System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable=false)]
        [System.Runtime.Serialization.DataMemberAttribute(Order=3, Name="code")]
        [System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public CD _code;
        
        /// <summary>
        /// Each PQ in the collection is written as its own quantity element at Order=4, so several
        /// quantities can be carried.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("quantity", typeof(PQ), Order=4, Form=System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable=false)]
        [System.Runtime.Serialization.DataMemberAttribute(Order=4, Name="quantity")]
        [System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public MinoTia.Types.Collection<PQ> _quantityCollection;
        
        /// <summary>
        /// Names follow the same pattern: every PN item becomes a name element, placed after all
        /// quantity elements because of Order=5.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("name", typeof(PN), Order=5, Form=System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable=false)]
        [System.Runtime.Serialization.DataMemberAttribute(Order=5, Name="name")]
        [System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public MinoTia.Types.Collection<PN> _nameCollection;
        
        /// <summary>
        /// desc comes last at Order=6. IsNullable=false means a null field emits no desc element
        /// rather than a nil one.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("desc", typeof(ED), Order=6, Form=System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable=false)]
        [System.Runtime.Serialization.DataMemberAttribute(Order=6, Name="desc")]
        [System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public ED _desc;
        
        /// <summary>
        /// XmlSerializer calls this constructor before applying attributes, so input without
        /// classCode or determinerCode still ends with ENT and Instance.
        /// </summary>
        public PlayingEntity() {
            this._classCode = EntityClassRoot.ENT;
            this._determinerCode = EntityDeterminer.Instance;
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
        /// The property is enum-typed, so any cast integer is accepted without a check.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public MinoTia.HL7.ITS.EntityClassRoot classCode {
            get {
                return this._classCode;
            }
            set {
                this._classCode = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public MinoTia.HL7.ITS.EntityDeterminer determinerCode {
            get {
                return this._determinerCode;
            }
            set {
                this._determinerCode = value;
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
            get {
                // Reading typeId stores a new empty II, which then serializes as an empty typeId
                // element; test _typeId for presence instead.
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
        public CD code {
            get {
                // The same create-on-read rule as typeId applies: reading code leaves an empty CD
                // in _code that will be written out.
                if ((this._code == null))
                    this._code = new CD();
                return this._code;
            }
            set {
                this._code = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public MinoTia.Types.Collection<PQ> quantityCollection {
            get {
                // The collections here are created empty on first read and kept, so items can be
                // added straight through the returned reference. Assigning null resets it.
                if ((this._quantityCollection == null))
                    this._quantityCollection = new Collection<PQ>();
                return this._quantityCollection;
            }
            set {
                this._quantityCollection = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public MinoTia.Types.Collection<PN> nameCollection {
            get {
                if ((this._nameCollection == null))
                    this._nameCollection = new Collection<PN>();
                return this._nameCollection;
            }
            set {
                this._nameCollection = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public ED desc {
            get {
                // Reading desc stores an empty ED, so even a read-only check makes an empty desc
                // element appear in serialized output.
                if ((this._desc == null))
                    this._desc = new ED();
                return this._desc;
            }
            set {
                this._desc = value;
            }
        }
    }
}
