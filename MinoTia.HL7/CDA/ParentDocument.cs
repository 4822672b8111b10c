/*
 * Carries one ParentDocument XML element: eight string attributes, a list of II id elements, and
 * single CD code, ED text, II setId and INT versionNumber elements. As in DataEnterer, serializers
 * map the public underscore fields, and the XmlIgnore properties only wrap them for code. Every
 * object-valued getter, idCollection included, creates an empty instance when its field is null.
 * For the single elements that makes an empty element appear in the output, while an empty id list
 * adds no id elements. The constructor sets no values.
 */
using System;
using System.Xml.Serialization;
using System.Xml;
using System.ComponentModel;
using System.Runtime.Serialization;
using MinoTia.HL7.ITS;
namespace MinoTia.HL7.CDA
{
   [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
	[Serializable]
	[DataContractAttribute(Name="ParentDocument", Namespace="urn:hl7-org:v3")]
	[XmlType(TypeName="ParentDocument")]
	public class ParentDocument  {
		
		/// <summary>
		/// XmlSerializer leaves the type attribute out whenever the value equals the DefaultValue
		/// "Document", and it does not apply that default when reading. A document read back
		/// without the attribute therefore has a null type, and the empty constructor never sets it
		/// either.
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		[System.ComponentModel.DefaultValueAttribute("Document")]
		[XmlAttribute(AttributeName="type")]
		[DataMemberAttribute(Name="type")]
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
		
		[XmlAttribute(AttributeName="classCode")]
		[DataMemberAttribute(Name="classCode")]
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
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
		
		[XmlAttribute(AttributeName="templateId")]
		[DataMemberAttribute(Name="templateId")]
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		public System.String _templateId;
		
		[XmlIgnore]
		public System.String templateId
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
		
		[XmlAttribute(AttributeName="realmCode")]
		[DataMemberAttribute(Name="realmCode")]
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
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
		[XmlAttribute(AttributeName="nullFlavor")]
		[DataMemberAttribute(Name="nullFlavor")]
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
		/// XmlElement on this list writes each II as its own repeated id element with no wrapper
		/// element. Reading collects every id element back into the list in document order.
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		[DataMemberAttribute(Name="id")]
		[XmlElement(ElementName="id", Form=System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable=false, Type=typeof(MinoTia.HL7.ITS.II))]
		public MinoTia.Types.Collection<MinoTia.HL7.ITS.II> _idCollection;
		
		[XmlIgnore]
		public MinoTia.Types.Collection<MinoTia.HL7.ITS.II> idCollection
		{
			get
			{
				// The getter never returns null: a null list, including one assigned through the
				// setter, is replaced by a new empty list on the next read.
				if ( this._idCollection == null ) 
					 this._idCollection = new MinoTia.Types.Collection<MinoTia.HL7.ITS.II>(); 
				return this._idCollection;
			}
			set
			{
				this._idCollection = value;
			}
		}
		
		[DataMemberAttribute(Name="code")]
		[XmlElement(ElementName="code", Form=System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable=false, Type=typeof(MinoTia.HL7.ITS.CD))]
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		public MinoTia.HL7.ITS.CD _code;
		
		[XmlIgnore]
		public MinoTia.HL7.ITS.CD code
		{
			get
			{
				// A null code is omitted because IsNullable is false. Reading code first creates
				// an empty CD, which is then written as an empty code element; text, setId and
				// versionNumber below behave the same way.
				if ( this._code == null ) 
					 this._code = new MinoTia.HL7.ITS.CD(); 
				return this._code;
			}
			set
			{
				this._code = value;
			}
		}
		
		[DataMemberAttribute(Name="text")]
		[XmlElement(ElementName="text", Form=System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable=false, Type=typeof(MinoTia.HL7.ITS.ED))]
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		public MinoTia.HL7.ITS.ED _text;
		
		[XmlIgnore]
		public MinoTia.HL7.ITS.ED text
		{
			get
			{
				if ( this._text == null ) 
					 this._text = new MinoTia.HL7.ITS.ED(); 
				return this._text;
			}
			set
			{
				this._text = value;
			}
		}
		
		[DataMemberAttribute(Name="setId")]
		[XmlElement(ElementName="setId", Form=System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable=false, Type=typeof(MinoTia.HL7.ITS.II))]
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		public MinoTia.HL7.ITS.II _setId;
		
		[XmlIgnore]
		public MinoTia.HL7.ITS.II setId
		{
			get
			{
				if ( this._setId == null ) 
					 this._setId = new MinoTia.HL7.ITS.II(); 
				return this._setId;
			}
			set
			{
				this._setId = value;
			}
		}
		
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		[XmlElement(ElementName="versionNumber", Form=System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable=false, Type=typeof(MinoTia.HL7.ITS.INT))]
		[DataMemberAttribute(Name="versionNumber")]
		public MinoTia.HL7.ITS.INT _versionNumber;
		
		[XmlIgnore]
		public MinoTia.HL7.ITS.INT versionNumber
		{
			get
			{
				if ( this._versionNumber == null ) 
					 this._versionNumber = new MinoTia.HL7.ITS.INT(); 
				return this._versionNumber;
			}
			set
			{
				this._versionNumber = value;
			}
		}
		
		/// <summary>
		/// Public parameterless constructor required by XmlSerializer. Unlike DataEnterer it
		/// presets nothing, so every field starts null.
		/// </summary>
		public ParentDocument()
		{
		}

	}
}
