/*
 * Models a CDA Component3, which wraps one nested section, with public fields that define the XML
 * attributes and ordered child elements, and XmlIgnore properties that read and write them. Unlike
 * Component2, there is no constructor and no DefaultValue on contextConductionInd. A new instance
 * therefore holds false with its Specified flag false, and the attribute stays out of the XML
 * until the property is assigned. Template ids share one private list between a single-item
 * property and a serialized collection, and the section getter creates a Section on first read.
 */
using System;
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
    /// A component holding a clinical section that is nested within another clinical section.
    ///  XSD type: Component3 
    /// </summary>
    [System.SerializableAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [System.Xml.Serialization.XmlTypeAttribute("Component3")]
    [System.Runtime.Serialization.DataContractAttribute(Name = "Component3", Namespace = "urn:hl7-org:v3")]
    public class Component3
    {
        /// <summary>
        /// Gets or sets the 'type' property
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "type")]
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "type")]
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        [System.ComponentModel.DefaultValue("ActRelationship")]
        public string _type;

        /// <summary>
        /// Gets or sets the 'typeCode' property
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "typeCode")]
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "typeCode")]
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public string _typeCode;

        /// <summary>
        /// Gets or sets the 'contextConductionInd' property
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "contextConductionInd")]
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="boolean",AttributeName = "contextConductionInd")]
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public bool _contextConductionInd;

        /// <summary>
        /// Gets or sets whether property contextConductionInd is specified
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public bool _contextConductionIndSpecified;

        /// <summary>
        /// Backing list reached through both templateId and templateIds. The XmlSerializer sees it
        /// only through templateIds.
        /// </summary>
        private MinoTia.Types.Collection<MinoTia.HL7.ITS.II> _templateId;

        /// <summary>
        /// Gets or sets the 'typeIdRoot' property
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "typeId", Order = 1)]
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public MinoTia.HL7.ITS.II _typeIdRoot;

        /// <summary>
        /// Mapped for XML only, like _typeIdRoot. Neither field carries a DataMember, so
        /// data-contract serialization skips both.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("realmCode",Type = typeof(MinoTia.HL7.ITS.CS), Order = 0)]
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public MinoTia.HL7.ITS.CS _realmCode;

        /// <summary>
        /// Gets or sets the 'nullFlavor' property
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "nullFlavor")]
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "nullFlavor")]
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public string _nullFlavor;

        /// <summary>
        /// Order 3 places the section after realmCode, typeId and templateId. IsNullable = false
        /// means a null section writes no element, rather than a nil-marked one.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "section", Order = 3)]
        [System.Xml.Serialization.XmlElementAttribute(Type = typeof(MinoTia.HL7.CDA.Section),ElementName = "section", IsNullable = false,Form=System.Xml.Schema.XmlSchemaForm.Qualified, Order = 3)]
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public MinoTia.HL7.CDA.Section _section;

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
        public string typeCode
        {
            get
            {
                return _typeCode;
            }
            set
            {
                _typeCode = value;
            }
        }

        /// <summary>
        /// Gets or sets the 'contextConductionInd' property
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public bool contextConductionInd
        {
            get
            {
                // A fresh instance returns false here, because neither a constructor nor an
                // initializer sets the field.
                return _contextConductionInd;
            }
            set
            {
                // Setting the property marks the attribute as present, so even an explicit false
                // is written. The XmlSerializer writes the attribute only while
                // _contextConductionIndSpecified is true.
                _contextConductionInd = value;
                _contextConductionIndSpecified=true;
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public MinoTia.HL7.ITS.II templateId
        {
            get
            {
                // Returns the first entry or null, and never allocates the list.
                if (_templateId == null || _templateId.Count == 0) return null;
                return _templateId[0];
            }
            set
            {
                // Insert at index 0 prepends. With [T1] already present, assigning T2 gives [T2,
                // T1], so the getter now returns T2 and both are written as templateId elements.
                if (_templateId == null) _templateId = new MinoTia.Types.Collection<MinoTia.HL7.ITS.II>();
                _templateId.Insert(0,value);
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("templateId",Type = typeof(MinoTia.HL7.ITS.II), Order = 2)]
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public MinoTia.Types.Collection<MinoTia.HL7.ITS.II> templateIds
        {
            get
            {
                // Allocated on first access so callers can add entries without first assigning a
                // list.
                if (_templateId == null) _templateId = new MinoTia.Types.Collection<MinoTia.HL7.ITS.II>();
                return _templateId;
            }
            set
            {
                // Assigning null is allowed. templateIds recreates an empty list on its next read,
                // and templateId returns null.
                _templateId = value;
            }
        }

        /// <summary>
        /// Gets or sets the 'typeIdRoot' property
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public MinoTia.HL7.ITS.II typeIdRoot
        {
            get
            {
                return _typeIdRoot;
            }
            set
            {
                _typeIdRoot = value;
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public MinoTia.HL7.ITS.CS realmCode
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
        /// Gets or sets the 'section' property
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public MinoTia.HL7.CDA.Section section
        {
            get
            {
                // Creates a Section on first read, so reading this property adds a section element
                // to the output. To avoid that, test _section for null.
                if (_section == null) _section = new MinoTia.HL7.CDA.Section();
                return _section;
            }
            set
            {
                // Assigning null removes the element from the output until the getter is read
                // again.
                _section = value;
            }
        }
    }
}
