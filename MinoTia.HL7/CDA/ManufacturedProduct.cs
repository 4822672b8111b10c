/*
 * Maps a manufactured product role to XML and to the urn:hl7-org:v3 data contract. nullFlavor and
 * classCode are written as attributes. They are followed by realmCode, typeId, templateId and id
 * children, then the labeled drug, the material and the manufacturer organization. As in the other
 * role classes, the underscore fields hold the values and all serialization attributes, and the
 * XmlIgnore properties wrap them, creating empty objects or collections on first read. Explicit
 * Order values fix the sequence of child elements in both serializers.
 */
namespace MinoTia.HL7.CDA {

    [System.Serializable()]
    [System.Runtime.Serialization.DataContract(Namespace = "urn:hl7-org:v3", Name = "ManufacturedProduct")]
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Xml.Serialization.XmlType(TypeName = "ManufacturedProduct", AnonymousType = false)]
    public class ManufacturedProduct {
        /// <summary>
        /// nullFlavor and classCode carry no DataMember Order, so DataContractSerializer writes
        /// them first, in alphabetical order (classCode, then nullFlavor). The members ordered 0 to
        /// 6 follow.
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "nullFlavor")]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        [System.Xml.Serialization.XmlAttribute(AttributeName = "nullFlavor")]
        public string _nullFlavor;

        /// <summary>
        /// Initialized to ManufacturedProduct and marked with that same DefaultValue, so
        /// XmlSerializer leaves the classCode attribute out while the value is unchanged and writes
        /// it only after another enum member is assigned. The initializer runs for new instances
        /// and for XmlSerializer reads. DataContractSerializer skips field initializers, so
        /// data-contract input without classCode leaves the enum's zero value here.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        [global::System.ComponentModel.DefaultValueAttribute(MinoTia.HL7.ITS.RoleClassManufacturedProduct.ManufacturedProduct)]
        [System.Runtime.Serialization.DataMember(Name = "classCode")]
        [System.Xml.Serialization.XmlAttribute(AttributeName = "classCode")]
        public MinoTia.HL7.ITS.RoleClassManufacturedProduct _classCode = MinoTia.HL7.ITS.RoleClassManufacturedProduct.ManufacturedProduct;

        /// <summary>
        /// Once any element member has an Order, XmlSerializer requires one on every element
        /// member, so a new child field needs an Order too or building the serializer throws.
        /// Orders 0 to 6 write the children as realmCode, typeId, templateId, id,
        /// manufacturedLabeledDrug, manufacturedMaterial, manufacturerOrganization.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        [System.Runtime.Serialization.DataMember(Order = 0, Name = "realmCode")]
        [System.Xml.Serialization.XmlElement(Type = typeof(MinoTia.HL7.ITS.CS), ElementName = "realmCode", Order = 0)]
        public MinoTia.Types.Collection<MinoTia.HL7.ITS.CS> _realmCodeCollection = null;

        /// <summary>
        /// No Type is given, so the field's own type II is used. This is a single element, not a
        /// collection like templateId.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        [System.Xml.Serialization.XmlElement(ElementName = "typeId", Order = 1)]
        [System.Runtime.Serialization.DataMember(Order = 1, Name = "typeId")]
        public MinoTia.HL7.ITS.II _typeId;

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        [System.Xml.Serialization.XmlElement(Type = typeof(MinoTia.HL7.ITS.II), ElementName = "templateId", Order = 2)]
        [System.Runtime.Serialization.DataMember(Order = 2, Name = "templateId")]
        public MinoTia.Types.Collection<MinoTia.HL7.ITS.II> _templateIdCollection = null;

        /// <summary>
        /// Each II in the collection becomes its own id element directly under this element, with
        /// no wrapper. An empty collection writes no id elements.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        [System.Xml.Serialization.XmlElement(Type = typeof(MinoTia.HL7.ITS.II), ElementName = "id", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, Order = 3)]
        [System.Runtime.Serialization.DataMember(Order = 3, Name = "id")]
        public MinoTia.Types.Collection<MinoTia.HL7.ITS.II> _idCollection = null;

        /// <summary>
        /// LabeledDrug resolves from this namespace. This field and manufacturedMaterial are
        /// separate, so both can be populated and both written.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        [System.Xml.Serialization.XmlElement(Type = typeof(LabeledDrug), ElementName = "manufacturedLabeledDrug", Form = System.Xml.Schema.XmlSchemaForm.Qualified, Order = 4)]
        [System.Runtime.Serialization.DataMember(Order = 4, Name = "manufacturedLabeledDrug")]
        public LabeledDrug _manufacturedLabeledDrug;

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        [System.Runtime.Serialization.DataMember(Order = 5, Name = "manufacturedMaterial")]
        [System.Xml.Serialization.XmlElement(Type = typeof(MinoTia.HL7.RIM.Material), ElementName = "manufacturedMaterial", Form = System.Xml.Schema.XmlSchemaForm.Qualified, Order = 5)]
        public MinoTia.HL7.RIM.Material _manufacturedMaterial;

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        [System.Runtime.Serialization.DataMember(Order = 6, Name = "manufacturerOrganization")]
        [System.Xml.Serialization.XmlElement(Type = typeof(MinoTia.HL7.RIM.Organization), ElementName = "manufacturerOrganization", Form = System.Xml.Schema.XmlSchemaForm.Qualified, Order = 6)]
        public MinoTia.HL7.RIM.Organization _manufacturerOrganization;

        [System.Xml.Serialization.XmlIgnore()]
        public string nullFlavor {
            get {
                return this._nullFlavor;
            }
            set {
                this._nullFlavor = value;
            }
        }

        /// <summary>
        /// Exposes the enum as stored. Assigning ManufacturedProduct again hides the attribute in
        /// XML output, because it equals the DefaultValue.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public global::MinoTia.HL7.ITS.RoleClassManufacturedProduct classCode {
            get {
                return this._classCode;
            }
            set {
                this._classCode = value;
            }
        }

        /// <summary>
        /// Creates and stores an empty collection on first read, so the result is never null. An
        /// empty collection writes no realmCode elements, so the creation alone leaves the XML
        /// unchanged.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public MinoTia.Types.Collection<MinoTia.HL7.ITS.CS> realmCodeCollection {
            get {
                if ((this._realmCodeCollection == null)) {
                    this._realmCodeCollection = new MinoTia.Types.Collection<MinoTia.HL7.ITS.CS>();
                }
                return this._realmCodeCollection;
            }
            set {
                this._realmCodeCollection = value;
            }
        }

        /// <summary>
        /// The empty II created here is kept and later written as an empty typeId element. Reading
        /// typeId only to inspect it therefore adds that element to the output, so check _typeId
        /// for null instead.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public MinoTia.HL7.ITS.II typeId {
            get {
                if ((this._typeId == null)) {
                    this._typeId = new global::MinoTia.HL7.ITS.II();
                }
                return this._typeId;
            }
            set {
                this._typeId = value;
            }
        }

        [System.Xml.Serialization.XmlIgnore()]
        public MinoTia.Types.Collection<MinoTia.HL7.ITS.II> templateIdCollection {
            get {
                if ((this._templateIdCollection == null)) {
                    this._templateIdCollection = new MinoTia.Types.Collection<MinoTia.HL7.ITS.II>();
                }
                return this._templateIdCollection;
            }
            set {
                this._templateIdCollection = value;
            }
        }

        [System.Xml.Serialization.XmlIgnore()]
        public MinoTia.Types.Collection<MinoTia.HL7.ITS.II> idCollection {
            get {
                if ((this._idCollection == null)) {
                    this._idCollection = new MinoTia.Types.Collection<MinoTia.HL7.ITS.II>();
                }
                return this._idCollection;
            }
            set {
                this._idCollection = value;
            }
        }

        /// <summary>
        /// Each of the last three getters stores a new object on first read. Reading
        /// manufacturedLabeledDrug and manufacturedMaterial to see which is used leaves both
        /// non-null, and both are serialized. Compare the underscore fields with null instead.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public LabeledDrug manufacturedLabeledDrug {
            get {
                if ((this._manufacturedLabeledDrug == null)) {
                    this._manufacturedLabeledDrug = new LabeledDrug();
                }
                return this._manufacturedLabeledDrug;
            }
            set {
                this._manufacturedLabeledDrug = value;
            }
        }

        [System.Xml.Serialization.XmlIgnore()]
        public MinoTia.HL7.RIM.Material manufacturedMaterial {
            get {
                if ((this._manufacturedMaterial == null)) {
                    this._manufacturedMaterial = new MinoTia.HL7.RIM.Material();
                }
                return this._manufacturedMaterial;
            }
            // Assigning null drops the manufacturedMaterial element from output until the next
            // read creates a new empty Material.
            set {
                this._manufacturedMaterial = value;
            }
        }

        [System.Xml.Serialization.XmlIgnore()]
        public MinoTia.HL7.RIM.Organization manufacturerOrganization {
            get {
                if ((this._manufacturerOrganization == null)) {
                    this._manufacturerOrganization = new MinoTia.HL7.RIM.Organization();
                }
                return this._manufacturerOrganization;
            }
            set {
                this._manufacturerOrganization = value;
            }
        }
    }

}
