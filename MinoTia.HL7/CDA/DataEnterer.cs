/*
 * Carries one DataEnterer XML element as a plain serializable object: eight string attributes plus
 * a TS time element and an AssignedEntity element. XmlSerializer and DataContractSerializer both
 * read and write the public underscore fields, which hold every mapping attribute. Each same-named
 * property is XmlIgnore and has no DataMember, so it only wraps its field for code. The two
 * object-valued getters create an empty instance on first read, which changes what is serialized.
 * The constructor presets type, and no value is checked anywhere.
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
	[DataContractAttribute(Name="DataEnterer", Namespace="urn:hl7-org:v3")]
	[XmlType(TypeName="DataEnterer")]
	public class DataEnterer  {
		
		/// <summary>
		/// Written as the type attribute. The constructor presets it to "Participation".
		/// DataContractSerializer does not run constructors when reading, so on that path the field
		/// stays null unless the input carries it.
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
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
		
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		[XmlAttribute(AttributeName="typeCode")]
		[DataMemberAttribute(Name="typeCode")]
		public System.String _typeCode;
		
		[XmlIgnore]
		public System.String typeCode
		{
			get
			{
				return this._typeCode;
			}
			set
			{
				this._typeCode = value;
			}
		}
		
		[DataMemberAttribute(Name="contextControlCode")]
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		[XmlAttribute(AttributeName="contextControlCode")]
		public System.String _contextControlCode;
		
		[XmlIgnore]
		public System.String contextControlCode
		{
			get
			{
				return this._contextControlCode;
			}
			set
			{
				this._contextControlCode = value;
			}
		}
		
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		[DataMemberAttribute(Name="templateId")]
		[XmlAttribute(AttributeName="templateId")]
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
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		[DataMemberAttribute(Name="typeIdRoot")]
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
		
		[DataMemberAttribute(Name="nullFlavor")]
		[XmlAttribute(AttributeName="nullFlavor")]
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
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
		
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		[XmlElement(ElementName="time", Form=System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable=false, Type=typeof(MinoTia.HL7.ITS.TS))]
		[DataMemberAttribute(Name="time")]
		public MinoTia.HL7.ITS.TS _time;
		
		[XmlIgnore]
		public MinoTia.HL7.ITS.TS time
		{
			get
			{
				// With IsNullable false, a null field is left out of the XML. Because of this lazy
				// creation, merely reading time adds an empty time element to the output; assign
				// null to drop it again.
				if ( this._time == null ) 
					 this._time = new MinoTia.HL7.ITS.TS(); 
				return this._time;
			}
			set
			{
				this._time = value;
			}
		}
		
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		[DataMemberAttribute(Name="assignedEntity")]
		[XmlElement(ElementName="assignedEntity", Form=System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable=false, Type=typeof(AssignedEntity))]
		public AssignedEntity _assignedEntity;
		
		[XmlIgnore]
		public AssignedEntity assignedEntity
		{
			get
			{
				// Same effect as time: reading assignedEntity makes an empty assignedEntity
				// element appear when the object is serialized.
				if ( this._assignedEntity == null ) 
					 this._assignedEntity = new AssignedEntity(); 
				return this._assignedEntity;
			}
			set
			{
				this._assignedEntity = value;
			}
		}
		
		/// <summary>
		/// XmlSerializer needs this public parameterless constructor and runs it before applying
		/// attributes from the XML, so an incoming type value replaces "Participation".
		/// </summary>
		public DataEnterer()
		{
			this.type = "Participation";
		}
	}
}
