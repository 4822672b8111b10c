/*
 * Maps the CDA Author participation to XML and data-contract form in the urn:hl7-org:v3 namespace.
 * Each public underscore field carries the serializer attributes, and a same-named property
 * without the underscore wraps it and is excluded from XML serialization, so every value is
 * written once, from the field. Four strings become attributes, and six typed values become child
 * elements ordered by their Order numbers rather than by declaration order. The getters for
 * functionCode, time and assignedAuthor create an empty instance on first read, while typeIdRoot,
 * templateId and realmCode return null until set, so merely reading one of the first three makes
 * its element appear.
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

    [System.Xml.Serialization.XmlTypeAttribute(TypeName="Author")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Author", Namespace="urn:hl7-org:v3")]
    [System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Serializable()]
    public class Author {
        
        /// <summary>
        /// DefaultValue tells XmlSerializer to omit the type attribute when it equals
        /// Participation. No constructor or initializer assigns it, so a new Author starts with
        /// null, which is also omitted. DataContractSerializer ignores DefaultValue.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="type")]
        [System.Runtime.Serialization.DataMemberAttribute(Name="type")]
        [System.ComponentModel.DefaultValueAttribute("Participation")]
        [System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public string _type;
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="typeCode")]
        [System.Runtime.Serialization.DataMemberAttribute(Name="typeCode")]
        [System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public string _typeCode;
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="contextControlCode")]
        [System.Runtime.Serialization.DataMemberAttribute(Name="contextControlCode")]
        [System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public string _contextControlCode;
        
        /// <summary>
        /// The field is named _typeIdRoot but is written as the typeId element, second after
        /// realmCode because of Order=1.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("typeId", typeof(II), Order=1)]
        [System.Runtime.Serialization.DataMemberAttribute(Order=1, Name="typeId")]
        [System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public II _typeIdRoot;
        
        [System.Xml.Serialization.XmlElementAttribute("templateId", typeof(II), Order=2)]
        [System.Runtime.Serialization.DataMemberAttribute(Order=2, Name="templateId")]
        [System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public II _templateId;
        
        /// <summary>
        /// Declared after templateId but written first, because XmlSerializer sequences elements by
        /// Order. Once any element of the class has an Order, every element member needs one, or
        /// serializer setup throws.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("realmCode", typeof(CS), Order=0)]
        [System.Runtime.Serialization.DataMemberAttribute(Order=0, Name="realmCode")]
        [System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public CS _realmCode;
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="nullFlavor")]
        [System.Runtime.Serialization.DataMemberAttribute(Name="nullFlavor")]
        [System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public string _nullFlavor;
        
        /// <summary>
        /// IsNullable=false means a null field is left out rather than written with xsi:nil.
        /// Qualified makes the element name namespace-qualified.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("functionCode", typeof(CE), Order=3, Form=System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable=false)]
        [System.Runtime.Serialization.DataMemberAttribute(Order=3, Name="functionCode")]
        [System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public CE _functionCode;
        
        [System.Xml.Serialization.XmlElementAttribute("time", typeof(TS), Order=4, Form=System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable=false)]
        [System.Runtime.Serialization.DataMemberAttribute(Order=4, Name="time")]
        [System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public TS _time;
        
        [System.Xml.Serialization.XmlElementAttribute("assignedAuthor", typeof(AssignedAuthor), Order=5, Form=System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable=false)]
        [System.Runtime.Serialization.DataMemberAttribute(Order=5, Name="assignedAuthor")]
        [System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public AssignedAuthor _assignedAuthor;
        
        /// <summary>
        /// The properties do no validation, so any string, including null, is stored exactly as
        /// given.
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
        public string typeCode {
            get {
                return this._typeCode;
            }
            set {
                this._typeCode = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public string contextControlCode {
            get {
                return this._contextControlCode;
            }
            set {
                this._contextControlCode = value;
            }
        }
        
        /// <summary>
        /// There is no lazy creation here: the getter returns null until a value is set, so callers
        /// must check before using members of the result.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public MinoTia.HL7.ITS.II typeIdRoot {
            get {
                return this._typeIdRoot;
            }
            set {
                this._typeIdRoot = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public MinoTia.HL7.ITS.II templateId {
            get {
                return this._templateId;
            }
            set {
                this._templateId = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public MinoTia.HL7.ITS.CS realmCode {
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
        public MinoTia.HL7.ITS.CE functionCode {
            // Reading creates and stores an empty CE, so a caller that only inspects functionCode
            // still causes an empty functionCode element to be serialized. Test _functionCode
            // directly to see whether one was set.
            get {
                if ((this._functionCode == null))
                    this._functionCode = new CE();
                return this._functionCode;
            }
            set {
                this._functionCode = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public MinoTia.HL7.ITS.TS time {
            get {
                if ((this._time == null))
                    this._time = new TS();
                return this._time;
            }
            // Assigning null drops the time element from output only until the next read, which
            // stores a new empty TS.
            set {
                this._time = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public AssignedAuthor assignedAuthor {
            // The same create-on-read rule applies: the new AssignedAuthor is kept in the field
            // and returned by reference, so changes made through the returned object are
            // serialized.
            get {
                if ((this._assignedAuthor == null))
                    this._assignedAuthor = new AssignedAuthor();
                return this._assignedAuthor;
            }
            set {
                this._assignedAuthor = value;
            }
        }
    }
}
