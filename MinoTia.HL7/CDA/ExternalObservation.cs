/*
 * Holds one external observation as a plain data object that both XmlSerializer and
 * DataContractSerializer can write and read in the HL7 v3 namespace. The public underscore fields
 * carry the serialization attributes, while the matching properties are marked XmlIgnore and only
 * wrap those fields. Reading a property for a reference-typed member first creates an empty object
 * if the field is null. The constructor sets the class and mood codes to the same values named in
 * their DefaultValue attributes.
 */
namespace MinoTia.HL7.CDA
{
	using System.Xml.Serialization;
	using System.Runtime.Serialization;
	using MinoTia.HL7.ITS;
	using System.ComponentModel;
	
	/// <summary>
	///<para>
	/// Message Type:MFMT_MT927902UV01
	///</para>
	///<para>
	/// Sender Responsibility:ExternalOBServation modifies from Observation ,because when OccupationalData.observation of Occupational data is null, then the act moodCode of the OCCUPATION to be is left blank though this is required functionality.
	///</para>
	///<para>
	/// Receiver Responsibility:
	///</para>
	///<para>
	/// Semantic Definition:A single external observation
	///</para>
	///<para>
	/// Publishing Notes:
	///</para>
	///<para>
	/// Rose Model:External Observation
	///</para>
	/// </summary>	
	[System.Serializable()]
	[XmlType("ExternalObservation")]					
	[DataContract(Name="ExternalObservation",Namespace="urn:hl7-org:v3")]
	[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
	public class ExternalObservation
	{						
		/// <summary>
		/// Written as an attribute; when the field is null, XmlSerializer leaves the attribute out.
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		[XmlAttribute(AttributeName="nullFlavor")]
		[DataMember(Name="nullFlavor")]
		public  System.String _nullFlavor;
		/// <summary>
		/// XmlSerializer omits an attribute whose value equals its DefaultValue, so an observation
		/// left at OBS writes no classCode attribute.
		/// </summary>
		[XmlAttribute(AttributeName="classCode")]		
		[DefaultValue(ActClassObservation.OBS)]
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		[DataMember(Name="classCode")]
		public  ActClassObservation _classCode;
		/// <summary>
		/// As with classCode, a mood of EVN is not written, and a reader then keeps the EVN set by
		/// the constructor.
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		[XmlAttribute(AttributeName="moodCode")]
		[DefaultValue(ActMood.EVN)]
		[DataMember(Name="moodCode")]
		public  ActMood _moodCode;
		/// <summary>
		/// Order values 0 through 5 fix the element sequence for both serializers; a new element
		/// needs its own Order value in both attributes.
		/// </summary>
		[XmlElement(Type=typeof(CS),ElementName="realmCode",Order=0)]		
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		[DataMember(Name="realmCode",Order=0)]
		public MinoTia.Types.Collection<CS> _realmCodeCollection;
		[XmlElement(ElementName="typeId",Order=1)]		
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		[DataMember(Name="typeId",Order=1)]
		public  II _typeId;
		[XmlElement(Type=typeof(II),ElementName="templateId",Order=2)]		
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		[DataMember(Name="templateId",Order=2)]
		public MinoTia.Types.Collection<II> _templateIdCollection;
		/// <summary>
		/// IsNullable=false makes a null collection produce no id elements rather than an xsi:nil
		/// element.
		/// </summary>
		[XmlElement(Type=typeof(II),ElementName="id",Order=3,IsNullable=false,Form=System.Xml.Schema.XmlSchemaForm.Qualified)]		
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		[DataMember(Name="id",Order=3)]
		public MinoTia.Types.Collection<II> _idCollection;
		[XmlElement(Type=typeof(CD),ElementName="code",Order=4,IsNullable=false,Form=System.Xml.Schema.XmlSchemaForm.Qualified)]		
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		[DataMember(Name="code",Order=4)]
		public  CD _code;
		[XmlElement(Type=typeof(ED),ElementName="text",Order=5,IsNullable=false,Form=System.Xml.Schema.XmlSchemaForm.Qualified)]		
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		[DataMember(Name="text",Order=5)]
		public  ED _text;
		/// <summary>
		/// Each property is XmlIgnore so that every value is serialized once, through its field.
		/// </summary>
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
		[XmlIgnore]
		public  ActClassObservation classCode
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
		public  ActMood moodCode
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
		public MinoTia.Types.Collection<CS> realmCodeCollection
		{
			get
			{
				// An empty collection created here writes no realmCode elements, so reading this
				// property does not change the output.
				if ((_realmCodeCollection == null))
					_realmCodeCollection = new MinoTia.Types.Collection<CS>();
				return _realmCodeCollection;
			}
			set
			{
				_realmCodeCollection = value;
			}
		}
		[XmlIgnore]
		public  II typeId
		{
			get
			{
				// A typeId created here is non-null, so merely reading the property makes the
				// serializers write a typeId element that was never set.
				if ((_typeId == null))
					_typeId = new II();
				return _typeId;
			}
			set
			{
				_typeId = value;
			}
		}
		[XmlIgnore]
		public MinoTia.Types.Collection<II> templateIdCollection
		{
			get
			{
				if ((_templateIdCollection == null))
					_templateIdCollection = new MinoTia.Types.Collection<II>();
				return _templateIdCollection;
			}
			set
			{
				_templateIdCollection = value;
			}
		}
		[XmlIgnore]
		public MinoTia.Types.Collection<II> idCollection
		{
			get
			{
				if ((_idCollection == null))
					_idCollection = new MinoTia.Types.Collection<II>();
				return _idCollection;
			}
			set
			{
				_idCollection = value;
			}
		}
		[XmlIgnore]
		public  CD code
		{
			get
			{
				if ((_code == null))
					_code = new CD();
				return _code;
			}
			set
			{
				_code = value;
			}
		}
		[XmlIgnore]
		public  ED text
		{
			get
			{
				if ((_text == null))
					_text = new ED();
				return _text;
			}
			set
			{
				_text = value;
			}
		}
		/// <summary>
		/// DefaultValue only affects serialization and does not assign anything, so without these
		/// two lines both enums would start at their zero value.
		/// </summary>
		public ExternalObservation()
		{
			_classCode = ActClassObservation.OBS;
			_moodCode = ActMood.EVN;
		}
	}
}
