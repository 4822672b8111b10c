/*
 * Describes a CDA precondition link that holds one criterion, mapped to XML by public fields.
 * nullFlavor and typeCode become attributes, and the realmCode entries, typeId, templateId entries
 * and criterion are written as elements in that Order. Apart from nullFlavor, the XmlIgnore
 * properties create their target on first read. typeCode has no property and is set to PRCN by the
 * constructor. PreconditionCollection is a plain List of these objects with no added behavior.
 */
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
    /// A condition that must be true before the associated entry can be considered correct.
    ///  XSD type: Precondition 
    /// </summary>
    [System.SerializableAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [System.Xml.Serialization.XmlTypeAttribute("Precondition")]
    [System.Runtime.Serialization.DataContractAttribute(Name = "Precondition", Namespace = "urn:hl7-org:v3")]
    public class Precondition
    {
        /// <summary>
        /// Gets or sets the 'nullFlavor' property
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "nullFlavor")]
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "nullFlavor")]
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public string _nullFlavor;

        /// <summary>
        /// Specifies the semantic meaning of the associated clinical statement.
        ///  XSD type: ActRelationshipPrecondition 
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "typeCode")]
        [System.Runtime.Serialization.DataMemberAttribute(Name = "typeCode")]
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        [System.ComponentModel.DefaultValue(ActRelationshipType.PRCN)]
        public MinoTia.HL7.ITS.ActRelationshipType _typeCode;

        /// <summary>
        /// Gets or sets the 'realmCode' property
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "realmCode", Order = 0)]
        [System.Xml.Serialization.XmlElementAttribute("realmCode",Type = typeof(MinoTia.HL7.ITS.CS), Order = 0)]
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public MinoTia.Types.Collection<MinoTia.HL7.ITS.CS> _realmCodeCollection;

        /// <summary>
        /// A single typeId element, unlike the repeating realmCode and templateId lists around it.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "typeId", Order = 1)]
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "typeId", Order = 1)]
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public MinoTia.HL7.ITS.II _typeId;

        /// <summary>
        /// XmlElement on a collection writes one templateId element per entry with no wrapper
        /// element. The same holds for _realmCodeCollection above.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "templateId", Order = 2)]
        [System.Xml.Serialization.XmlElementAttribute("templateId",Type = typeof(MinoTia.HL7.ITS.II), Order = 2)]
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public MinoTia.Types.Collection<MinoTia.HL7.ITS.II> _templateIdCollection;

        /// <summary>
        /// Gets or sets the 'criterion' property
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "criterion", Order = 3)]
        [System.Xml.Serialization.XmlElementAttribute(Type = typeof(MinoTia.HL7.CDA.Criterion),ElementName = "criterion", IsNullable = false,Form=System.Xml.Schema.XmlSchemaForm.Qualified, Order = 3)]
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public MinoTia.HL7.CDA.Criterion _criterion;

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
        /// Gets or sets the 'realmCode' property
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public MinoTia.Types.Collection<MinoTia.HL7.ITS.CS> realmCodeCollection
        {
            get
            {
                // Created on first read so entries can be added directly. An empty list writes no
                // realmCode elements.
                if (_realmCodeCollection == null) _realmCodeCollection = new MinoTia.Types.Collection<MinoTia.HL7.ITS.CS>();
                return _realmCodeCollection;
            }
            set
            {
                _realmCodeCollection = value;
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public MinoTia.HL7.ITS.II typeId
        {
            get
            {
                // The cast to object forces a reference null test, bypassing any == operator that
                // II may define. A missing typeId is replaced by a new II, which is then
                // serialized.
                if ((object)_typeId == null) _typeId = new MinoTia.HL7.ITS.II();
                return _typeId;
            }
            set
            {
                // Assigning null does not last, because the next read of typeId creates a fresh
                // II.
                _typeId = value;
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public MinoTia.Types.Collection<MinoTia.HL7.ITS.II> templateIdCollection
        {
            get
            {
                // Uses the same lazy creation as realmCodeCollection, so assigning null through
                // the setter is undone by the next read.
                if (_templateIdCollection == null) _templateIdCollection = new MinoTia.Types.Collection<MinoTia.HL7.ITS.II>();
                return _templateIdCollection;
            }
            set
            {
                _templateIdCollection = value;
            }
        }

        /// <summary>
        /// Gets or sets the 'criterion' property
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public MinoTia.HL7.CDA.Criterion criterion
        {
            get
            {
                // Reading criterion creates an empty Criterion when none is set, so the element is
                // then written. Check _criterion to test for absence.
                if (_criterion == null) _criterion = new MinoTia.HL7.CDA.Criterion();
                return _criterion;
            }
            set
            {
                _criterion = value;
            }
        }

        /// <summary>
        /// Default constructor. Initializes all fields and properties.
        /// </summary>
        public Precondition()
        {
// Sets the field directly because there is no typeCode property. With DefaultValue(PRCN) on the
// field, the XmlSerializer leaves the typeCode attribute out while it holds PRCN.
this._typeCode = ActRelationshipType.PRCN;
        }
    }

    /// <summary>
    /// Collection of Precondition
    /// </summary>
    [System.SerializableAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    public class PreconditionCollection : System.Collections.Generic.List<MinoTia.HL7.CDA.Precondition>
    {
        /// <summary>
        /// Adds nothing to List&lt;Precondition&gt;. It keeps a public parameterless constructor,
        /// which the XmlSerializer requires of types it creates.
        /// </summary>
        public PreconditionCollection() {}
    }
}
