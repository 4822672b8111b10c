using MinoTia.HL7.ITS;
using MinoTia.HL7.ITS.Attributes;
using MinoTia.Types;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Runtime.CompilerServices;
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Linq;

namespace MinoTia.HL7.CDA
{
	/// <summary>
	/// Maps an order request. The typeId root and extension are flat string attributes here rather
	/// than an II element. None of the XmlElement fields sets an Order, so they are written in
	/// declaration order.
	/// </summary>
	[Serializable]
	[XmlType(TypeName = "Order")]
	[DataContract(Namespace = "urn:hl7-org:v3", Name = "Order")]
	[EditorBrowsable(EditorBrowsableState.Advanced)]
	public class Order
	{
		/// <summary>
		/// Attribute. type
		/// </summary>
		[XmlAttribute(AttributeName = "type")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[DataMember(Name = "type")]
		public string _type;

		/// <summary>
		/// Attribute. classCode (Class code)
		/// 
		/// Defines the type of act represented.
		/// Must be: ACT
		/// </summary>
		[XmlAttribute(AttributeName = "classCode")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[DataMember(Name = "classCode")]
		public string _classCode;

		/// <summary>
		/// Attribute. moodCode (Mood code)
		/// 
		/// Deifnes the degree to which an act is actual or not.
		/// Must be: RQO
		/// </summary>
		[XmlAttribute(AttributeName = "moodCode")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[DataMember(Name = "moodCode")]
		public string _moodCode;

		/// <summary>
		/// Attribute. templateId (Template Id)
		/// 
		/// Used to unambiguously tell which template an instance of a particular type conforms to.
		/// Iff this attribute is present on an instance of type X and the attribute's value is Y, then this
		/// assertion forces that instance of this type X to conform to a template Z where X is congruent with Z
		/// and Y is an identifier that identifies Z.
		/// Must be: urn:uuid:9CFC5F3A-D2BD-4BCE-8641-066BBCCA43F2
		/// </summary>
		[XmlAttribute(AttributeName = "templateId")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[DataMember(Name = "templateId")]
		public string _templateId;

		/// <summary>
		/// Attribute. typeIdRoot (Message Identifier)
		/// 
		/// Used to unambiguously identify a report upon send or receipt.
		/// Must be: 2.16.840.1.113883.1.3
		/// 
		/// Original datatype (oid, 2.16.840.1.113883.1.3) replaced with String since there is no typical use of this element.
		/// </summary>
		[XmlAttribute(AttributeName = "typeIdRoot", DataType = "string")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[DataMember(Name = "typeIdRoot")]
		public string _typeIdRoot;

		/// <summary>
		/// Attribute. typeIdExtension (Message Identifier)
		/// 
		/// Used to unambiguously identify a report upon send or receipt.
		/// Must be: POCD_MT000040
		/// </summary>
		[XmlAttribute(AttributeName = "typeIdExtension", DataType = "string")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[DataMember(Name = "typeIdExtension")]
		public string _typeIdExtension;

		/// <summary>
		/// Attribute. realmCode (Realm Code)
		/// 
		/// Used to specify the realm of that message propagates.
		/// </summary>
		[XmlAttribute(AttributeName = "realmCode")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[DataMember(Name = "realmCode")]
		public string _realmCode;

		/// <summary>
		/// Attribute. nullFlavor
		/// 
		/// A property-like characteristic of the context of null.
		/// </summary>
		[XmlAttribute(AttributeName = "nullFlavor")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[DataMember(Name = "nullFlavor")]
		public string _nullFlavor;

		/// <summary>
		/// Element. id
		/// 
		/// The indentifier of the order may or may not persist accross messages
		/// </summary>
		[XmlElement(Type = typeof(II), ElementName = "id", IsNullable = false, Form = XmlSchemaForm.Qualified)]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[DataMember(Name = "id")]
		public Collection<II> _idCollection;

		/// <summary>
		/// Element. code
		/// 
		/// This is the kind of heart/vascular study being requested
		/// 
		/// SHALL be derived from ProblemType value set.
		/// </summary>
		[XmlElement(Type = typeof(CE), ElementName = "code", IsNullable = false, Form = XmlSchemaForm.Qualified)]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[DataMember(Name = "code")]
		public CE _code;

		/// <summary>
		/// Element. priorityCode
		/// 
		/// can have: A,T,EM,EC
		/// </summary>
		[XmlElement(Type = typeof(CE), ElementName = "priorityCode", IsNullable = false, Form = XmlSchemaForm.Qualified)]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[DataMember(Name = "priorityCode")]
		public CE _priorityCode;

		/// <summary>
		/// Sets type through the property. Because Order has no DefaultValue attribute, "ActHeir"
		/// is always written unless it is changed to null.
		/// </summary>
		public Order()
		{
			this.type = "ActHeir";
		}
		#region public properties

		/// <summary>
		/// Wraps the type attribute field, which the constructor sets to "ActHeir".
		/// </summary>
		[XmlIgnore]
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

		/// <summary>
		/// The field comment expects ACT, but nothing here enforces it. Null omits the attribute.
		/// </summary>
		[XmlIgnore]
		public string classCode
		{
			get
			{
				return this._classCode;
			}
			set
			{
				this._classCode = value;
			}
		}

		/// <summary>
		/// The field comment expects RQO, but it is not enforced. Null omits the attribute.
		/// </summary>
		[XmlIgnore]
		public string moodCode
		{
			get
			{
				return this._moodCode;
			}
			set
			{
				this._moodCode = value;
			}
		}

		/// <summary>
		/// A plain string attribute, not an II element. The value is written as given.
		/// </summary>
		[XmlIgnore]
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

		/// <summary>
		/// Together with typeIdExtension, this stands in for a typeId element. Both are plain
		/// strings.
		/// </summary>
		[XmlIgnore]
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

		/// <summary>
		/// Written as its own attribute. A null value omits it.
		/// </summary>
		[XmlIgnore]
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

		/// <summary>
		/// A single string attribute, not a CS collection.
		/// </summary>
		[XmlIgnore]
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

		/// <summary>
		/// Wraps the nullFlavor attribute field.
		/// </summary>
		[XmlIgnore]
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

		/// <summary>
		/// Created on first read, and each II becomes its own id element. An empty collection
		/// writes nothing.
		/// </summary>
		[XmlIgnore]
		public Collection<II> idCollection
		{
			get
			{
				if (this._idCollection == null) this._idCollection = new Collection<II>();
				return this._idCollection;
			}
			set
			{
				this._idCollection = value;
			}
		}

		/// <summary>
		/// A read creates an empty CE, which serializes as an empty code element. Set it or leave
		/// it untouched.
		/// </summary>
		[XmlIgnore]
		public CE code
		{
			get
			{
				if (this._code == null) this._code = new CE();
				return this._code;
			}
			set
			{
				this._code = value;
			}
		}

		/// <summary>
		/// Created lazily, like code. The allowed codes listed on the field are not checked.
		/// </summary>
		[XmlIgnore]
		public CE priorityCode
		{
			get
			{
				if (this._priorityCode == null) this._priorityCode = new CE();
				return this._priorityCode;
			}
			set
			{
				this._priorityCode = value;
			}
		}
		#endregion
	}
}
