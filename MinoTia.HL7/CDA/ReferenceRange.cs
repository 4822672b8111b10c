// HL7CDA/ReferenceRange.cs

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
    /// Fields are serialized and the XmlIgnore properties wrap them. Every attribute here except
    /// type starts null and has no Specified or DefaultValue member, so each is written only once
    /// it holds a non-null value.
    /// </summary>
    [System.SerializableAttribute()]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [DataContract(Name = "ReferenceRange", Namespace = "urn:hl7-org:v3")]
    [XmlTypeAttribute(TypeName = "ReferenceRange")]
    public class ReferenceRange
    {
        /// <summary>
        /// There is no DefaultValue, so the "ActRelationship" set by the constructor is always
        /// written unless type is set to null.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [DataMember(Name = "type")]
        [XmlAttributeAttribute(AttributeName = "type")]
        public string _type;

        /// <summary>
        /// typeCode is a plain string here, not an enum, so any text is accepted and written
        /// unchanged.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [DataMember(Name = "typeCode")]
        [XmlAttributeAttribute(AttributeName = "typeCode")]
        public string _typeCode;

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [DataMember(Name = "templateId")]
        [XmlAttributeAttribute(AttributeName = "templateId")]
        public string _templateId;

        /// <summary>
        /// typeIdRoot and typeIdExtension are two separate string attributes, not one II element,
        /// and neither is checked against or paired with the other.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [DataMember(Name = "typeIdRoot")]
        [XmlAttributeAttribute(AttributeName = "typeIdRoot", DataType = "string")]
        public string _typeIdRoot;

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [DataMember(Name = "typeIdExtension")]
        [XmlAttributeAttribute(AttributeName = "typeIdExtension", DataType = "string")]
        public string _typeIdExtension;

        /// <summary>
        /// realmCode and templateId are single string attributes here, whereas ObservationMedia and
        /// Product hold them as element collections.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [DataMember(Name = "realmCode")]
        [XmlAttributeAttribute(AttributeName = "realmCode")]
        public string _realmCode;

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [DataMember(Name = "nullFlavor")]
        [XmlAttributeAttribute(AttributeName = "nullFlavor")]
        public string _nullFlavor;

        /// <summary>
        /// Because IsNullable is false, a null field yields no referenceObservationRange element.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [DataMember(Name = "referenceObservationRange")]
        [XmlElement("referenceObservationRange", typeof(ObservationRange), IsNullable = false, Form = XmlSchemaForm.Qualified)]
        public ObservationRange _referenceObservationRange;

        [XmlIgnore()]
        public string type
        {
            get
            {
                return this._type;
            }
            set
            {
                this._type = value;
            }
        }

        [XmlIgnore()]
        public string typeCode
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
        public string templateId
        {
            get
            {
                return this._templateId;
            }
            set
            {
                this._templateId = value;
            }
        }

        [XmlIgnore()]
        public string typeIdRoot
        {
            get
            {
                return this._typeIdRoot;
            }
            set
            {
                this._typeIdRoot = value;
            }
        }

        [XmlIgnore()]
        public string typeIdExtension
        {
            get
            {
                return this._typeIdExtension;
            }
            set
            {
                this._typeIdExtension = value;
            }
        }

        [XmlIgnore()]
        public string realmCode
        {
            get
            {
                return this._realmCode;
            }
            set
            {
                this._realmCode = value;
            }
        }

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
        public ObservationRange referenceObservationRange
        {
            get
            {
                // Reading this property stores an empty ObservationRange, which is then written as
                // an element; check _referenceObservationRange to test presence without creating
                // one.
                if (this._referenceObservationRange == null) this._referenceObservationRange = new ObservationRange();
                return this._referenceObservationRange;
            }
            set
            {
                this._referenceObservationRange = value;
            }
        }

        /// <summary>
        /// Sets type through the property. XmlSerializer calls this constructor before reading, so
        /// a document lacking the type attribute still yields "ActRelationship".
        /// DataContractSerializer does not run constructors, so there a missing type stays null.
        /// </summary>
        public ReferenceRange() : base()
        {
            this.type = "ActRelationship";
        }
    }

    /// <summary>
    /// A List of ReferenceRange that adds nothing of its own.
    /// </summary>
    [System.SerializableAttribute()]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public class ReferenceRangeCollection : System.Collections.Generic.List<ReferenceRange>
    {
    }
}
