/*
 * Holds a CDA Component1 relationship in two layers: public underscore fields carry the XML and
 * data-contract mapping, and XmlIgnore properties of the same names read and write those fields.
 * Child elements are written in the Order given (realmCode, typeId, the templateId entries, then
 * encompassingEncounter), while type, typeCode and nullFlavor become attributes. The templateId
 * values live in one private list reached through two views, a single-item property and the
 * serialized collection. Two getters create their target on first read, so just reading them
 * changes what gets written.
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
    /// A component that holds document-level information that is about the whole document but doesn't rightfully belong in the header.
    ///  XSD type: Component1 
    /// </summary>
    [System.SerializableAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [System.Xml.Serialization.XmlTypeAttribute("Component1")]
    [System.Runtime.Serialization.DataContractAttribute(Name = "Component1", Namespace = "urn:hl7-org:v3")]
    public class Component1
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
        /// Backing list for both templateId and templateIds. It is private, so the XmlSerializer
        /// reaches it only through templateIds, whose getter creates it when null.
        /// </summary>
        private MinoTia.Types.Collection<MinoTia.HL7.ITS.II> _templateId;

        /// <summary>
        /// Gets or sets the 'typeIdRoot' property
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "typeId",Type = typeof(MinoTia.HL7.ITS.II), Order = 1)]
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public MinoTia.HL7.ITS.II _typeIdRoot;

        /// <summary>
        /// Unlike _typeIdRoot, this field also carries a DataMember, so it appears in data-contract
        /// output as well as in XML. _typeIdRoot is mapped for XML only.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "realmCode", Order = 0)]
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
        /// IsNullable = false means a null value writes no element at all. The
        /// encompassingEncounter getter below replaces null with a new instance, so reading it
        /// makes the element appear in the output.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "encompassingEncounter", Order = 3)]
        [System.Xml.Serialization.XmlElementAttribute(Type = typeof(MinoTia.HL7.CDA.EncompassingEncounter),ElementName = "encompassingEncounter", IsNullable = false,Form=System.Xml.Schema.XmlSchemaForm.Qualified, Order = 3)]
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public MinoTia.HL7.CDA.EncompassingEncounter _encompassingEncounter;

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

        [System.Xml.Serialization.XmlIgnore]
        public MinoTia.HL7.ITS.II templateId
        {
            get
            {
                // Returns only the first entry. A missing or empty list gives null rather than an
                // exception, and this getter never creates the list.
                if (_templateId == null || _templateId.Count == 0) return null;
                return _templateId[0];
            }
            set
            {
                // The setter inserts at index 0 instead of replacing, so each assignment adds an
                // entry. Setting A and then B leaves [B, A]; the getter then returns B, and both
                // are serialized.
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
                // Created on demand so callers can add to it without a null check. This is the
                // same list that the templateId property reads.
                if (_templateId == null) _templateId = new MinoTia.Types.Collection<MinoTia.HL7.ITS.II>();
                return _templateId;
            }
            set
            {
                // Replaces the list wholesale. A null here is tolerated because both getters
                // handle a null list.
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

        [System.Xml.Serialization.XmlIgnore]
        public MinoTia.HL7.CDA.EncompassingEncounter encompassingEncounter
        {
            get
            {
                // Creates an empty encounter when read. To test for absence without creating one,
                // check _encompassingEncounter directly.
                if (_encompassingEncounter == null) _encompassingEncounter = new MinoTia.HL7.CDA.EncompassingEncounter();
                return _encompassingEncounter;
            }
            set
            {
                _encompassingEncounter = value;
            }
        }
    }
}
