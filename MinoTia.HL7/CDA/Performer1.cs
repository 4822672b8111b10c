using System;
using System.ComponentModel;
using System.Xml;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using MinoTia.Types;

using MinoTia.HL7.ITS;
using MinoTia.HL7.RIM;

namespace MinoTia.HL7.CDA
{
    /// <summary>
    /// Plain participation record with two serializer mappings: XmlSerializer reads and writes the
    /// underscore fields, while the lowercase properties are marked XmlIgnore so each value appears
    /// once in the XML.
    /// </summary>
    [Serializable()]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [XmlType(TypeName = "Performer1")]
    [DataContract(Namespace = "urn:hl7-org:v3", Name = "Performer1")]
    public class Performer1
    {
        /// <summary>
        /// DefaultValue tells XmlSerializer to omit this attribute when it still holds
        /// "Participation", which the constructor always assigns, so a fresh instance writes no
        /// type attribute.
        /// </summary>
        [DefaultValue("Participation")]
        [DataMember(Name = "type")]
        [XmlAttribute(AttributeName = "type")]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public string _type;

        /// <summary>
        /// An empty string is not null, so the constructor's value makes typeCode="" appear in the
        /// XML unless a caller sets a code or null.
        /// </summary>
        [DataMember(Name = "typeCode")]
        [XmlAttribute(AttributeName = "typeCode")]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public string _typeCode;

        [DataMember(Name = "templateId")]
        [XmlAttribute(AttributeName = "templateId")]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public string _templateId;

        /// <summary>
        /// The type identifier is flattened into two string attributes here, not a nested element,
        /// so a reader expecting a typeId child element will not find it.
        /// </summary>
        [DataMember(Name = "typeIdRoot")]
        [XmlAttribute(AttributeName = "typeIdRoot", DataType = "string")]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public string _typeIdRoot;

        [DataMember(Name = "typeIdExtension")]
        [XmlAttribute(AttributeName = "typeIdExtension", DataType = "string")]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public string _typeIdExtension;

        [DataMember(Name = "realmCode")]
        [XmlAttribute(AttributeName = "realmCode")]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public string _realmCode;

        [DataMember(Name = "nullFlavor")]
        [XmlAttribute(AttributeName = "nullFlavor")]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public string _nullFlavor;

        /// <summary>
        /// Element fields are left null until first read, and XmlSerializer skips null elements, so
        /// an unread sub-item is not written at all.
        /// </summary>
        [XmlElement(Type = typeof(CE), ElementName = "functionCode", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified)]
        [DataMember(Name = "functionCode")]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public CE _functionCode;

        [XmlElement(Type = typeof(IVL_TS), ElementName = "time", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified)]
        [DataMember(Name = "time")]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public IVL_TS _time;

        [XmlElement(Type = typeof(AssignedEntity), ElementName = "assignedEntity", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified)]
        [DataMember(Name = "assignedEntity")]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public AssignedEntity _assignedEntity;
        
        /// <summary>
        /// Initializes a new instance of the <see cref="Performer1"/> class.
        /// </summary>
        public Performer1()
        {
            // Written through the property, which stores to the field, so the DefaultValue
            // suppression above applies from the start.
            this.type = "Participation";
            this.typeCode = string.Empty;
        }
        
        /// <summary>
		/// Gets or sets the type.
		/// </summary>
		/// <value>The type.</value>
		[XmlIgnore()]
        public string type {
			get {
				return this._type;
			}
			set {
				this._type = value;
			}
		}
        
		/// <summary>
		/// Gets or sets the type code.
		/// </summary>
		/// <value>The type code.</value>
		[XmlIgnore()]
        public string typeCode {
			get {
				return this._typeCode;
			}
			set {
				this._typeCode = value;
			}
		}
		
		/// <summary>
		/// Gets or sets the template id.
		/// </summary>
		/// <value>The template id.</value>
		[XmlIgnore()]
        public string templateId {
			get {
				return this._templateId;
			}
			set {
				this._templateId = value;
			}
		}
        
		/// <summary>
		/// Gets or sets the type id root.
		/// </summary>
		/// <value>The type id root.</value>
		[XmlIgnore()]
        public string typeIdRoot {
			get {
				return this._typeIdRoot;
			}
			set {
				this._typeIdRoot = value;
			}
		}
        
		/// <summary>
		/// Gets or sets the type id extension.
		/// </summary>
		/// <value>The type id extension.</value>
		[XmlIgnore()]
        public string typeIdExtension {
			get {
				return this._typeIdExtension;
			}
			set {
				this._typeIdExtension = value;
			}
		}
        
		/// <summary>
		/// Gets or sets the realm code.
		/// </summary>
		/// <value>The realm code.</value>
		[XmlIgnore()]
        public string realmCode
		{
			get {
				return this._realmCode;
			}
			set {
				this._realmCode = value;
			}
		}
        
		/// <summary>
		/// Gets or sets the null flavor.
		/// </summary>
		/// <value>The null flavor.</value>
		[XmlIgnore()]
        public string nullFlavor {
			get {
				return this._nullFlavor;
			}
			set {
				this._nullFlavor = value;
			}
		}
        
        /// <summary>
        /// Gets or sets the function code.
        /// </summary>
        /// <value>The function code.</value>
		[XmlIgnore()]
        public CE functionCode
        {
            get
            {
                // Reading this property creates an empty code and then serializes it as an empty
                // element; test the field instead when only checking for presence.
                if ((this._functionCode == null))
                {
                    this._functionCode = new CE();
                }
                return this._functionCode;
            }
            set
            {
                this._functionCode = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the time.
        /// </summary>
        /// <value>The time.</value>
		[XmlIgnore()]
        public IVL_TS time
        {
            get
            {
                // Merely reading time creates an empty interval that will then be written out.
                if ((this._time == null))
                {
                    this._time = new IVL_TS();
                }
                return this._time;
            }
            set
            {
                this._time = value;
            }
        }
        
        /// <summary>
		/// Gets or sets the assigned entity.
		/// </summary>
		/// <value>The assigned entity.</value>
		[XmlIgnore()]
        public AssignedEntity assignedEntity
        {
            get
            {
                // Reading the property is enough to add an empty assignedEntity to the output.
                if ((this._assignedEntity == null))
                {
                    this._assignedEntity = new AssignedEntity();
                }
                return this._assignedEntity;
            }
            set
            {
                // Assigning null clears the entity; the next read builds a fresh empty one.
                this._assignedEntity = value;
            }
        }
    }
}
