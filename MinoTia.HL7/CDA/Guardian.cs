/*
 * Maps one guardian role to XML through XmlSerializer and to the urn:hl7-org:v3 data contract
 * through DataContractSerializer. The role holds identifiers, a code, addresses, telecom entries,
 * a guardian organization and a guardian person. Each value lives in a public underscore field
 * that carries all of the serialization attributes. A same-named public property marked XmlIgnore
 * wraps that field, so XmlSerializer maps each value only once, through the field. The constructor
 * presets the type attribute, and the getters of object-valued properties create and store an
 * empty instance on first read, so reading them can change what is later written.
 */
using System;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Xml;
using MinoTia.HL7.ITS;
using MinoTia.HL7.RIM;

namespace MinoTia.HL7.CDA
{
    /// <summary>
    /// EditorBrowsable Advanced on the class and on each underscore field keeps them out of default
    /// editor completion lists in tools that honour that setting. DataContract places the members
    /// in the urn:hl7-org:v3 namespace, while XmlType sets only the type name.
    /// </summary>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Xml.Serialization.XmlType(TypeName="Guardian")]
    [System.Runtime.Serialization.DataContract(Name="Guardian", Namespace="urn:hl7-org:v3")]
    [System.Serializable()]
    public class Guardian {
        
        /// <summary>
        /// Written as the type attribute whenever it is non-null. The constructor sets it to
        /// RoleHeir, so a new instance emits type="RoleHeir" until it is set to null. XmlSerializer
        /// runs that constructor before reading, so input without the attribute keeps RoleHeir.
        /// DataContractSerializer builds objects without running constructors, so in that case it
        /// leaves the field null.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        [System.Xml.Serialization.XmlAttribute(AttributeName="type")]
        [System.Runtime.Serialization.DataMember(Name="type")]
        public string _type;
        
        /// <summary>
        /// A plain string with no default and no check, unlike the enum-typed classCode of the two
        /// other role classes here. When it is null, the attribute is left out.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        [System.Xml.Serialization.XmlAttribute(AttributeName="classCode")]
        [System.Runtime.Serialization.DataMember(Name="classCode")]
        public string _classCode;
        
        /// <summary>
        /// templateId, typeIdRoot and typeIdExtension are flat string attributes on this element,
        /// not the II child elements that ManufacturedProduct and ParticipantRole use for the same
        /// names.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        [System.Xml.Serialization.XmlAttribute(AttributeName="templateId")]
        [System.Runtime.Serialization.DataMember(Name="templateId")]
        public string _templateId;
        
        /// <summary>
        /// DataType string maps the value to xs:string, which a string field gets anyway, so the
        /// written output is the same as without it.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        [System.Xml.Serialization.XmlAttribute(AttributeName="typeIdRoot", DataType="string")]
        [System.Runtime.Serialization.DataMember(Name="typeIdRoot")]
        public string _typeIdRoot;
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        [System.Xml.Serialization.XmlAttribute(AttributeName="typeIdExtension", DataType="string")]
        [System.Runtime.Serialization.DataMember(Name="typeIdExtension")]
        public string _typeIdExtension;
        
        /// <summary>
        /// A single string attribute here, while the other two role classes hold realmCode as a
        /// collection of CS child elements.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        [System.Xml.Serialization.XmlAttribute(AttributeName="realmCode")]
        [System.Runtime.Serialization.DataMember(Name="realmCode")]
        public string _realmCode;
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        [System.Xml.Serialization.XmlAttribute(AttributeName="nullFlavor")]
        [System.Runtime.Serialization.DataMember(Name="nullFlavor")]
        public string _nullFlavor;
        
        /// <summary>
        /// XmlElement on a collection writes each II item as its own id element directly under this
        /// element, with no wrapping element. IsNullable=false makes a null field write nothing
        /// rather than an xsi:nil element.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        [System.Xml.Serialization.XmlElement(ElementName="id", Type=typeof(MinoTia.HL7.ITS.II), IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
        [System.Runtime.Serialization.DataMember(Name="id")]
        public MinoTia.Types.Collection<MinoTia.HL7.ITS.II> _idCollection;
        
        /// <summary>
        /// A single CE child. A null field omits the code element, but the code getter never leaves
        /// it null, so reading the property once is enough to make an empty code element appear in
        /// later output.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        [System.Xml.Serialization.XmlElement(ElementName="code", Type=typeof(MinoTia.HL7.ITS.CE), IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
        [System.Runtime.Serialization.DataMember(Name="code")]
        public MinoTia.HL7.ITS.CE _code;
        
