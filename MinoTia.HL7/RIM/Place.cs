/*
 * Represents a place whose public fields carry its serialized form: eight strings written as XML
 * attributes, and a name and an address written as child elements. The XmlIgnore properties wrap
 * those fields, and name and addr are created empty on first read. The type and determinerCode
 * attributes start at their DefaultValue, so XmlSerializer leaves them out on write until they are
 * changed.
 */
namespace MinoTia.HL7.RIM
{
	using System;
	using System.ComponentModel;
	using System.Runtime.Serialization;
	using System.Xml.Schema;
	using System.Xml.Serialization;

	using MinoTia.HL7.ITS;

	[Serializable]
	[System.Runtime.Serialization.DataContractAttribute(Name="Place", Namespace="urn:hl7-org:v3")]
	[XmlType (TypeName="Place")]
	[EditorBrowsable (EditorBrowsableState.Advanced)]
	public class Place
		{
	
		#region Data Members
		
			/// <summary>
			/// The constructor sets this to the same text as DefaultValue, so XmlSerializer omits
			/// the type attribute unless it holds another value. On read, a missing attribute
			/// leaves it at that value.
			/// </summary>
			[EditorBrowsable (EditorBrowsableState.Advanced)]
			[XmlAttribute (AttributeName="type")]				
			[DataMember(Name = "type")]				
			[DefaultValue ("Place")]
			public System.String _type;
				
			[EditorBrowsable (EditorBrowsableState.Advanced)]
			[XmlAttribute (AttributeName="classCode")]				
			[DataMember(Name = "classCode")]				
			public System.String _classCode;
				
			/// <summary>
			/// This is initialized inline to its DefaultValue, so the attribute is written only
			/// when set to something else. Setting it to null also leaves it out.
			/// </summary>
			[EditorBrowsable (EditorBrowsableState.Advanced)]
			[XmlAttribute (AttributeName="determinerCode")]				
			[DataMember(Name = "determinerCode")]				
			[DefaultValue ("INSTANCE")]
			public System.String _determinerCode = "INSTANCE";
				
			[EditorBrowsable (EditorBrowsableState.Advanced)]
			[XmlAttribute (AttributeName="templateId")]				
			[DataMember(Name = "templateId")]				
			public System.String _templateId;
				
			[EditorBrowsable (EditorBrowsableState.Advanced)]
			[XmlAttribute (AttributeName="typeIdRoot", DataType="string")]				
			[DataMember(Name = "typeIdRoot")]				
			public System.String _typeIdRoot;
				
			[EditorBrowsable (EditorBrowsableState.Advanced)]
			[XmlAttribute (AttributeName="typeIdExtension", DataType="string")]				
			[DataMember(Name = "typeIdExtension")]				
			public System.String _typeIdExtension;
				
			[EditorBrowsable (EditorBrowsableState.Advanced)]
			[XmlAttribute (AttributeName="realmCode")]				
			[DataMember(Name = "realmCode")]				
			public System.String _realmCode;
				
			[EditorBrowsable (EditorBrowsableState.Advanced)]
			[XmlAttribute (AttributeName="nullFlavor")]				
			[DataMember(Name = "nullFlavor")]				
			public System.String _nullFlavor;
				
			/// <summary>
			/// With IsNullable=false, a null name or address is left out rather than written as a
			/// nil element.
			/// </summary>
			[EditorBrowsable (EditorBrowsableState.Advanced)]
			[XmlElement(ElementName = "name", Type = typeof(MinoTia.HL7.ITS.EN), IsNullable = false, Form = XmlSchemaForm.Qualified)]
			[DataMember(Name = "name")]				
			public MinoTia.HL7.ITS.EN _name;
				
			[EditorBrowsable (EditorBrowsableState.Advanced)]
			[XmlElement(ElementName = "addr", Type = typeof(MinoTia.HL7.ITS.AD), IsNullable = false, Form = XmlSchemaForm.Qualified)]
			[DataMember(Name = "addr")]				
			public MinoTia.HL7.ITS.AD _addr;
				
		#endregion Data Members

		#region Properties
		
			[XmlIgnore]
			public System.String type
			{
				get
				{
					return _type;
				}
				set
				{
					_type = value;
				}
			}
	
			[XmlIgnore]
			public System.String classCode
			{
				get
				{
					return _classCode;
				}
				set
				{
					_classCode = value;
				}
			}
	
			[XmlIgnore]
			public System.String determinerCode
			{
				get
				{
					return _determinerCode;
				}
				set
				{
					_determinerCode = value;
				}
			}
	
			[XmlIgnore]
			public System.String templateId
			{
				get
				{
					return _templateId;
				}
				set
				{
					_templateId = value;
				}
			}
	
			[XmlIgnore]
			public System.String typeIdRoot
			{
				get
				{
					return _typeIdRoot;
				}
				set
				{
					_typeIdRoot = value;
				}
			}
	
			[XmlIgnore]
			public System.String typeIdExtension
			{
				get
				{
					return _typeIdExtension;
				}
				set
				{
					_typeIdExtension = value;
				}
			}
	
			[XmlIgnore]
			public System.String realmCode
			{
				get
				{
					return _realmCode;
				}
				set
				{
					_realmCode = value;
				}
			}
	
			[XmlIgnore]
			public System.String nullFlavor
			{
				get
				{
					return _nullFlavor;
				}
				set
				{
					_nullFlavor = value;
				}
			}
	
			/// <summary>
			/// The first read stores an empty EN in the field, so from then on an empty name
			/// element is serialized. Check _name for null to test presence.
			/// </summary>
			[XmlIgnore]
			public MinoTia.HL7.ITS.EN name
			{
				get
				{
					if (_name == null)
						_name = new MinoTia.HL7.ITS.EN();

					return _name;
				}
				set
				{
					_name = value;
				}
			}
	
			/// <summary>
			/// This uses the same lazy creation as name, for the addr element.
			/// </summary>
			[XmlIgnore]
			public MinoTia.HL7.ITS.AD addr
			{
				get
				{
					if (_addr == null)
						_addr = new MinoTia.HL7.ITS.AD();

					return _addr;
				}
				set
				{
					_addr = value;
				}
			}
	
		#endregion Properties
		
			/// <summary>
			/// Initializes a new instance of the <see cref="Place"/> class.
			/// </summary>
			public Place()
			{
				// This runs before XmlSerializer applies incoming attributes, so a document
				// without a type attribute still yields type Place.
				type = "Place";
			}
		}
}
