/*
 * Holds a consent act as plain public fields that XmlSerializer and DataContractSerializer read
 * and write directly. Eight string values are written as XML attributes, and an identifier list, a
 * code and a status code are written as child elements. The matching properties are marked
 * XmlIgnore, so each value is serialized once, through its field. The three element properties
 * create an empty value on first read, and the constructor presets type, so a fresh instance
 * already carries that attribute.
 */
namespace MinoTia.HL7.CDA
{
	using System;
	using System.ComponentModel;
	using System.Runtime;
	using System.Runtime.Serialization;
	using System.Runtime.Serialization.Configuration;
	using MinoTia.HL7.ITS;
	using MinoTia.Types;
	using System.Xml;
	using System.Xml.Schema;
	using System.Xml.Serialization;

#pragma warning disable 1591
#pragma warning disable 1587
	[Serializable]
	[DataContract (Name="Consent", Namespace="urn:hl7-org:v3")]
	[XmlType (TypeName="Consent")]
	[EditorBrowsable (EditorBrowsableState.Advanced)]
	public class Consent
	{
	
		#region Data Members
	
			/// <summary>
			/// This has no DefaultValue, so XmlSerializer writes the attribute whenever the field
			/// is non-null, and the constructor makes it non-null from the start.
			/// </summary>
			[EditorBrowsable (EditorBrowsableState.Advanced)]
			[XmlAttribute (AttributeName="type")]
			[DataMember (Name="type")]
			public System.String _type;
	
			[EditorBrowsable (EditorBrowsableState.Advanced)]
			[XmlAttribute (AttributeName="classCode")]
			[DataMember (Name="classCode")]
			public System.String _classCode;
	
			[EditorBrowsable (EditorBrowsableState.Advanced)]
			[XmlAttribute (AttributeName="moodCode")]
			[DataMember (Name="moodCode")]
			public System.String _moodCode;
	
			[EditorBrowsable (EditorBrowsableState.Advanced)]
			[XmlAttribute (AttributeName="templateId")]
			[DataMember (Name="templateId")]
			public System.String _templateId;
	
			[EditorBrowsable (EditorBrowsableState.Advanced)]
			[XmlAttribute (AttributeName="typeIdRoot", DataType="string")]
			[DataMember (Name="typeIdRoot")]
			public System.String _typeIdRoot;
	
			[EditorBrowsable (EditorBrowsableState.Advanced)]
			[XmlAttribute (AttributeName="typeIdExtension", DataType="string")]
			[DataMember (Name="typeIdExtension")]
			public System.String _typeIdExtension;
	
			[EditorBrowsable (EditorBrowsableState.Advanced)]
			[XmlAttribute (AttributeName="realmCode")]
			[DataMember (Name="realmCode")]
			public System.String _realmCode;
	
			[EditorBrowsable (EditorBrowsableState.Advanced)]
			[XmlAttribute (AttributeName="nullFlavor")]
			[DataMember (Name="nullFlavor")]
			public System.String _nullFlavor;
	
			/// <summary>
			/// Each item in the collection becomes its own id element, with no wrapper element. A
			/// null or empty collection writes no id elements.
			/// </summary>
			[EditorBrowsable (EditorBrowsableState.Advanced)]
			[XmlElement (ElementName="id", Type=typeof (MinoTia.HL7.ITS.II), Form=System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable=false)]
			[DataMember (Name="id")]
			public MinoTia.Types.Collection<MinoTia.HL7.ITS.II> _idCollection;
	
			/// <summary>
			/// IsNullable=false means a null field is left out entirely rather than written as an
			/// element marked nil.
			/// </summary>
			[EditorBrowsable (EditorBrowsableState.Advanced)]
			[XmlElement (ElementName="code", Type=typeof (MinoTia.HL7.ITS.CE), Form=System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable=false)]
			[DataMember (Name="code")]
			public MinoTia.HL7.ITS.CE _code;
	
			[EditorBrowsable (EditorBrowsableState.Advanced)]
			[XmlElement (ElementName="statusCode", Type=typeof (MinoTia.HL7.ITS.CS), Form=System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable=false)]
			[DataMember (Name="statusCode")]
			public MinoTia.HL7.ITS.CS _statusCode;
	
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
			public System.String moodCode
			{
				get
				{
					return _moodCode;
				}
				set
				{
					_moodCode = value;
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
			/// This never returns null, because the first read stores a new empty collection in the
			/// field, so callers can add to it directly. Assigning null clears the field, and the
			/// next read creates a fresh collection.
			/// </summary>
			[XmlIgnore]
			public MinoTia.Types.Collection<MinoTia.HL7.ITS.II> idCollection
			{
				get
				{
					if(_idCollection == null)
						_idCollection = new MinoTia.Types.Collection<MinoTia.HL7.ITS.II> ();
					return _idCollection;
				}
				set
				{
					_idCollection = value;
				}
			}
	
			/// <summary>
			/// The first read stores a new empty CE in the field. From then on the serializer sees
			/// a non-null value and writes a code element even if nothing was set on it, so read
			/// _code instead when you only need to check whether it is present.
			/// </summary>
			[XmlIgnore]
			public MinoTia.HL7.ITS.CE code
			{
				get
				{
					if(_code == null)
						_code = new MinoTia.HL7.ITS.CE ();
					return _code;
				}
				set
				{
					_code = value;
				}
			}
	
			/// <summary>
			/// This uses the same lazy creation as code, so merely reading statusCode makes a
			/// statusCode element appear in the output.
			/// </summary>
			[XmlIgnore]
			public MinoTia.HL7.ITS.CS statusCode
			{
				get
				{
					if(_statusCode == null)
						_statusCode = new MinoTia.HL7.ITS.CS ();
					return _statusCode;
				}
				set
				{
					_statusCode = value;
				}
			}
	
		#endregion Properties
		
		#region Constructors
		
			/// <summary>
			/// Initializes a new instance of the <see cref="Consent"/> class.
			/// </summary>
			public Consent ()
			{
				// XmlSerializer runs this constructor before applying incoming attributes. A
				// document with a type attribute replaces this value, and one without it keeps it.
				type = "ActHeir";
			}
	#pragma warning restore 1591
	#pragma warning restore 1587
		
		#endregion Constructors
	}
}
