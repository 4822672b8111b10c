/*
 * Maps the CDA HealthCareFacility role to XML and data contracts. Seven string fields become XML
 * attributes and four typed fields become child elements, with properties excluded from XML so
 * each value is written from its field. Construction fixes type to RoleHeir and classCode to
 * SDLOC, both equal to their DefaultValue, so XmlSerializer leaves those attributes out until they
 * change. Unlike Author, templateId, typeIdRoot, typeIdExtension and realmCode are plain string
 * attributes here, not II or CS elements. Every element getter creates and stores an empty object
 * on first read, so reading a property is enough to make its element appear in output.
 */
namespace MinoTia.HL7.CDA {
    using MinoTia.HL7.ITS;
    using MinoTia.HL7.RIM;
    using System;
    using System.ComponentModel;
    using System.Runtime.Serialization;
    using System.Xml;
    using System.Xml.Serialization;
    using System.Xml.Schema;
    using MinoTia.Types;

    
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="HealthCareFacility")]
    [System.Runtime.Serialization.DataContractAttribute(Name="HealthCareFacility", Namespace="urn:hl7-org:v3")]
    [System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Serializable()]
    public class HealthCareFacility {
        
        /// <summary>
        /// The constructor sets this to RoleHeir, which matches DefaultValue, so the attribute is
        /// only written after it is changed. A null value is omitted as well.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="type")]
        [System.Runtime.Serialization.DataMemberAttribute(Name="type")]
        [System.ComponentModel.DefaultValueAttribute("RoleHeir")]
        [System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public string _type;
        
        /// <summary>
        /// The field initializer and DefaultValue share SDLOC, so the attribute is omitted unless
        /// another code is assigned. DataContractSerializer runs neither initializers nor
        /// constructors when it deserializes, so on that path a missing classCode stays null.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="classCode")]
        [System.Runtime.Serialization.DataMemberAttribute(Name="classCode")]
        [System.ComponentModel.DefaultValueAttribute("SDLOC")]
        [System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public string _classCode = "SDLOC";
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="templateId")]
        [System.Runtime.Serialization.DataMemberAttribute(Name="templateId")]
		[System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public string _templateId;

        /// <summary>
        /// DataType=string only sets the XSD type; the value is written as given, with no format
        /// check.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="typeIdRoot", DataType="string")]
        [System.Runtime.Serialization.DataMemberAttribute(Name="typeIdRoot")]
        [System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public string _typeIdRoot;

        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="typeIdExtension", DataType="string")]
        [System.Runtime.Serialization.DataMemberAttribute(Name="typeIdExtension")]
        [System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public string _typeIdExtension;
        
        /// <summary>
        /// realmCode here is a single string attribute, so only one realm value fits, unlike the
        /// collection-based realmCode in LegalAuthenticator and PlayingEntity.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="realmCode")]
        [System.Runtime.Serialization.DataMemberAttribute(Name="realmCode")]
        [System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public string _realmCode;
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="nullFlavor")]
        [System.Runtime.Serialization.DataMemberAttribute(Name="nullFlavor")]
        [System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public string _nullFlavor;
        
        /// <summary>
        /// No member of this class sets Order, so adding Order to one element requires it on all
        /// four, or XmlSerializer rejects the type. Each item of the collection is written as its
        /// own id element, without a wrapper.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("id", typeof(II), Form=System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable=false)]
        [System.Runtime.Serialization.DataMemberAttribute(Name="id")]
        [System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public MinoTia.Types.Collection<II> _idCollection;
        
        [System.Xml.Serialization.XmlElementAttribute("code", typeof(CE), Form=System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable=false)]
        [System.Runtime.Serialization.DataMemberAttribute(Name="code")]
        [System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public CE _code;
        
        [System.Xml.Serialization.XmlElementAttribute("location", typeof(Place), IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
        [System.Runtime.Serialization.DataMemberAttribute(Name="location")]
        [System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public Place _location;
        
        [System.Xml.Serialization.XmlElementAttribute("serviceProviderOrganization", typeof(Organization), IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
        [System.Runtime.Serialization.DataMemberAttribute(Name="serviceProviderOrganization")]
        [System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public Organization _serviceProviderOrganization;
        
        /// <summary>
        /// Constructor for the HealthCareFacility class
        /// </summary>
        public HealthCareFacility() {
            // This goes through the property setter, so the field holds RoleHeir before
            // XmlSerializer fills the object, and an incoming type attribute then overwrites it.
            // DataContractSerializer skips this constructor.
            this.type = "RoleHeir";
        }
        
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
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public MinoTia.Types.Collection<II> idCollection {
            // An empty collection is created on first read and kept, so callers can add ids
            // directly. Assigning null resets it, and the next read creates a new one.
            get {
                if ((this._idCollection == null))
                    this._idCollection = new Collection<II>();
                return this._idCollection;
            }
            set {
                this._idCollection = value;
            }
        }
        
        /// <summary>
        /// Holds a Code Entry (CE) value  
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public MinoTia.HL7.ITS.CE code {
            // Reading code stores an empty CE, which is then serialized as an empty code element;
            // inspect _code to test whether a value was set.
            get {
                if ((this._code == null))
                    this._code = new CE();
                return this._code;
            }
            set {
                this._code = value;
            }
        }
        
        /// <summary>
        /// Holds a Place entry
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public Place location {
            // A new Place is created on first read. A Place passed to the setter is stored by
            // reference, so later changes to that instance show up in output.
            get {
                if ((this._location == null))
                    this._location = new Place();
                return this._location;
            }
            set {
                this._location = value;
            }
        }
        
        /// <summary>
        /// Holds an Organization entry
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public Organization serviceProviderOrganization {
            // The same create-on-read rule as location applies: the returned Organization is the
            // stored one, so edits to it change what is serialized.
            get {
                if ((this._serviceProviderOrganization == null))
                    this._serviceProviderOrganization = new Organization();
                return this._serviceProviderOrganization;
            }
            set {
                this._serviceProviderOrganization = value;
            }
        }
    }
}
