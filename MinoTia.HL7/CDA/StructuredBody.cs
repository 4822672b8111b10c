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
	/// Maps the structured body. Simple element properties return the field as it stands and may
	/// return null, while confidentialityCode, languageCode and componentCollection create their
	/// values on first read.
	/// </summary>
	[Serializable]
	[XmlType(TypeName = "StructuredBody")]
	[DataContract(Namespace = "urn:hl7-org:v3", Name = "StructuredBody")]
	[EditorBrowsable(EditorBrowsableState.Advanced)]
	public class StructuredBody
	{
		/// <summary>
		/// Attribute. type
		/// </summary>
		[XmlAttribute(AttributeName = "type")]
		[DefaultValue("ActHeir")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[DataMember(Name = "type")]
		public string _type;

		/// <summary>
		/// Attribute. classCode (Class code)
		/// 
		/// Defines the type of act represented.
		/// </summary>
		[XmlAttribute(AttributeName = "classCode")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[DataMember(Name = "classCode")]
		public string _classCode;

		/// <summary>
		/// Attribute. moodCode (Mood code)
		/// 
		/// Deifnes the degree to which an act is actual or not.
		/// </summary>
		[XmlAttribute(AttributeName = "moodCode")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[DataMember(Name = "moodCode")]
		public string _moodCode;

		/// <summary>
		/// Element. templateId (Template Id)
		/// 
		/// Used to unambiguously tell which template an instance of a particular type conforms to.
		/// Iff this attribute is present on an instance of type X and the attribute's value is Y, then this
		/// assertion forces that instance of this type X to conform to a template Z where X is congruent with Z
		/// and Y is an identifier that identifies Z.
		/// Must be: II, 2.16.840.1.113883.10.20.3
		/// </summary>
		[XmlElement(ElementName = "templateId", Order = 2, Type = typeof(II))]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[DataMember(Name = "templateId", Order = 2)]
		public II _templateId;

		/// <summary>
		/// Element. typeId (Type ID)
		/// 
		/// Used for the unambiguous assignment of a HL7 type to an instance of a type derived from an abstract type.
		/// This allows the sender to pass an instance of type derived from some abstract type as an abstract type,
		/// and still enable the receiver to unambiguously tell which concrete type it is an instance of.
		/// Must be: II,2.16.840.1.113883.1.3
		/// </summary>
		[XmlElement(ElementName = "typeId", Order = 1, Type = typeof(II))]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[DataMember(Name = "typeId", Order = 1)]
		public II _typeIdRoot;

		/// <summary>
		/// Element. realmCode (Realm Code)
		/// 
		/// Used to specify the realm of that message propagates.
		/// </summary>
		[XmlElement(ElementName = "realmCode", Order = 0, Type = typeof(CS))]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[DataMember(Name = "realmCode", Order = 0)]
		public CS _realmCode;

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
		/// Element. confidentialityCode (Confidentiality Code)
		/// 
		/// Specifies the overall degree of confidentiality and sensitivity to warrant special treatment for some
		/// Documents when rendering and processing.
		/// </summary>
		[XmlElement(Type = typeof(CE), ElementName = "confidentialityCode", Order = 3, IsNullable = false, Form = XmlSchemaForm.Qualified)]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[DataMember(Name = "confidentialityCode", Order = 3)]
		public CE _confidentialityCode;

		/// <summary>
		/// Element. languageCode
		/// 
		/// When a Document is created, one language is seen as primary, and if the structure allows, alternate
		/// presentations for other languages may be provided.
		/// </summary>
		[XmlElement(Type = typeof(CS), ElementName = "languageCode", Order = 4, IsNullable = false, Form = XmlSchemaForm.Qualified)]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[DataMember(Name = "languageCode", Order = 4)]
		public CS _languageCode;

		/// <summary>
		/// Element. component (Clinical Document Body)
		/// 
		/// A structured body describes a physical contiguous organization of named and coded blocks of narrative text
		/// interspersed with non-narrative data entries. This description of a clinical document may be rendered for
		/// a human reader, or traversed by automated decision support services, but it is primarily intended for
		/// rendering with sufficient fidelity for a human reader.
		/// </summary>
		[XmlElement(Type = typeof(Component3), ElementName = "component", Order = 5, IsNullable = false, Form = XmlSchemaForm.Qualified)]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[DataMember(Name = "component", Order = 5)]
		public Collection<Component3> _componentCollection;

		#region public properties

		/// <summary>
		/// The field is marked DefaultValue("ActHeir"), but nothing here assigns it. A new instance
		/// therefore holds null and omits the attribute. An explicitly set "ActHeir" is also
		/// omitted.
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
		/// Plain string with no default. A null value leaves the attribute out.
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
		/// Plain string. A null value leaves the attribute out.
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
		/// Returns null until assigned, with no lazy creation. Callers must set a new II before
		/// writing into it. Only one templateId is held, unlike the collections in the sibling
		/// classes.
		/// </summary>
		[XmlIgnore]
		public II templateId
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
		/// Maps the typeId element, written at Order 1. Returns null until assigned.
		/// </summary>
		[XmlIgnore]
		public II typeIdRoot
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
		/// Only one realmCode is held here. Returns null until assigned.
		/// </summary>
		[XmlIgnore]
		public CS realmCode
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
		/// A read creates an empty CE, which then serializes as an empty confidentialityCode
		/// element.
		/// </summary>
		[XmlIgnore]
		public CE confidentialityCode
		{
			get
			{
				if (this._confidentialityCode == null) this._confidentialityCode = new CE();
				return this._confidentialityCode;
			}
			set
			{
				this._confidentialityCode = value;
			}
		}

		/// <summary>
		/// Created lazily, the same way as confidentialityCode.
		/// </summary>
		[XmlIgnore]
		public CS languageCode
		{
			get
			{
				if (this._languageCode == null) this._languageCode = new CS();
				return this._languageCode;
			}
			set
			{
				this._languageCode = value;
			}
		}

		/// <summary>
		/// Each Component3 becomes its own component element at Order 5, after all the header
		/// elements.
		/// </summary>
		[XmlIgnore]
		public Collection<Component3> componentCollection
		{
			get
			{
				if (this._componentCollection == null) this._componentCollection = new Collection<Component3>();
				return this._componentCollection;
			}
			set
			{
				this._componentCollection = value;
			}
		}
		#endregion
	}
}
