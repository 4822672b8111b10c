/*
 * Carries one role record for XML and data-contract serialization: the public underscore fields
 * hold the values the serializers read and write, and the same-named properties marked XmlIgnore
 * reach those same fields for ordinary code. The constructor presets the type value, and the two
 * element-valued properties create their child objects on first read, so which optional elements
 * appear in output depends on which properties callers have touched.
 */
using MinoTia.HL7.ITS;
using MinoTia.HL7.RIM;

namespace MinoTia.HL7.CDA
{
	/// <summary>
	/// The explicit XmlType and DataContract names keep the serialized type name MaintainedEntity
	/// and the urn:hl7-org:v3 data-contract namespace fixed even if the class itself is renamed.
	/// </summary>
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(TypeName="MaintainedEntity")]
	[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
	[System.Runtime.Serialization.DataContractAttribute(Namespace="urn:hl7-org:v3", Name="MaintainedEntity")]
	public class MaintainedEntity
	{
		/// <summary>
		/// Sets the default through the property, so a new object serializes with type RoleHeir
		/// unless changed; XmlSerializer runs this constructor before filling fields, so a document
		/// without the attribute also keeps RoleHeir, while DataContractSerializer skips
		/// constructors and leaves the field null there.
		/// </summary>
		public MaintainedEntity()
		{
			this.type = "RoleHeir"; 
		}

		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName="type")]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		[System.Runtime.Serialization.DataMemberAttribute(Name="type")]
		public string _type;

		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName="classCode")]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		[System.Runtime.Serialization.DataMemberAttribute(Name="classCode")]
		public string _classCode;

		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName="templateId")]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		[System.Runtime.Serialization.DataMemberAttribute(Name="templateId")]
		public string _templateId;

		/// <summary>
		/// Root and extension are two independent flat attributes, so either can be set or left
		/// null on its own.
		/// </summary>
		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName="typeIdRoot", DataType="string")]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		[System.Runtime.Serialization.DataMemberAttribute(Name="typeIdRoot")]
		public string _typeIdRoot;

		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName="typeIdExtension", DataType="string")]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		[System.Runtime.Serialization.DataMemberAttribute(Name="typeIdExtension")]
		public string _typeIdExtension;

		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName="realmCode")]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		[System.Runtime.Serialization.DataMemberAttribute(Name="realmCode")]
		public string _realmCode;

		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName="nullFlavor")]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		[System.Runtime.Serialization.DataMemberAttribute(Name="nullFlavor")]
		public string _nullFlavor;

		/// <summary>
		/// With IsNullable=false a null field is omitted rather than written as a nil element, so
		/// null means no effectiveTime in the output.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute(ElementName="effectiveTime", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Type=typeof(IVL_TS))]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		[System.Runtime.Serialization.DataMemberAttribute(Name="effectiveTime")]
		public IVL_TS _effectiveTime;

		[System.Xml.Serialization.XmlElementAttribute(ElementName="maintainingPerson", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Type=typeof(Person))]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		[System.Runtime.Serialization.DataMemberAttribute(Name="maintainingPerson")]
		public MinoTia.HL7.RIM.Person _maintainingPerson;

		/// <summary>
		/// XmlIgnore keeps the serializer from also writing this property as a type child element
		/// next to the attribute produced by _type.
		/// </summary>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public string type
		{ // .NET CLR friendly property
			get
			{
				return this._type;
			}
			set
			{
				this._type = value;
			}
		}

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public string classCode
		{ // .NET CLR friendly property
			get
			{
				return this._classCode;
			}
			set
			{
				this._classCode = value;
			}
		}

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public string templateId
		{ // .NET CLR friendly property
			get
			{
				return this._templateId;
			}
			set
			{
				this._templateId = value;
			}
		}

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public string typeIdRoot
		{ // .NET CLR friendly property
			get
			{
				return this._typeIdRoot;
			}
			set
			{
				this._typeIdRoot = value;
			}
		}

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public string typeIdExtension
		{ // .NET CLR friendly property
			get
			{
				return this._typeIdExtension;
			}
			set
			{
				this._typeIdExtension = value;
			}
		}

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public string realmCode
		{ // .NET CLR friendly property
			get
			{
				return this._realmCode;
			}
			set
			{
				this._realmCode = value;
			}
		}

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public string nullFlavor
		{ // .NET CLR friendly property
			get
			{
				return this._nullFlavor;
			}
			set
			{
				this._nullFlavor = value;
			}
		}

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public IVL_TS effectiveTime
		{ // .NET CLR friendly property
			get
			{
				// Creating on read means a mere get makes the field non-null and therefore
				// serialized as an empty effectiveTime element; test _effectiveTime directly to
				// check presence without that side effect.
				if ( _effectiveTime == null )
					_effectiveTime = new IVL_TS();
				return this._effectiveTime;
			}
			set
			{
				// Assigning null drops the element from output again; the next get replaces it
				// with a new empty IVL_TS.
				this._effectiveTime = value;
			}
		}

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public Person maintainingPerson
		{ // .NET CLR friendly property
			get
			{
				// Same create-on-read rule: once read, the field holds a Person and a
				// maintainingPerson element is written even if nothing in it was set.
				if ( _maintainingPerson == null )
					_maintainingPerson = new Person();
				return this._maintainingPerson;
			}
			set
			{
				this._maintainingPerson = value;
			}
		}
	}
}
