/*
 * Holds one CDA consumable participation as a plain data object for both XmlSerializer and
 * DataContractSerializer. The public fields carry the wire names and element order, and the
 * same-named properties are marked XmlIgnore and only wrap those fields. Reading the realmCode,
 * typeId, templateId or manufacturedProduct property creates and stores an empty value when the
 * field is null. A read alone can therefore make an element appear in later output, so test the
 * field instead to check presence without that effect.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using MinoTia.HL7.ITS;
using MinoTia.Util;
using MinoTia.Types;

namespace MinoTia.HL7.CDA
{
    [Serializable]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [DataContract(Namespace = "urn:hl7-org:v3", Name = "Consumable")]
    [XmlType(TypeName = "Consumable")]
    public class Consumable
    {
        [XmlAttribute(AttributeName = "nullFlavor")]
        [DataMember(Name = "nullFlavor")]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public string _nullFlavor;

        [XmlIgnore]
        public string nullFlavor
        {
            get { return _nullFlavor; }
            set { _nullFlavor = value; }
        }


        /// <summary>
        /// The initializer and DefaultValue work together: a document without a typeCode attribute
        /// deserializes to CSM, and XmlSerializer leaves the attribute out while the value still
        /// equals CSM, so only other codes are written.
        /// </summary>
        [XmlAttribute(AttributeName = "typeCode")]
        [DataMember(Name = "typeCode")]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [DefaultValue(ParticipationType.CSM)]
        public ParticipationType _typeCode = ParticipationType.CSM;

        [XmlIgnore]
        public ParticipationType typeCode
        {
            get { return _typeCode; }
            set { _typeCode = value; }
        }


        /// <summary>
        /// Each item becomes its own repeated realmCode element with no wrapper, and a null or
        /// empty collection writes none.
        /// </summary>
        [XmlElement(typeof(CS), ElementName = "realmCode", Order = 0)]
        [DataMember(Name = "realmCode", Order = 0)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Collection<CS> _realmCodeCollection;

        [XmlIgnore]
        public Collection<CS> realmCodeCollection
        {
            get { if (_realmCodeCollection == null) _realmCodeCollection = new Collection<CS>(); return _realmCodeCollection; }
            set { _realmCodeCollection = value; }
        }


        [XmlElement(ElementName = "typeId", Order = 1)]
        [DataMember(Name = "typeId", Order = 1)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public II _typeId;

        [XmlIgnore]
        public II typeId
        {
            get { if (_typeId == null) _typeId = new II(); return _typeId; }
            set { _typeId = value; }
        }


        [XmlElement(typeof(II), ElementName = "templateId", Order = 2)]
        [DataMember(Name = "templateId", Order = 2)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Collection<II> _templateIdCollection;

        [XmlIgnore]
        public Collection<II> templateIdCollection
        {
            get { if (_templateIdCollection == null) _templateIdCollection = new Collection<II>(); return _templateIdCollection; }
            set { _templateIdCollection = value; }
        }


        /// <summary>
        /// IsNullable is false, so a null field leaves the element out instead of writing one
        /// marked xsi:nil.
        /// </summary>
        [XmlElement(typeof(ManufacturedProduct), ElementName = "manufacturedProduct", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, Order = 3)]
        [DataMember(Name = "manufacturedProduct", Order = 3)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public ManufacturedProduct _manufacturedProduct;

        [XmlIgnore]
        public ManufacturedProduct manufacturedProduct
        {
            get { if (_manufacturedProduct == null) _manufacturedProduct = new ManufacturedProduct(); return _manufacturedProduct; }
            set { _manufacturedProduct = value; }
        }


    }
}
