using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.ComponentModel;
using MinoTia;
using MinoTia.Base;
using MinoTia.Reflection;
using MinoTia.Types;
using MinoTia.Types.Text;
using MinoTia.HL7;
using MinoTia.HL7.ITS;
using MinoTia.HL7.CDA;

namespace MinoTia.HL7.CDA {
    /// <summary>
    /// A related document
    ///  XSD type: RelatedDocument 
    /// </summary>
    [System.SerializableAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [System.Xml.Serialization.XmlTypeAttribute("RelatedDocument")]
    [System.Runtime.Serialization.DataContractAttribute(Name = "RelatedDocument", Namespace = "urn:hl7-org:v3")]
    public class RelatedDocument
    {
        /// <summary>
        /// Gets or sets the 'type' property
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "type")]
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "type")]
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public string _type;

        /// <summary>
        /// Gets or sets the 'typeCode' property
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "typeCode")]
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "typeCode")]
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public MinoTia.HL7.ITS.x_ActRelationshipDocument_X _typeCode;

        /// <summary>
        /// Gets or sets whether property typeCode is specified
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public bool _typeCodeSpecified;

        /// <summary>
        /// Gets or sets the 'templateId' property
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "templateId")]
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "templateId")]
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public string _templateId;

        /// <summary>
        /// Gets or sets the 'typeIdRoot' property
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "typeIdRoot")]
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "typeIdRoot", DataType = "string")]
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public string _typeIdRoot;

        /// <summary>
        /// Gets or sets the 'typeIdExtension' property
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "typeIdExtension")]
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "typeIdExtension", DataType = "string")]
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public string _typeIdExtension;

        /// <summary>
        /// Gets or sets the 'realmCode' property
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "realmCode")]
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "realmCode")]
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public string _realmCode;

        /// <summary>
        /// Gets or sets the 'nullFlavor' property
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "nullFlavor")]
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "nullFlavor")]
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public string _nullFlavor;

        /// <summary>
        /// Gets or sets the 'parentDocument' property
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "parentDocument")]
        [System.Xml.Serialization.XmlElementAttribute(Type = typeof(MinoTia.HL7.CDA.ParentDocument), ElementName = "parentDocument", IsNullable = false,Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public MinoTia.HL7.CDA.ParentDocument _parentDocument;

        /// <summary>
        /// Gets or sets the 'type' property
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string type
        {
            get
            {
                return _type;
            }
            set
            {
                _type = value;
            }
        }

        /// <summary>
        /// Gets or sets the 'typeCode' property
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public MinoTia.HL7.ITS.x_ActRelationshipDocument_X typeCode
        {
            get
            {
                return _typeCode;
            }
            set
            {
                // XmlSerializer writes the typeCode attribute only while _typeCodeSpecified is
                // true. The setter raises the flag on every assignment and nothing here lowers it
                // again, so dropping the attribute means clearing the field directly.
                _typeCode = value;
                _typeCodeSpecified=true;
            }
        }

        /// <summary>
        /// Gets or sets the 'templateId' property
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string templateId
        {
            get
            {
                return _templateId;
            }
            set
            {
                // Here templateId is a single string attribute rather than repeated II elements as
                // in the component classes. A null value leaves it out.
                _templateId = value;
            }
        }

        /// <summary>
        /// Gets or sets the 'typeIdRoot' property
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string typeIdRoot
        {
            get
            {
                return _typeIdRoot;
            }
            set
            {
                // typeIdRoot and typeIdExtension are two separate plain attributes here, not one
                // II element. A null value omits either one independently.
                _typeIdRoot = value;
            }
        }

        /// <summary>
        /// Gets or sets the 'typeIdExtension' property
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string typeIdExtension
        {
            get
            {
                return _typeIdExtension;
            }
            set
            {
                _typeIdExtension = value;
            }
        }

        /// <summary>
        /// Gets or sets the 'realmCode' property
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string realmCode
        {
            get
            {
                return _realmCode;
            }
            set
            {
                _realmCode = value;
            }
        }

        /// <summary>
        /// Gets or sets the 'nullFlavor' property
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string nullFlavor
        {
            get
            {
                return _nullFlavor;
            }
            set
            {
                _nullFlavor = value;
            }
        }

        /// <summary>
        /// Gets or sets the 'parentDocument' property
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public MinoTia.HL7.CDA.ParentDocument parentDocument
        {
            get
            {
                // Reading parentDocument creates an empty ParentDocument, and any non-null field
                // is written as a parentDocument element. Check _parentDocument to test presence
                // without adding one. Because IsNullable is false, a null field leaves the element
                // out.
                if (_parentDocument == null) _parentDocument = new MinoTia.HL7.CDA.ParentDocument();
                return _parentDocument;
            }
            set
            {
                // Assigning null removes the element from the output, but the next get puts an
                // empty one back.
                _parentDocument = value;
            }
        }

        /// <summary>
        /// Default constructor. Initializes all fields and properties.
        /// </summary>
        public RelatedDocument()
        {
            // Set through the property, so every new instance has the type attribute filled. _type
            // has no DefaultValue, so XmlSerializer writes the attribute even at this value.
            // XmlSerializer runs this constructor before reading, so a document without the
            // attribute reads back as "ActRelationship". DataContractSerializer does not run
            // constructors, so there a missing value stays null.
            this.type = "ActRelationship";
            // The flag is raised before typeCode gets any value. A fresh instance therefore writes
            // the typeCode attribute with the enum's zero value unless typeCode is assigned. Clear
            // _typeCodeSpecified to leave the attribute out.
            _typeCodeSpecified=true;
        }
    }

    /// <summary>
    /// Collection of RelatedDocument
    /// </summary>
    [System.SerializableAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    public class RelatedDocumentCollection : System.Collections.Generic.List<MinoTia.HL7.CDA.RelatedDocument>
    {
        public RelatedDocumentCollection() {}
    }
}
