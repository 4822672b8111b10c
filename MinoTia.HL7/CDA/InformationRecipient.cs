// HL7CDA/InformationRecipient.cs

namespace MinoTia.HL7.CDA
{
    using System.ComponentModel;
    using System.Runtime.Serialization;
    using System.Xml;
    using System.Xml.Schema;
    using System.Xml.Serialization;
    using MinoTia.HL7.ITS;

    /// <summary>
    /// XmlSerializer and DataContractSerializer both read and write the public underscore fields.
    /// Every property is marked XmlIgnore and has no DataMember, so the properties only forward to
    /// their fields, with typeCode and intendedRecipient adding the side effects noted at those
    /// members.
    /// </summary>
    [System.SerializableAttribute()]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [DataContract(Name = "InformationRecipient", Namespace = "urn:hl7-org:v3")]
    [XmlTypeAttribute(TypeName = "InformationRecipient")]
    public class InformationRecipient
    {
        /// <summary>
        /// Starts as "Participation", which equals its DefaultValue, so XmlSerializer leaves out
        /// the type attribute until it is changed to another value. A null value is left out as
        /// well.
        /// </summary>
        [DefaultValue("Participation")]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [DataMember(Name = "type")]
        [XmlAttributeAttribute(AttributeName = "type")]
        public string _type = "Participation";

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [DataMember(Name = "typeCode")]
        [XmlAttributeAttribute(AttributeName = "typeCode")]
        public x_InformationRecipient_X _typeCode;

        /// <summary>
        /// XmlSerializer pairs this flag with _typeCode by name (field name plus "Specified").
        /// While the flag is false, the typeCode attribute is not written, and reading a typeCode
        /// attribute sets it to true. Assigning _typeCode directly leaves the flag unchanged, so a
        /// value set that way may never be written.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [XmlIgnore()]
        public bool _typeCodeSpecified;

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [DataMember(Name = "templateId")]
        [XmlAttributeAttribute(AttributeName = "templateId")]
        public string _templateId;

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [DataMember(Name = "typeIdRoot")]
        [XmlAttributeAttribute(AttributeName = "typeIdRoot", DataType = "string")]
        public string _typeIdRoot;

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [DataMember(Name = "typeIdExtension")]
        [XmlAttributeAttribute(AttributeName = "typeIdExtension", DataType = "string")]
        public string _typeIdExtension;

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [DataMember(Name = "realmCode")]
        [XmlAttributeAttribute(AttributeName = "realmCode")]
        public string _realmCode;

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [DataMember(Name = "nullFlavor")]
        [XmlAttributeAttribute(AttributeName = "nullFlavor")]
        public string _nullFlavor;

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [DataMember(Name = "intendedRecipient")]
        [XmlElement("intendedRecipient", typeof(IntendedRecipient), IsNullable = false, Form = XmlSchemaForm.Qualified)]
        public IntendedRecipient _intendedRecipient;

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
        public x_InformationRecipient_X typeCode
        {
            get
            {
                return this._typeCode;
            }
            set
            {
                this._typeCode = value;
                // Any assignment through the property marks the attribute for output, even one of
                // the enum's zero member, and nothing in this class clears the flag again.
                this._typeCodeSpecified = true;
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
        public IntendedRecipient intendedRecipient
        {
            get
            {
                // Never returns null: the first read stores an empty IntendedRecipient, which is
                // then written as an intendedRecipient element. Because IsNullable is false, only
                // a null field keeps the element out, so test _intendedRecipient rather than this
                // property when checking for presence.
                if (this._intendedRecipient == null) this._intendedRecipient = new IntendedRecipient();
                return this._intendedRecipient;
            }
            set
            {
                this._intendedRecipient = value;
            }
        }

        /// <summary>
        /// Sets both values through the properties, so a new instance has typeCode PRCP with
        /// _typeCodeSpecified true and writes it. The type attribute stays left out because it
        /// equals its DefaultValue. DataContractSerializer does not run constructors or field
        /// initializers when reading, so there a missing type stays null and a missing typeCode
        /// stays at the enum's default.
        /// </summary>
        public InformationRecipient() : base()
        {
            this.type = "Participation";
            this.typeCode = x_InformationRecipient_X.PRCP;
        }
    }

    /// <summary>
    /// A List of InformationRecipient with no members of its own, so it behaves exactly as
    /// List&lt;InformationRecipient&gt;.
    /// </summary>
    [System.SerializableAttribute()]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public class InformationRecipientCollection : System.Collections.Generic.List<InformationRecipient>
    {
    }
}
