/*
 * Carries one section XML element, and its XmlRoot places it in the urn:hl7-org:v3 namespace when
 * it is serialized as the document root. Besides its string attributes it holds single id, code,
 * title, Narrative text, confidentialityCode, languageCode and subject elements. It also holds
 * repeated templateId, author, informant, entry and component elements. Serializers map the public
 * underscore fields, while the XmlIgnore properties wrap them and create empty instances on first
 * read. Only text adds logic: a Specified flag, kept by its setter and by a deserializing
 * callback, decides whether it is written.
 */
using System;
using System.Xml.Serialization;
using System.Xml;
using System.ComponentModel;
using System.Runtime.Serialization;
using MinoTia.HL7.ITS;
namespace MinoTia.HL7.CDA
{
	/// <summary>
	/// A section is a container for a narrative block
	/// </summary>
   [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
	[Serializable]
	[DataContractAttribute(Name="section", Namespace="urn:hl7-org:v3")]
	[XmlRoot(Namespace="urn:hl7-org:v3")]
	[XmlType(TypeName="section")]
	public class Section  {
		
		/// <summary>
		/// DataType ID maps this attribute to the xs:ID schema type, whose values must be unique
		/// within an XML document; this class does not check that.
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		[XmlAttribute(DataType="ID", AttributeName="ID")]
		[DataMemberAttribute(Name="ID")]
		public System.String _ID;
		
		[XmlIgnore]
		public System.String ID
		{
			get
			{
				return this._ID;
			}
			set
			{
				this._ID = value;
			}
		}
		
		/// <summary>
		/// XmlSerializer omits the type attribute whenever it equals "ActHeir" and does not restore
		/// that value on reading. The empty constructor never sets it either, so a section built in
		/// code, or read without the attribute, has a null type.
		/// </summary>
		[XmlAttribute(AttributeName="type")]
		[DataMemberAttribute(Name="type")]
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		[DefaultValue("ActHeir")]
		public System.String _type;
		
		[XmlIgnore]
		public System.String type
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
		
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		[DataMemberAttribute(Name="classCode")]
		[XmlAttribute(AttributeName="classCode")]
		public System.String _classCode;
		
		[XmlIgnore]
		public System.String classCode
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
		
		[XmlAttribute(AttributeName="moodCode")]
		[DataMemberAttribute(Name="moodCode")]
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		public System.String _moodCode;
		
		[XmlIgnore]
		public System.String moodCode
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
		/// Unlike the templateId string attribute of DataEnterer and ParentDocument, here
		/// templateId is a list of II elements, each written as a separate repeated element with no
		/// wrapper. It is also the one element mapping in this class without Form or IsNullable
		/// settings.
		/// </summary>
		[XmlElement(ElementName="templateId", Type=typeof(MinoTia.HL7.ITS.II))]
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		[DataMemberAttribute(Name="templateId")]
		public MinoTia.Types.Collection<MinoTia.HL7.ITS.II> _templateId;
		
		[XmlIgnore]
		public MinoTia.Types.Collection<MinoTia.HL7.ITS.II> templateId
		{
			get
			{
				if ( this._templateId == null ) 
					 this._templateId = new MinoTia.Types.Collection<MinoTia.HL7.ITS.II>(); 
				return this._templateId;
			}
			set
			{
				this._templateId = value;
			}
		}
		
		[XmlAttribute(DataType="string", AttributeName="typeIdRoot")]
		[DataMemberAttribute(Name="typeIdRoot")]
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		public System.String _typeIdRoot;
		
		[XmlIgnore]
		public System.String typeIdRoot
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
		
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		[DataMemberAttribute(Name="typeIdExtension")]
		[XmlAttribute(DataType="string", AttributeName="typeIdExtension")]
		public System.String _typeIdExtension;
		
		[XmlIgnore]
		public System.String typeIdExtension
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
		
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		[XmlAttribute(AttributeName="realmCode")]
		[DataMemberAttribute(Name="realmCode")]
		public System.String _realmCode;
		
		[XmlIgnore]
		public System.String realmCode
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
		
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		[DataMemberAttribute(Name="nullFlavor")]
		[XmlAttribute(AttributeName="nullFlavor")]
		public System.String _nullFlavor;
		
		[XmlIgnore]
		public System.String nullFlavor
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
		/// Like every single-object getter in this class, reading id on a section without one
		/// creates an empty II, so an empty id element is then serialized.
		/// </summary>
		[DataMemberAttribute(Name="id")]
		[XmlElement(ElementName="id", Form=System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable=false, Type=typeof(MinoTia.HL7.ITS.II))]
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		public MinoTia.HL7.ITS.II _id;
		
		[XmlIgnore]
		public MinoTia.HL7.ITS.II id
		{
			get
			{
				if ( this._id == null ) 
					 this._id = new MinoTia.HL7.ITS.II(); 
				return this._id;
			}
			set
			{
				this._id = value;
			}
		}
		
		[XmlElement(ElementName="code", Form=System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable=false, Type=typeof(MinoTia.HL7.ITS.CE))]
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		[DataMemberAttribute(Name="code")]
		public MinoTia.HL7.ITS.CE _code;
		
		[XmlIgnore]
		public MinoTia.HL7.ITS.CE code
		{
			get
			{
				if ( this._code == null ) 
					 this._code = new MinoTia.HL7.ITS.CE(); 
				return this._code;
			}
			set
			{
				this._code = value;
			}
		}
		
		[DataMemberAttribute(Name="title")]
		[XmlElement(ElementName="title", Form=System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable=false, Type=typeof(MinoTia.HL7.ITS.ST))]
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		public MinoTia.HL7.ITS.ST _title;
		
		[XmlIgnore]
		public MinoTia.HL7.ITS.ST title
		{
			get
			{
				if ( this._title == null ) 
					 this._title = new MinoTia.HL7.ITS.ST(); 
				return this._title;
			}
			set
			{
				this._title = value;
			}
		}
		
		[DataMemberAttribute(Name="text")]
		[XmlElement(ElementName="text", Form=System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable=false, Type=typeof(Narrative))]
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		public Narrative _text;
		
		[XmlIgnore]
		public Narrative text
		{
			get
			{
				// Creating a Narrative here does not touch _textSpecified. Trace: a new Section
				// has the flag true, so reading text creates a Narrative that gets written. After
				// text = null the flag is false, and a later read creates a fresh Narrative that
				// stays unwritten until a non-null value is assigned through the setter.
				if ( this._text == null ) 
					 this._text = new Narrative(); 
				return this._text;
			}
			set
			{
				// Keeps the flag in step with the assigned value; assigning directly to _text
				// bypasses this and leaves the flag as it was.
				this._textSpecified = ( null != value );
				this._text = value;
			}
		}
		
		/// <summary>
		/// XmlSerializer treats a public bool named after a member plus Specified as that member's
		/// switch. While the flag is false, _text is not written even if set; on reading,
		/// XmlSerializer sets the flag true when a text element is present. The true initializer
		/// lets a value placed in _text without the setter still be serialized.
		/// </summary>
		[XmlIgnore]
		public bool _textSpecified = true;

		/// <summary>
		/// DataContractSerializer builds instances without running constructors or field
		/// initializers, and _textSpecified is not a data member. Without this callback the flag
		/// would arrive false, and a deserialized text would be skipped by a later XmlSerializer
		/// run.
		/// </summary>
		[OnDeserializing]
		private void OnDeserializingSetTextSpecified(StreamingContext context)
		{
			this._textSpecified = true;
		}

		[XmlElement(ElementName="confidentialityCode", Form=System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable=false, Type=typeof(MinoTia.HL7.ITS.CE))]
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		[DataMemberAttribute(Name="confidentialityCode")]
		public MinoTia.HL7.ITS.CE _confidentialityCode;
		
		[XmlIgnore]
		public MinoTia.HL7.ITS.CE confidentialityCode
		{
			get
			{
				if ( this._confidentialityCode == null ) 
					 this._confidentialityCode = new MinoTia.HL7.ITS.CE(); 
				return this._confidentialityCode;
			}
			set
			{
				this._confidentialityCode = value;
			}
		}
		
		[XmlElement(ElementName="languageCode", Form=System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable=false, Type=typeof(MinoTia.HL7.ITS.CS))]
		[DataMemberAttribute(Name="languageCode")]
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		public MinoTia.HL7.ITS.CS _languageCode;
		
		[XmlIgnore]
		public MinoTia.HL7.ITS.CS languageCode
		{
			get
			{
				if ( this._languageCode == null ) 
					 this._languageCode = new MinoTia.HL7.ITS.CS(); 
				return this._languageCode;
			}
			set
			{
				this._languageCode = value;
			}
		}
		
		/// <summary>
		/// author, informant, entry and component are lists mapped the same way: one repeated
		/// element per item, and none for an empty list. Their getters replace a null list with an
		/// empty one, which, unlike the single-object getters, adds nothing to the output.
		/// </summary>
		[XmlElement(ElementName="author", Form=System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable=false, Type=typeof(Author))]
		[DataMemberAttribute(Name="author")]
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		public MinoTia.Types.Collection<Author> _authorCollection;
		
		[XmlIgnore]
		public MinoTia.Types.Collection<Author> authorCollection
		{
			get
			{
				if ( this._authorCollection == null ) 
					 this._authorCollection = new MinoTia.Types.Collection<Author>(); 
				return this._authorCollection;
			}
			set
			{
				this._authorCollection = value;
			}
		}
		
		[XmlElement(ElementName="informant", Form=System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable=false, Type=typeof(Informant12))]
		[DataMemberAttribute(Name="informant")]
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		public MinoTia.Types.Collection<Informant12> _informantCollection;
		
		[XmlIgnore]
		public MinoTia.Types.Collection<Informant12> informantCollection
		{
			get
			{
				if ( this._informantCollection == null ) 
					 this._informantCollection = new MinoTia.Types.Collection<Informant12>(); 
				return this._informantCollection;
			}
			set
			{
				this._informantCollection = value;
			}
		}
		
		[DataMemberAttribute(Name="subject")]
		[XmlElement(ElementName="subject", Form=System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable=false, Type=typeof(Subject))]
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		public Subject _subject;
		
		[XmlIgnore]
		public Subject subject
		{
			get
			{
				if ( this._subject == null ) 
					 this._subject = new Subject(); 
				return this._subject;
			}
			set
			{
				this._subject = value;
			}
		}
		
		[DataMemberAttribute(Name="entry")]
		[XmlElement(ElementName="entry", Form=System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable=false, Type=typeof(Entry))]
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		public MinoTia.Types.Collection<Entry> _entryCollection;
		
		[XmlIgnore]
		public MinoTia.Types.Collection<Entry> entryCollection
		{
			get
			{
				if ( this._entryCollection == null ) 
					 this._entryCollection = new MinoTia.Types.Collection<Entry>(); 
				return this._entryCollection;
			}
			set
			{
				this._entryCollection = value;
			}
		}
		
		[XmlElement(ElementName="component", Form=System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable=false, Type=typeof(Component5))]
		[DataMemberAttribute(Name="component")]
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		public MinoTia.Types.Collection<Component5> _componentCollection;
		
		[XmlIgnore]
		public MinoTia.Types.Collection<Component5> componentCollection
		{
			get
			{
				if ( this._componentCollection == null ) 
					 this._componentCollection = new MinoTia.Types.Collection<Component5>(); 
				return this._componentCollection;
			}
			set
			{
				this._componentCollection = value;
			}
		}	
		/// <summary>
		/// XmlSerializer needs this public parameterless constructor. It presets no values, so
		/// _textSpecified is the only field that starts with a non-default value.
		/// </summary>
		public Section()
		{
		}		
	}
}
