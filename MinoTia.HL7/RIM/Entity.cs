namespace MinoTia.HL7.RIM
{
	using System.Xml.Serialization;
	using System.Runtime.Serialization;
	using MinoTia.HL7.ITS;
	using System.ComponentModel;
	
	/// <summary>
	///<para>
	/// Message Type:MFMT_MT900004UV01
	///</para>
	///<para>
	/// Sender Responsibility:Entity is a persistent physical thing or a living subject, a human, an animal, a plant, or other living material, a place.
	///</para>
	///<para>
	/// Receiver Responsibility:Receivers of Entity instances are expected to be able to process all possible Entity types.
	///</para>
	///<para>
	/// Semantic Definition:An entity is a physical thing or organism.
	///</para>
	///<para>
	/// Publishing Notes:
	///</para>
	///<para>
	/// Rose Model:Entity - Entity
	///</para>
	/// </summary>	
	[System.Serializable()]
	[XmlType("Entity")]					
	[DataContract(Name="Entity",Namespace="urn:hl7-org:v3")]
	[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
	public class Entity
	{						
		/// <summary>
		/// Entity's string attributes have no DefaultValue, so any non-null value is written as it
		/// stands.
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		[XmlAttribute(AttributeName="type")]
		[DataMember(Name="type")]
		public  System.String _type;
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		[XmlAttribute(AttributeName="classCode")]
		[DataMember(Name="classCode")]
		public  System.String _classCode;
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		[XmlAttribute(AttributeName="determinerCode")]
		[DataMember(Name="determinerCode")]
		public  System.String _determinerCode;
		/// <summary>
		/// Element order is realmCode, typeId, templateId, id, code, desc, set by Order and not by
		/// the order of the declarations.
		/// </summary>
		[XmlElement(Type=typeof(II),ElementName="templateId",Order=2)]		
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		[DataMember(Name="templateId",Order=2)]
		public  II _templateId;
		/// <summary>
		/// The element is named typeId, while the field and property are named typeIdRoot.
		/// </summary>
		[XmlElement(Type=typeof(II),ElementName="typeId",Order=1)]		
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		[DataMember(Name="typeId",Order=1)]
		public  II _typeIdRoot;
		[XmlElement(Type=typeof(CS),ElementName="realmCode",Order=0)]		
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		[DataMember(Name="realmCode",Order=0)]
		public  CS _realmCode;
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		[XmlAttribute(AttributeName="nullFlavor")]
		[DataMember(Name="nullFlavor")]
		public  System.String _nullFlavor;
		[XmlElement(Type=typeof(II),ElementName="id",Order=3,IsNullable=false,Form=System.Xml.Schema.XmlSchemaForm.Qualified)]		
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		[DataMember(Name="id",Order=3)]
		public MinoTia.Types.Collection<II> _idCollection;
		[XmlElement(Type=typeof(CE),ElementName="code",Order=4,IsNullable=false,Form=System.Xml.Schema.XmlSchemaForm.Qualified)]		
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		[DataMember(Name="code",Order=4)]
		public  CE _code;
		[XmlElement(Type=typeof(ED),ElementName="desc",Order=5,IsNullable=false,Form=System.Xml.Schema.XmlSchemaForm.Qualified)]		
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		[DataMember(Name="desc",Order=5)]
		public  ED _desc;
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
		/// <summary>
		/// Unlike idCollection, code and desc, this getter and those for typeIdRoot and realmCode
		/// do not create a value. They return null until one is set, and a null element is not
		/// written.
		/// </summary>
		[XmlIgnore]
		public  II templateId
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
		public  II typeIdRoot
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
		public  CS realmCode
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
		/// Every XmlElement-mapped collection is written as repeated sibling elements with no
		/// wrapper element.
		/// </summary>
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
		/// <summary>
		/// Reading code or desc creates an empty object that will then be serialized. Check the
		/// field to find out whether a value was supplied.
		/// </summary>
		[XmlIgnore]
		public  CE code
		{
			get
			{
				if ((_code == null))
					_code = new CE();
				return _code;
			}
			set
			{
				_code = value;
			}
		}
		[XmlIgnore]
		public  ED desc
		{
			get
			{
				if ((_desc == null))
					_desc = new ED();
				return _desc;
			}
			set
			{
				_desc = value;
			}
		}
		/// <summary>
		/// Every new Entity carries the type "EntityHeir", so the type attribute is written unless
		/// the caller sets it to null.
		/// </summary>
		public Entity()
		{
			type = "EntityHeir";
		}
	}
}
namespace MinoTia.HL7.CDA
{
	using System.Xml.Serialization;
	using System.Runtime.Serialization;
	using MinoTia.HL7.ITS;
	using System.ComponentModel;
	
	/// <summary>
	///<para>
	/// Message Type:MCAI_MT001212IN
	///</para>
	///<para>
	/// Sender Responsibility:OrganizationPartOf is a component of organization entity.Each component is an individually identified and potentially separately administerable sub-organization.In it roleclassPartitive is defined as code indicating that the roles target entity is considered to be a component of  the source entity, and that the target role is considered to be participant in the whole of which the scoping entity is also a part. Example: Regional, national and local Hospital Networks are blended together in some islands of Europe (e.g. in Denmark and in Sardinia) so that a givenhospital may deliver service according to the financial and support mechanisms of different networks.
	///</para>
	///<para>
	/// Receiver Responsibility:Receiver must be able to process the statusCode attribute.
	///</para>
	///<para>
	/// Semantic Definition:Specialization of Role to relate an organization to another organization of which it is considered a part.
	///</para>
	///<para>
	/// Publishing Notes:null
	///</para>
	///<para>
	/// Rose Model:Organization Part Of
	///</para>
	/// </summary>	
	[System.Serializable()]
	[XmlType("OrganizationPartOf")]					
	[DataContract(Name="OrganizationPartOf",Namespace="urn:hl7-org:v3")]
	[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
	public class OrganizationPartOf
	{						
		/// <summary>
		/// This class uses the same pattern: public fields are mapped, and their XmlIgnore
		/// properties wrap them.
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		[XmlAttribute(AttributeName="nullFlavor")]
		[DataMember(Name="nullFlavor")]
		public  System.String _nullFlavor;
		/// <summary>
		/// The initializer and DefaultValue agree on PART, so a new instance omits classCode, and a
		/// missing attribute reads back as PART.
		/// </summary>
		[XmlAttribute(AttributeName="classCode")]		
		[DefaultValue(RoleClass.PART)]
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		[DataMember(Name="classCode")]
		public  RoleClass _classCode  = RoleClass.PART;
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
		[XmlElement(Type=typeof(II),ElementName="id",Order=3,IsNullable=false,Form=System.Xml.Schema.XmlSchemaForm.Qualified)]		
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		[DataMember(Name="id",Order=3)]
		public MinoTia.Types.Collection<II> _idCollection;
		[XmlElement(Type=typeof(CE),ElementName="code",Order=4,IsNullable=false,Form=System.Xml.Schema.XmlSchemaForm.Qualified)]		
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		[DataMember(Name="code",Order=4)]
		public  CE _code;
		/// <summary>
		/// statusCode is a collection, so several statusCode elements may appear in sequence. An
		/// empty collection writes none.
		/// </summary>
		[XmlElement(Type=typeof(CS),ElementName="statusCode",Order=5,IsNullable=false,Form=System.Xml.Schema.XmlSchemaForm.Qualified)]		
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		[DataMember(Name="statusCode",Order=5)]
		public MinoTia.Types.Collection<CS> _statusCodeCollection;
		/// <summary>
		/// Order fixes the sequence from realmCode through wholeOrganization, with effectiveTime at
		/// position 6 and wholeOrganization at 7.
		/// </summary>
		[XmlElement(Type=typeof(IVL_TS),ElementName="effectiveTime",Order=6,IsNullable=false,Form=System.Xml.Schema.XmlSchemaForm.Qualified)]		
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		[DataMember(Name="effectiveTime",Order=6)]
		public  IVL_TS _effectiveTime;
		/// <summary>
		/// Unlike the other elements, wholeOrganization is not marked IsNullable=false.
		/// </summary>
		[XmlElement(Type=typeof(MinoTia.HL7.RIM.Organization),ElementName="wholeOrganization",Order=7,Form=System.Xml.Schema.XmlSchemaForm.Qualified)]		
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		[DataMember(Name="wholeOrganization",Order=7)]
		public  MinoTia.HL7.RIM.Organization _wholeOrganization;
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
		public  RoleClass classCode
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
		public MinoTia.Types.Collection<CS> realmCodeCollection
		{
			get
			{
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
		public  CE code
		{
			get
			{
				if ((_code == null))
					_code = new CE();
				return _code;
			}
			set
			{
				_code = value;
			}
		}
		[XmlIgnore]
		public MinoTia.Types.Collection<CS> statusCodeCollection
		{
			get
			{
				if ((_statusCodeCollection == null))
					_statusCodeCollection = new MinoTia.Types.Collection<CS>();
				return _statusCodeCollection;
			}
			set
			{
				_statusCodeCollection = value;
			}
		}
		/// <summary>
		/// Reading effectiveTime or wholeOrganization creates an empty object that is then
		/// serialized as an empty element.
		/// </summary>
		[XmlIgnore]
		public  IVL_TS effectiveTime
		{
			get
			{
				if ((_effectiveTime == null))
					_effectiveTime = new IVL_TS();
				return _effectiveTime;
			}
			set
			{
				_effectiveTime = value;
			}
		}
		[XmlIgnore]
		public  MinoTia.HL7.RIM.Organization wholeOrganization
		{
			get
			{
				if ((_wholeOrganization == null))
					_wholeOrganization = new MinoTia.HL7.RIM.Organization();
				return _wholeOrganization;
			}
			set
			{
				_wholeOrganization = value;
			}
		}
	}
}
namespace MinoTia.HL7.CDA
{
	using System.Xml.Serialization;
	using System.Runtime.Serialization;
	using MinoTia.HL7.ITS;
	using System.ComponentModel;
	
	/// <summary>
	///<para>
	/// Message Type:MFMT_MT927901UV01
	///</para>
	///<para>
	/// Sender Responsibility:A Custodian represents the organization in charge of maintaining the document.The custodian is the steward that is entrusted with the care of the document.For XDS, every document has one and only one custodian.
	///</para>
	///<para>
	/// Receiver Responsibility:The receiver is responsible for consuming the custodian element and retrieving the relevant information used during processing.
	///</para>
	///<para>
	/// Semantic Definition:Represents the organization in charge of maintaining the document.The custodian is the steward that is entrusted with the care of the document.
	///</para>
	///<para>
	/// Publishing Notes:For XDS, every document has one and only one custodian.
	///</para>
	///<para>
	/// Rose Model:Custodian
	///</para>
	/// </summary>	
	[System.Serializable()]
	[XmlType("Custodian")]					
	[DataContract(Name="Custodian",Namespace="urn:hl7-org:v3")]
	[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
	public class Custodian
	{						
		/// <summary>
		/// XmlSerializer omits type when its value equals "Participation". No initializer sets
		/// _type, so it starts as null.
		/// </summary>
		[XmlAttribute(AttributeName="type")]		
		[DefaultValue("Participation")]
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		[DataMember(Name="type")]
		public  System.String _type;
		[XmlAttribute(AttributeName="typeCode")]
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		[DataMember(Name="typeCode")]
		public  System.String _typeCode;
		[XmlElement(Type=typeof(II),ElementName="templateId",Order=2)]		
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		[DataMember(Name="templateId",Order=2)]
		public  II _templateId;
		/// <summary>
		/// This element is named typeId, and the property over it is also named typeId, but the
		/// field is named _typeIdRoot.
		/// </summary>
		[XmlElement(Type=typeof(II),ElementName="typeId",Order=1)]		
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		[DataMember(Name="typeId",Order=1)]
		public  II _typeIdRoot;
		[XmlElement(Type=typeof(CS),ElementName="realmCode",Order=0)]		
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		[DataMember(Name="realmCode",Order=0)]
		public  CS _realmCode;
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		[XmlAttribute(AttributeName="nullFlavor")]
		[DataMember(Name="nullFlavor")]
		public  System.String _nullFlavor;
		/// <summary>
		/// assignedCustodian comes last, at Order 3, after realmCode, typeId and templateId.
		/// </summary>
		[XmlElement(Type=typeof(AssignedCustodian),ElementName="assignedCustodian",Order=3,IsNullable=false,Form=System.Xml.Schema.XmlSchemaForm.Qualified)]		
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		[DataMember(Name="assignedCustodian",Order=3)]
		public  AssignedCustodian _assignedCustodian;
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
		public System.String typeCode
		{
			get
			{
				return _typeCode;
			}
			set
			{
				_typeCode = value;
			}
		}
		/// <summary>
		/// templateId, typeId and realmCode return null until they are set. Only assignedCustodian
		/// creates a value on first read.
		/// </summary>
		[XmlIgnore]
		public  II templateId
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
		public  II typeId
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
		public  CS realmCode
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
		/// Reading this property creates an empty AssignedCustodian, which is then serialized.
		/// Check the field to find out whether a value is absent.
		/// </summary>
		[XmlIgnore]
		public  AssignedCustodian assignedCustodian
		{
			get
			{
				if ((_assignedCustodian == null))
					_assignedCustodian = new AssignedCustodian();
				return _assignedCustodian;
			}
			set
			{
				_assignedCustodian = value;
			}
		}
	}
}
