/*
 * Holds one component relationship whose only payload element is a section, mapped for both
 * XmlSerializer and data-contract serialization. The public underscore fields carry the mappings,
 * and the XmlIgnore properties only read or write them. The exception is templateIds, which is
 * itself the serialized templateId element over a private list. Elements appear in the Order
 * sequence realmCode, typeId, templateId, section. typeId, realmCode and templateId have no
 * DataMember, so only the XmlSerializer writes them. Reading section creates an empty Section,
 * which is then serialized.
 */
namespace MinoTia.HL7.CDA {
    using System;
    using System.Xml.Serialization;
    using System.ComponentModel;
    using System.Runtime.Serialization;
    using System.Xml.Schema;
    using MinoTia.Types;
    using MinoTia.HL7.ITS;
    
    
    [SerializableAttribute()]
    [XmlTypeAttribute(TypeName="Component5")]
    [DataContractAttribute(Name="Component5", Namespace="urn:hl7-org:v3")]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    public class Component5 {
        
        /// <summary>
        /// Represented data type name.
        /// </summary>
        [XmlAttributeAttribute(AttributeName="type")]
        [DataMemberAttribute(Name="type")]
        [DefaultValueAttribute("ActRelationship")]
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public string _type;
        
        [XmlAttributeAttribute(AttributeName="typeCode")]
        [DataMemberAttribute(Name="typeCode")]
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public string _typeCode;
        
        /// <summary>
        /// Written only while _contextConductionIndSpecified is true. The contextConductionInd
        /// setter raises that flag; a direct assignment to this field does not.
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
        /// Private backing list, reached only through templateIds and templateId.
        /// </summary>
        private MinoTia.Types.Collection<MinoTia.HL7.ITS.II> _templateId;

        [XmlElementAttribute(ElementName="typeId", Type=typeof(MinoTia.HL7.ITS.II), Order=1)]
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public MinoTia.HL7.ITS.II _typeIdRoot;
        
        [XmlElementAttribute(ElementName="realmCode", Type=typeof(MinoTia.HL7.ITS.CS), Order=0)]
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public MinoTia.HL7.ITS.CS _realmCode;
        
        [XmlAttributeAttribute(AttributeName="nullFlavor")]
        [DataMemberAttribute(Name="nullFlavor")]
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public string _nullFlavor;
        
        /// <summary>
        /// Order 3 puts section after templateId at 2. With IsNullable=false, a null section is
        /// omitted rather than written as nil.
        /// </summary>
        [XmlElementAttribute(Type=typeof(Section), ElementName="section", IsNullable=false, Form=XmlSchemaForm.Qualified, Order=3)]
        [DataMemberAttribute(Order=3, Name="section")]
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public Section _section;
        #region PROPERTIES
        
        /// <summary>
        /// Represented data type name.
        /// </summary>
        [XmlIgnoreAttribute()]
        public string type {
            get {
                // Stays null unless assigned. The DefaultValue of "ActRelationship" only
                // suppresses writing the attribute when the value matches; it is never filled in.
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
                // Gives false both when unset and when set to false;
                // _contextConductionIndSpecified distinguishes the two.
                return this._contextConductionInd;
            }
            set {
                this._contextConductionInd = value;
                // Raised for false as well, so once the setter runs the attribute is written
                // whatever the value.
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
            get {
                // Returns null for a null or empty list and does not allocate one.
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
                // Puts the value at index 0 so the latest set wins on read, while earlier entries
                // stay in the list and are still serialized.
                this._templateId.Insert(0, value);
            }
        }
        
        /// <summary>
        /// Specifies a template's identifier.
        /// </summary>
        [XmlElementAttribute(Type=typeof(MinoTia.HL7.ITS.II), ElementName="templateId", Order=2)]
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public MinoTia.Types.Collection<MinoTia.HL7.ITS.II> templateIds {
            get {
                // Creates the list on first read so Add works without a null check; a null
                // assigned through the setter is replaced here.
                if ((this._templateId == null)) {
                    this._templateId = new MinoTia.Types.Collection<MinoTia.HL7.ITS.II>();
                }
                return this._templateId;
            }
            set {
                this._templateId = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public MinoTia.HL7.ITS.II typeIdRoot {
            // Returns null when unset; nothing is created, and realmCode behaves the same.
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
        
        [XmlIgnoreAttribute()]
        public Section section {
            get {
                // On an instance without a section, reading this stores a new empty Section, which
                // the XmlSerializer then writes. Check _section to test presence without that
                // effect.
                if ((this._section == null)) {
                    this._section = new Section();
                }
                return this._section;
            }
            set {
                // Null removes the section element from the output until the getter is read again.
                this._section = value;
            }
        }
        #endregion
    }
}
