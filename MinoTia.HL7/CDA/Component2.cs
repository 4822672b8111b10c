/*
 * Models a CDA Component2, the link that carries a document body, as public fields mapped to XML
 * attributes and ordered elements, fronted by XmlIgnore properties that read and write those
 * fields. The contextConductionInd value is paired with a Specified flag that the XmlSerializer
 * consults to decide whether to write the attribute, and the property setter keeps the two in
 * step. The constructor runs that setter, so a new instance starts at true and marked as
 * specified. nonXMLBody and structuredBody are mapped as separate optional elements, and their
 * getters create instances on read, so touching either one adds it to the output.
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
    /// A component that holds the body of the document, which can be either unstructured or structured.
    ///  XSD type: Component2 
    /// </summary>
    [System.SerializableAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [System.Xml.Serialization.XmlTypeAttribute("Component2")]
    [System.Runtime.Serialization.DataContractAttribute(Name = "Component2", Namespace = "urn:hl7-org:v3")]
    public class Component2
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
        [System.ComponentModel.DefaultValue(true)]
        public bool _contextConductionInd;

        /// <summary>
        /// Gets or sets whether property contextConductionInd is specified
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public bool _contextConductionIndSpecified;

        /// <summary>
        /// Private, so it is written only through the templateIds property. The single-item
        /// templateId property reads and prepends into this same list.
        /// </summary>
        private MinoTia.Types.Collection<MinoTia.HL7.ITS.II> _templateId;

        /// <summary>
        /// Gets or sets the 'typeIdRoot' property
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "typeId", Order = 1)]
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public MinoTia.HL7.ITS.II _typeIdRoot;

        /// <summary>
        /// Unlike _nullFlavor and the body fields, this field and _typeIdRoot have no DataMember
        /// attribute. A DataContractSerializer therefore leaves them out, while the XmlSerializer
        /// still writes them at Order 0 and Order 1.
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
        /// The two body fields are independent. A null one writes no element, and when both are set
        /// both are written, nonXMLBody at Order 3 before structuredBody at Order 4.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "nonXMLBody", Order = 3)]
        [System.Xml.Serialization.XmlElementAttribute(Type = typeof(MinoTia.HL7.CDA.NonXMLBody),ElementName = "nonXMLBody", IsNullable = false,Form=System.Xml.Schema.XmlSchemaForm.Qualified, Order = 3)]
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public MinoTia.HL7.CDA.NonXMLBody _nonXMLBody;

        /// <summary>
        /// Gets or sets the 'structuredBody' property
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "structuredBody", Order = 4)]
        [System.Xml.Serialization.XmlElementAttribute(Type = typeof(MinoTia.HL7.CDA.StructuredBody),ElementName = "structuredBody", IsNullable = false,Form=System.Xml.Schema.XmlSchemaForm.Qualified, Order = 4)]
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public MinoTia.HL7.CDA.StructuredBody _structuredBody;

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
                // Returns the stored value whatever _contextConductionIndSpecified holds, so an
                // unspecified attribute still reads as the field's current value.
                return _contextConductionInd;
            }
            set
            {
                // Assigning through the property marks the value as specified, so the attribute is
                // written even when it is false. Writing _contextConductionInd directly leaves the
                // flag unchanged, and the XmlSerializer then skips the attribute while the flag is
                // false.
                _contextConductionInd = value;
                _contextConductionIndSpecified=true;
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public MinoTia.HL7.ITS.II templateId
        {
            get
            {
                // Reads the first template id without creating the list. Returns null when the
                // list is missing or empty.
                if (_templateId == null || _templateId.Count == 0) return null;
                return _templateId[0];
            }
            set
            {
                // Each assignment inserts a new first entry rather than overwriting. Assigning X
                // to a component that already holds [Y] yields [X, Y], and both are serialized.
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
                // Creates the list on first access, so callers can add entries directly without
                // assigning a list first.
                if (_templateId == null) _templateId = new MinoTia.Types.Collection<MinoTia.HL7.ITS.II>();
                return _templateId;
            }
            set
            {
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
        public MinoTia.HL7.CDA.NonXMLBody nonXMLBody
        {
            get
            {
                // Reading this property creates an empty NonXMLBody, which is then serialized. To
                // check whether only a structured body is present, test _nonXMLBody for null
                // instead.
                if (_nonXMLBody == null) _nonXMLBody = new MinoTia.HL7.CDA.NonXMLBody();
                return _nonXMLBody;
            }
            set
            {
                _nonXMLBody = value;
            }
        }

        /// <summary>
        /// Gets or sets the 'structuredBody' property
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public MinoTia.HL7.CDA.StructuredBody structuredBody
        {
            get
            {
                // Uses the same lazy creation as nonXMLBody, so reading both properties leaves
                // both fields set and both elements written.
                if (_structuredBody == null) _structuredBody = new MinoTia.HL7.CDA.StructuredBody();
                return _structuredBody;
            }
            set
            {
                _structuredBody = value;
            }
        }

        /// <summary>
        /// Default constructor. Initializes all fields and properties.
        /// </summary>
        public Component2()
        {
            // Goes through the property, not the field, so _contextConductionIndSpecified also
            // becomes true and the new object starts in the specified state.
            this.contextConductionInd = true;
        }
    }
}