        /// <summary>
        /// Uses the same flattened mapping as id: each AD becomes one addr element, and an empty
        /// collection writes none.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        [System.Xml.Serialization.XmlElement(ElementName="addr", Type=typeof(MinoTia.HL7.ITS.AD), IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
        [System.Runtime.Serialization.DataMember(Name="addr")]
        public MinoTia.Types.Collection<MinoTia.HL7.ITS.AD> _addrCollection;
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        [System.Xml.Serialization.XmlElement(ElementName="telecom", Type=typeof(MinoTia.HL7.ITS.TEL), IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
        [System.Runtime.Serialization.DataMember(Name="telecom")]
        public MinoTia.Types.Collection<MinoTia.HL7.ITS.TEL> _telecomCollection;
        
        /// <summary>
        /// guardianOrganization and guardianPerson are independent fields, so both can be set, and
        /// each non-null one is written as its own element.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        [System.Xml.Serialization.XmlElement(ElementName="guardianOrganization", Type=typeof(MinoTia.HL7.RIM.Organization), IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
        [System.Runtime.Serialization.DataMember(Name="guardianOrganization")]
        public MinoTia.HL7.RIM.Organization _guardianOrganization;
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        [System.Xml.Serialization.XmlElement(ElementName="guardianPerson", Type=typeof(MinoTia.HL7.RIM.Person), IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
        [System.Runtime.Serialization.DataMember(Name="guardianPerson")]
        public MinoTia.HL7.RIM.Person _guardianPerson;
        
        /// <summary>
        /// Assigns through the type property, which writes _type directly. This is the only preset
        /// value in the class, so every other attribute starts null and is omitted until it is set.
        /// </summary>
        public Guardian() {
            this.type = "RoleHeir";
        }
        
        /// <summary>
        /// XmlIgnore on every property keeps XmlSerializer from mapping each value a second time
        /// under the property name. The properties carry no DataMember, so the data contract is
        /// formed from the fields alone.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public string type {
            get {
                return this._type;
            }
            set {
                this._type = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public string classCode {
            get {
                return this._classCode;
            }
            set {
                this._classCode = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public string templateId {
            get {
                return this._templateId;
            }
            set {
                this._templateId = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public string typeIdRoot {
            get {
                return this._typeIdRoot;
            }
            set {
                this._typeIdRoot = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public string typeIdExtension {
            get {
                return this._typeIdExtension;
            }
            set {
                this._typeIdExtension = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public string realmCode {
            get {
                return this._realmCode;
            }
            set {
                this._realmCode = value;
            }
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
        /// When the field is null the getter creates and stores an empty collection, so the result
        /// is never null and callers can Add without a check. An empty collection still writes no
        /// id elements, so this creation leaves the XML unchanged.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public MinoTia.Types.Collection<MinoTia.HL7.ITS.II> idCollection {
            get {
                if ((this._idCollection == null)) {
                    this._idCollection = new MinoTia.Types.Collection<MinoTia.HL7.ITS.II>();
                }
                return this._idCollection;
            }
            // Setting null is allowed, and the next read replaces it with a new empty collection.
            set {
                this._idCollection = value;
            }
        }
        
        /// <summary>
        /// Unlike the collections, the empty CE created here is serialized as an empty code
        /// element. Test _code rather than code when checking whether a code was supplied.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public MinoTia.HL7.ITS.CE code {
            get {
                if ((this._code == null)) {
                    this._code = new global::MinoTia.HL7.ITS.CE();
                }
                return this._code;
            }
            set {
                this._code = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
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
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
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
        
        /// <summary>
        /// Reading this getter and guardianPerson both creates and stores an empty object in each
        /// field, and both are then serialized. To see which one is present, compare the underscore
        /// fields with null.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public MinoTia.HL7.RIM.Organization guardianOrganization {
            get {
                if ((this._guardianOrganization == null)) {
                    this._guardianOrganization = new MinoTia.HL7.RIM.Organization();
                }
                return this._guardianOrganization;
            }
            set {
                this._guardianOrganization = value;
            }
        }
        
        /// <summary>
        /// Follows the same create-on-read rule as guardianOrganization. Assigning null drops the
        /// element from output until the next read recreates it.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public MinoTia.HL7.RIM.Person guardianPerson {
            get {
                if ((this._guardianPerson == null)) {
                    this._guardianPerson = new MinoTia.HL7.RIM.Person();
                }
                return this._guardianPerson;
            }
            set {
                this._guardianPerson = value;
            }
        }
    }
}
