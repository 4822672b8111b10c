/*
 * Maps a participant role to XML and to the urn:hl7-org:v3 data contract. It writes nullFlavor and
 * classCode attributes, then ten child elements in a fixed Order from realmCode through
 * scopingEntity. These cover identifiers, a code, addresses, telecom entries, a playing device, a
 * playing entity and a scoping entity. The underscore fields carry the values and the mapping, and
 * the XmlIgnore properties wrap them, creating an empty object or collection whenever a null field
 * is read. Because those created objects are stored, reading a property can change what a later
 * serialization writes.
 */
namespace MinoTia.HL7.CDA {

    [System.Serializable()]
    [System.Xml.Serialization.XmlType(TypeName = "ParticipantRole", AnonymousType = false)]
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContract(Namespace = "urn:hl7-org:v3", Name = "ParticipantRole")]
    public class ParticipantRole {
        /// <summary>
        /// Without a DataMember Order, nullFlavor and classCode come first in
        /// DataContractSerializer output, alphabetically as classCode then nullFlavor. The members
        /// ordered 0 to 9 follow them.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute(AttributeName = "nullFlavor")]
        [System.Runtime.Serialization.DataMember(Name = "nullFlavor")]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public string _nullFlavor;

        /// <summary>
        /// Unlike ManufacturedProduct, no initializer assigns ROL, so a new instance holds the
        /// enum's zero value. XmlSerializer omits the attribute only when the value equals ROL, the
        /// DefaultValue, and writes it for any other value.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        [global::System.ComponentModel.DefaultValueAttribute(MinoTia.HL7.ITS.RoleClassRoot.ROL)]
        [System.Xml.Serialization.XmlAttribute(AttributeName = "classCode")]
        [System.Runtime.Serialization.DataMember(Name = "classCode")]
        public MinoTia.HL7.ITS.RoleClassRoot _classCode;

        /// <summary>
        /// Every element field here has an XmlElement Order, which XmlSerializer requires of all
        /// element members once one has it, so a new child field needs one too. The values 0 to 9
        /// give the written sequence realmCode, typeId, templateId, id, code, addr, telecom,
        /// playingDevice, playingEntity, scopingEntity.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        [System.Xml.Serialization.XmlElement(Type = typeof(MinoTia.HL7.ITS.CS), ElementName = "realmCode", Order = 0)]
        [System.Runtime.Serialization.DataMember(Order = 0, Name = "realmCode")]
        public MinoTia.Types.Collection<MinoTia.HL7.ITS.CS> _realmCodeCollection = null;

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        [System.Xml.Serialization.XmlElement(ElementName = "typeId", Order = 1)]
        [System.Runtime.Serialization.DataMember(Order = 1, Name = "typeId")]
        public MinoTia.HL7.ITS.II _typeId;

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        [System.Xml.Serialization.XmlElement(Type = typeof(MinoTia.HL7.ITS.II), ElementName = "templateId", Order = 2)]
        [System.Runtime.Serialization.DataMember(Order = 2, Name = "templateId")]
        public MinoTia.Types.Collection<MinoTia.HL7.ITS.II> _templateIdCollection = null;

        /// <summary>
        /// Each II in the collection is written as its own id element directly under this element,
        /// with no wrapping element.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        [System.Xml.Serialization.XmlElement(Type = typeof(MinoTia.HL7.ITS.II), ElementName = "id", Form = System.Xml.Schema.XmlSchemaForm.Qualified, Order = 3)]
        [System.Runtime.Serialization.DataMember(Order = 3, Name = "id")]
        public MinoTia.Types.Collection<MinoTia.HL7.ITS.II> _idCollection = null;

        /// <summary>
        /// IsNullable=false means a null _code writes no code element. Once the code getter fills
        /// the field, an empty code element is written.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        [System.Xml.Serialization.XmlElement(Type = typeof(MinoTia.HL7.ITS.CE), ElementName = "code", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, Order = 4)]
        [System.Runtime.Serialization.DataMember(Order = 4, Name = "code")]
        public MinoTia.HL7.ITS.CE _code;

        /// <summary>
        /// addr and telecom follow the same flattened mapping: one AD or TEL element per item, and
        /// none for an empty collection.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        [System.Xml.Serialization.XmlElement(Type = typeof(MinoTia.HL7.ITS.AD), ElementName = "addr", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, Order = 5)]
        [System.Runtime.Serialization.DataMember(Order = 5, Name = "addr")]
        public MinoTia.Types.Collection<MinoTia.HL7.ITS.AD> _addrCollection = null;

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        [System.Xml.Serialization.XmlElement(Type = typeof(MinoTia.HL7.ITS.TEL), ElementName = "telecom", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, Order = 6)]
        [System.Runtime.Serialization.DataMember(Order = 6, Name = "telecom")]
        public MinoTia.Types.Collection<MinoTia.HL7.ITS.TEL> _telecomCollection = null;

        /// <summary>
        /// playingDevice and playingEntity are separate fields, each written when non-null, so both
        /// can appear in one output.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        [System.Xml.Serialization.XmlElement(Type = typeof(MinoTia.HL7.RIM.Device), ElementName = "playingDevice", Form = System.Xml.Schema.XmlSchemaForm.Qualified, Order = 7)]
        [System.Runtime.Serialization.DataMember(Order = 7, Name = "playingDevice")]
        public MinoTia.HL7.RIM.Device _playingDevice;

        /// <summary>
        /// PlayingEntity resolves from this namespace, while the device and the scoping entity come
        /// from the RIM namespace.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        [System.Xml.Serialization.XmlElement(Type = typeof(PlayingEntity), ElementName = "playingEntity", Form = System.Xml.Schema.XmlSchemaForm.Qualified, Order = 8)]
        [System.Runtime.Serialization.DataMember(Order = 8, Name = "playingEntity")]
        public PlayingEntity _playingEntity;

        /// <summary>
        /// Order 9 makes this the last child element in both serializers.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        [System.Xml.Serialization.XmlElement(Type = typeof(MinoTia.HL7.RIM.Entity), ElementName = "scopingEntity", Form = System.Xml.Schema.XmlSchemaForm.Qualified, Order = 9)]
        [System.Runtime.Serialization.DataMember(Order = 9, Name = "scopingEntity")]
        public MinoTia.HL7.RIM.Entity _scopingEntity;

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
        /// Returns the field as stored. Because there is no initializer, reading it on a fresh
        /// instance yields the enum's zero value, which is ROL only if ROL is that member.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public global::MinoTia.HL7.ITS.RoleClassRoot classCode {
            get {
                return this._classCode;
            }
            set {
                this._classCode = value;
            }
        }

        /// <summary>
        /// Creates and stores an empty collection when the field is null, so the result is never
        /// null and Add can be called at once. An empty collection writes no realmCode elements.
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
        /// The II created here is kept, so a later serialization writes an empty typeId element.
        /// Test _typeId for null when only checking whether it is present.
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

        /// <summary>
        /// Same create-on-read rule as realmCodeCollection, and an empty id collection adds nothing
        /// to the output.
        /// </summary>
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
        /// The CE created on first read is stored and then serialized as an empty code element, so
        /// inspect _code to learn whether a code was supplied.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public MinoTia.HL7.ITS.CE code {
            get {
                if ((this._code == null)) {
                    this._code = new global::MinoTia.HL7.ITS.CE();
                }
                return this._code;
            }
            set {
                this._code = value;
            }
        }

        [System.Xml.Serialization.XmlIgnore()]
        public MinoTia.Types.Collection<MinoTia.HL7.ITS.AD> addrCollection {
            get {
                if ((this._addrCollection == null)) {
                    this._addrCollection = new MinoTia.Types.Collection<MinoTia.HL7.ITS.AD>();
                }
                return this._addrCollection;
            }
            set {
                this._addrCollection = value;
            }
        }

        [System.Xml.Serialization.XmlIgnore()]
        public MinoTia.Types.Collection<MinoTia.HL7.ITS.TEL> telecomCollection {
            get {
                if ((this._telecomCollection == null)) {
                    this._telecomCollection = new MinoTia.Types.Collection<MinoTia.HL7.ITS.TEL>();
                }
                return this._telecomCollection;
            }
            set {
                this._telecomCollection = value;
            }
        }

        /// <summary>
        /// Reading playingDevice and playingEntity to see which is set creates both, so both are
        /// then written. Compare _playingDevice and _playingEntity with null instead.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public MinoTia.HL7.RIM.Device playingDevice {
            get {
                if ((this._playingDevice == null)) {
                    this._playingDevice = new MinoTia.HL7.RIM.Device();
                }
                return this._playingDevice;
            }
            // Assigning null removes the playingDevice element from output until the next read
            // creates a new empty Device.
            set {
                this._playingDevice = value;
            }
        }

        [System.Xml.Serialization.XmlIgnore()]
        public PlayingEntity playingEntity {
            get {
                if ((this._playingEntity == null)) {
                    this._playingEntity = new PlayingEntity();
                }
                return this._playingEntity;
            }
            set {
                this._playingEntity = value;
            }
        }

        /// <summary>
        /// Same create-on-read rule, so the getter never returns null, and the stored Entity is
        /// written as a scopingEntity element from then on.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public MinoTia.HL7.RIM.Entity scopingEntity {
            get {
                if ((this._scopingEntity == null)) {
                    this._scopingEntity = new MinoTia.HL7.RIM.Entity();
                }
                return this._scopingEntity;
            }
            set {
                this._scopingEntity = value;
            }
        }
    }

}
