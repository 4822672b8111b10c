// HL7CDA/Product.cs

namespace MinoTia.HL7.CDA
{
    using System.ComponentModel;
    using System.Xml;
    using System.Xml.Schema;
    using System.Xml.Serialization;
    using System.Runtime.Serialization;
    using MinoTia.HL7.ITS;
    using MinoTia.Types;

    /// <summary>
    /// There is no constructor, so typeCode starts at PRD only through the field initializer.
    /// XmlSerializer runs that initializer when reading, so a document without typeCode reads back
    /// as PRD. DataContractSerializer skips initializers, leaving the default of the enum type
    /// instead.
    /// </summary>
    [System.SerializableAttribute()]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [DataContract(Name = "Product", Namespace = "urn:hl7-org:v3")]
    [XmlTypeAttribute(TypeName = "Product")]
    public class Product
    {
        /// <summary>
        /// A null value leaves the nullFlavor attribute out; any string is written as given.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [DataMember(Name = "nullFlavor")]
        [XmlAttributeAttribute(AttributeName = "nullFlavor")]
        public string _nullFlavor;

        /// <summary>
        /// DefaultValue tells the XML serializer to leave typeCode out when it equals PRD, the
        /// value the field starts with.
        /// </summary>
        [DefaultValue(ParticipationType.PRD)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [DataMember(Name = "typeCode")]
        [XmlAttributeAttribute(AttributeName = "typeCode")]
        public ParticipationType _typeCode = ParticipationType.PRD;

        /// <summary>
        /// This structural attribute is used to specify within what realm a set of vocabulary codes
        /// apply. Realms are typically country codes (US, CA, etc.)
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [DataMember(Name = "realmCode", Order = 0)]
        [XmlElement("realmCode", typeof(CS), Order = 0)]
        public Collection<CS> _realmCodeCollection;

        /// <summary>
        /// The element children here run in Order 0 to 3. A new element field needs its own Order,
        /// since XmlSerializer demands it on every element member once one has it.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [DataMember(Name = "typeId", Order = 1)]
        [XmlElement("typeId", Order = 1)]
        public II _typeId;

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [DataMember(Name = "templateId", Order = 2)]
        [XmlElement("templateId", typeof(II), Order = 2)]
        public Collection<II> _templateIdCollection;

        /// <summary>
        /// XmlElement leaves IsNullable at false, so a null manufacturedProduct gives no element.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [DataMember(Name = "manufacturedProduct", Order = 3)]
        [XmlElement("manufacturedProduct", typeof(ManufacturedProduct), Form = XmlSchemaForm.Qualified, Order = 3)]
        public ManufacturedProduct _manufacturedProduct;

        [XmlIgnore()]
        public string nullFlavor
        {
            get
            {
                return this._nullFlavor;
            }
            set
            {
                this._nullFlavor = value;
            }
        }

        [XmlIgnore()]
        public ParticipationType typeCode
        {
            get
            {
                return this._typeCode;
            }
            set
            {
                this._typeCode = value;
            }
        }

        [XmlIgnore()]
        public Collection<CS> realmCodeCollection
        {
            get
            {
                // Never returns null. The empty collection it creates writes no realmCode
                // elements, so reading it does not change the output.
                if (this._realmCodeCollection == null) this._realmCodeCollection = new Collection<CS>();
                return this._realmCodeCollection;
            }
            set
            {
                this._realmCodeCollection = value;
            }
        }

        [XmlIgnore()]
        public II typeId
        {
            get
            {
                // Reading typeId stores an empty II, which is then written as an empty typeId
                // element; test _typeId for null to check presence.
                if (this._typeId == null) this._typeId = new II();
                return this._typeId;
            }
            set
            {
                this._typeId = value;
            }
        }

        [XmlIgnore()]
        public Collection<II> templateIdCollection
        {
            get
            {
                // Same lazy creation as realmCodeCollection; an empty templateId collection writes
                // nothing.
                if (this._templateIdCollection == null) this._templateIdCollection = new Collection<II>();
                return this._templateIdCollection;
            }
            set
            {
                this._templateIdCollection = value;
            }
        }

        [XmlIgnore()]
        public ManufacturedProduct manufacturedProduct
        {
            get
            {
                // Reading this creates an empty ManufacturedProduct that is written from then on;
                // setting null removes it until the next read.
                if (this._manufacturedProduct == null) this._manufacturedProduct = new ManufacturedProduct();
                return this._manufacturedProduct;
            }
            set
            {
                this._manufacturedProduct = value;
            }
        }
    }
}
