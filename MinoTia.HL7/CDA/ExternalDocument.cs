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
	/// Type for REF document (e.g. for OriginalText)
	/// </summary>
	[Serializable]
	[XmlType(TypeName = "ExternalDocument")]
	[DataContract(Namespace = "urn:hl7-org:v3", Name = "ExternalDocument")]
	[EditorBrowsable(EditorBrowsableState.Advanced)]
	public class ExternalDocument
	{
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
		/// Attribute. classCode (Class code)
		/// 
		/// Defines the type of act represented.
		/// Default: DOC
		/// </summary>
		[XmlAttribute(AttributeName = "classCode")]
		[DefaultValue(ActClassDocument.DOC)]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[DataMember(Name = "classCode")]
		public ActClassDocument _classCode;

		/// <summary>
		/// Attribute. moodCode (Mood code)
		/// 
		/// Default: EVN
		/// </summary>
		[XmlAttribute(AttributeName = "moodCode")]
		[DefaultValue(ActMood.EVN)]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[DataMember(Name = "moodCode")]
		public ActMood _moodCode;

		/// <summary>
		/// Element. realmCode (Realm Code)
		/// 
		/// Used to specify the realm of that message propagates.
		/// </summary>
		[XmlElement(Type = typeof(CS), ElementName = "realmCode", Order = 0)]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[DataMember(Name = "realmCode", Order = 0)]
		public Collection<CS> _realmCodeCollection;

		/// <summary>
		/// Element. typeId (Type ID)
		/// 
		/// Used for the unambiguous assignment of a HL7 type to an instance of a type derived from an abstract type.
		/// This allows the sender to pass an instance of type derived from some abstract type as an abstract type,
		/// and still enable the receiver to unambiguously tell which concrete type it is an instance of.
		/// Must be: II, 2.16.840.1.113883.1.3
		/// </summary>
		[XmlElement(ElementName = "typeId", Order = 1)]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[DataMember(Name = "typeId", Order = 1)]
		public II _typeId;

		/// <summary>
		/// Element. templateId (Template Id)
		/// 
		/// Used to unambiguously tell which template an instance of a particular type conforms to.
		/// Iff this attribute is present on an instance of type X and the attribute's value is Y, then this
		/// assertion forces that instance of this type X to conform to a template Z where X is congruent with Z
		/// and Y is an identifier that identifies Z.
		/// Must be: II, 2.16.840.1.113883.10.20.3
		/// </summary>
		[XmlElement(Type = typeof(II), ElementName = "templateId", Order = 2)]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[DataMember(Name = "templateId", Order = 2)]
		public Collection<II> _templateIdCollection;

		/// <summary>
		/// Element. id
		/// </summary>
		[XmlElement(Type = typeof(II), ElementName = "id", IsNullable = false, Form = XmlSchemaForm.Qualified, Order = 3)]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[DataMember(Name = "id", Order = 3)]
		public Collection<II> _idCollection;

		/// <summary>
		/// Element. code
		/// 
		/// SHALL contain exactly one [1..1] @code="371532004" (SNOMED CT)
		/// </summary>
		[XmlElement(Type = typeof(CD), ElementName = "code", IsNullable = false, Form = XmlSchemaForm.Qualified, Order = 4)]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[DataMember(Name = "code", Order = 4)]
		public CD _code;

		/// <summary>
		/// Element. text (Original Text)
		/// </summary>
		[XmlElement(Type = typeof(ED), ElementName = "text", IsNullable = false, Form = XmlSchemaForm.Qualified, Order = 5)]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[DataMember(Name = "text", Order = 5)]
		public ED _text;

		/// <summary>
		/// Element. setId (External Document Set Id)
		/// </summary>
		[XmlElement(Type = typeof(II), ElementName = "setId", IsNullable = false, Form = XmlSchemaForm.Qualified, Order = 6)]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[DataMember(Name = "setId", Order = 6)]
		public II _setId;

		/// <summary>
		/// Element. versionNumber
		/// </summary>
		[XmlElement(Type = typeof(INT), ElementName = "versionNumber", IsNullable = false, Form = XmlSchemaForm.Qualified, Order = 7)]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[DataMember(Name = "versionNumber", Order = 7)]
		public INT _versionNumber;

		/// <summary>
		/// Both enum fields are value types, so they are always serialized. Setting them here to
		/// their DefaultValue members means a fresh instance omits classCode and moodCode from the
		/// XML.
		/// </summary>
		public ExternalDocument()
		{
			this._classCode = ActClassDocument.DOC;
			this._moodCode = ActMood.EVN;
		}
		#region public properties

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
		/// DOC equals the DefaultValue and is therefore not written. Any other member is written.
		/// </summary>
		[XmlIgnore]
		public ActClassDocument classCode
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
		/// EVN is omitted for the same reason. Other moods appear in the output.
		/// </summary>
		[XmlIgnore]
		public ActMood moodCode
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
		/// The getter creates an empty collection on first read, so callers can Add without a null
		/// check. An empty collection emits no elements.
		/// </summary>
		[XmlIgnore]
		public Collection<CS> realmCodeCollection
		{
			get
			{
				if (this._realmCodeCollection == null) this._realmCodeCollection = new Collection<CS>();
				return this._realmCodeCollection;
			}
			set
			{
				this._realmCodeCollection = value;
			}
		}

		/// <summary>
		/// A read creates an empty II, which then serializes as an empty typeId element.
		/// </summary>
		[XmlIgnore]
		public II typeId
		{
			get
			{
				if (this._typeId == null) this._typeId = new II();
				return this._typeId;
			}
			set
			{
				this._typeId = value;
			}
		}

		/// <summary>
		/// Created on first read. Elements are written in Order 0 to 7 whatever order the
		/// properties are filled in.
		/// </summary>
		[XmlIgnore]
		public Collection<II> templateIdCollection
		{
			get
			{
				if (this._templateIdCollection == null) this._templateIdCollection = new Collection<II>();
				return this._templateIdCollection;
			}
			set
			{
				this._templateIdCollection = value;
			}
		}

		/// <summary>
		/// Created lazily. Each II becomes its own id element at Order 3.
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
		/// A read creates an empty CD. The required code noted on the field is not set
		/// automatically.
		/// </summary>
		[XmlIgnore]
		public CD code
		{
			get
			{
				if (this._code == null) this._code = new CD();
				return this._code;
			}
			set
			{
				this._code = value;
			}
		}

		/// <summary>
		/// Created lazily. Reading it emits an empty text element.
		/// </summary>
		[XmlIgnore]
		public ED text
		{
			get
			{
				if (this._text == null) this._text = new ED();
				return this._text;
			}
			set
			{
				this._text = value;
			}
		}

		/// <summary>
		/// Created lazily. Reading it emits an empty setId element.
		/// </summary>
		[XmlIgnore]
		public II setId
		{
			get
			{
				if (this._setId == null) this._setId = new II();
				return this._setId;
			}
			set
			{
				this._setId = value;
			}
		}

		/// <summary>
		/// Created lazily. Set null to leave versionNumber out.
		/// </summary>
		[XmlIgnore]
		public INT versionNumber
		{
			get
			{
				if (this._versionNumber == null) this._versionNumber = new INT();
				return this._versionNumber;
			}
			set
			{
				this._versionNumber = value;
			}
		}
		#endregion
	}
}
