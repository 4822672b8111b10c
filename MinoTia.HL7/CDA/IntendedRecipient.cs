using System;
using MinoTia.Types;
using MinoTia.HL7.ITS;
using MinoTia.HL7.RIM;

namespace MinoTia.HL7.CDA
{
	/// <summary>The entity for whom healthcare information is sent.</summary>
	/// <remarks>
	/// Represents the CDA complextype IntendedRecipient
	/// </remarks>
	[Serializable()]	
	[System.Xml.Serialization.XmlType(TypeName = "IntendedRecipient")]
	[System.Runtime.Serialization.DataContractAttribute(Namespace = "urn:hl7-org:v3", Name = "IntendedRecipient")]	
	[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
	public class IntendedRecipient
	{
		/// <summary>The class name of this element, "RoleHeir" by default.</summary>
		[System.ComponentModel.DefaultValueAttribute("RoleHeir")]
		[System.Runtime.Serialization.DataMemberAttribute(Name = "type")]
		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "type")]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public String _type = "RoleHeir";
		/// <summary>The code that identifies the role being played by the intended recipient entity that is to receive the specified content. Describes a person or organization that a document is intended to go to.</summary>
		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "classCode")]
		[System.Runtime.Serialization.DataMemberAttribute(Name = "classCode")]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public x_InformationRecipientRole_X _classCode;
		/// <summary>
		/// XmlSerializer pairs a bool named after a member plus "Specified" with that member. When
		/// this is false, the classCode attribute is not written. The classCode setter always sets
		/// it true, and the constructor calls that setter, so on a new instance it starts true.
		/// </summary>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public bool _classCodeSpecified;
		/// <summary>The combination of the OID and extension values are a unique specific class (template) of clinical document.</summary>
		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "templateId")]
		[System.Runtime.Serialization.DataMemberAttribute(Name = "templateId")]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public string _templateId;
		/// <summary>From the consolidated CDA standard. Minimum Combination of root and extension must be used for document specific identifier. The root must be a valid UID, if an optional extension attribute is present provide extension as free from internal structure value compliant with UID semantics.</summary>
		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "typeIdRoot", DataType = "string")]
		[System.Runtime.Serialization.DataMemberAttribute(Name = "typeIdRoot")]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public string _typeIdRoot;
		/// <summary>The typeIdExtension and typeIdRoot are required to be unique for every instance of a ClinicalDocument.</summary>
		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "typeIdExtension", DataType = "string")]
		[System.Runtime.Serialization.DataMemberAttribute(Name = "typeIdExtension")]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public string _typeIdExtension;
		/// <summary>This attribute contains the realm(s) with which the clinical data complies.</summary>
		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "realmCode")]
		[System.Runtime.Serialization.DataMemberAttribute(Name = "realmCode")]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public string _realmCode;
		/// <summary>The flavor of missing information, if any.</summary>
		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "nullFlavor")]
		[System.Runtime.Serialization.DataMemberAttribute(Name = "nullFlavor")]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public string _nullFlavor;
		/// <summary>Identifiers of the intended recipient.</summary>
		[System.Xml.Serialization.XmlElementAttribute(ElementName = "id", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, Type = typeof(II))]
		[System.Runtime.Serialization.DataMemberAttribute(Name = "id")]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public Types.Collection<II> _idCollection;
		/// <summary>Postal address associated with the healthcare provider.</summary>
		[System.Xml.Serialization.XmlElementAttribute(ElementName = "addr", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, Type = typeof(AD))]
		[System.Runtime.Serialization.DataMemberAttribute(Name = "addr")]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public Types.Collection<AD> _addrCollection;
		/// <summary>The provider's contact information such as a phone number, fax number and e-mail.</summary>
		[System.Xml.Serialization.XmlElementAttribute(ElementName = "telecom", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, Type = typeof(TEL))]
		[System.Runtime.Serialization.DataMemberAttribute(Name = "telecom")]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public Types.Collection<TEL> _telecomCollection;
		/// <summary>The entity for whom healthcare information is sent..</summary>
		[System.Xml.Serialization.XmlElementAttribute(ElementName = "informationRecipient", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, Type = typeof(Person))]
		[System.Runtime.Serialization.DataMemberAttribute(Name = "informationRecipient")]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public Person _informationRecipient;
		/// <summary>The organization, which the recipient is affiliated with.</summary>
		[System.Xml.Serialization.XmlElementAttribute(ElementName = "receivedOrganization", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, Type = typeof(Organization))]
		[System.Runtime.Serialization.DataMemberAttribute(Name = "receivedOrganization")]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public Organization _receivedOrganization;
		/// <summary>Initializes a new IntendedRecipient.</summary>
		public IntendedRecipient()
		{
			// The field initializer already sets "RoleHeir". Because DefaultValue is "RoleHeir"
			// too, the attribute is left out unless changed. DataContractSerializer does not run
			// constructors, so instances it creates keep only what was read.
			type = "RoleHeir";
			// Goes through the property rather than the field so that _classCodeSpecified becomes
			// true and IRCP is written out.
			classCode = x_InformationRecipientRole_X.IRCP;
		}
	//type
	//	Name:		type
	//	Type:		string
	//	Required:	False
		[System.Xml.Serialization.XmlIgnore()]
		public string type
		{
			// Setting null or any text other than "RoleHeir" makes the type attribute appear;
			// "RoleHeir" itself is omitted.
			get { return _type; }
			set { _type = value; }
		}
	//classCode
	//	Name:		classCode
	//	Type:		x_InformationRecipientRole_X
	//	Required:	True
		[System.Xml.Serialization.XmlIgnore()]
		public x_InformationRecipientRole_X classCode
		{
			get { return _classCode; }
			// The only place the Specified flag is raised. Writing _classCode directly leaves the
			// flag as it was. Nothing here ever sets it back to false.
			set { _classCode = value; _classCodeSpecified = true;}
		}
	//templateId
	//	Name:		templateId
	//	Type:		string
	//	Required:	True
		[System.Xml.Serialization.XmlIgnore()]
		public string templateId
		{
			get { return _templateId; }
			set { _templateId = value; }
		}
	//typeIdRoot
	//	Name:		typeIdRoot
	//	Type:		string
	//	Required:	False
		[System.Xml.Serialization.XmlIgnore()]
		public string typeIdRoot
		{
			get { return _typeIdRoot; }
			set { _typeIdRoot = value; }
		}
	//typeIdExtension
	//	Name:		typeIdExtension
	//	Type:		string
	//	Required:	False
		[System.Xml.Serialization.XmlIgnore()]
		public string typeIdExtension
		{
			get { return _typeIdExtension; }
			set { _typeIdExtension = value; }
		}
	//realmCode
	//	Name:		realmCode
	//	Type:		string
	//	Required:	False
		[System.Xml.Serialization.XmlIgnore()]
		public string realmCode
		{
			get { return _realmCode; }
			set { _realmCode = value; }
		}
	//nullFlavor
	//	Name:		nullFlavor
	//	Type:		string
	//	Required:	False
		[System.Xml.Serialization.XmlIgnore()]
		public string nullFlavor
		{
			get { return _nullFlavor; }
			set { _nullFlavor = value; }
		}

	/// <include file='./XMLDoc/Complex/IntendedRecipient.xml' path='/IntendedRecipient/idType/*'/>
		[System.Xml.Serialization.XmlIgnore()]
		public Types.Collection<II> idCollection
		{
			set { _idCollection = value; }
			get
			{
				// Null assignment is undone on the next get. The id elements come only from items
				// in the collection.
				if (_idCollection == null)
					_idCollection = new Types.Collection<II>();
				return _idCollection;
			}
		}

	/// <include file='./XMLDoc/Complex/IntendedRecipient.xml' path='/IntendedRecipient/addrType/*'/>
		[System.Xml.Serialization.XmlIgnore()]
		public Types.Collection<AD> addrCollection
		{
			set { _addrCollection = value; }
			get
			{
				// Lazily creates an empty address collection; an empty collection emits no addr
				// elements.
				if (_addrCollection == null)
					_addrCollection = new Types.Collection<AD>();
				return _addrCollection;
			}
		}

	/// <include file='./XMLDoc/Complex/IntendedRecipient.xml' path='/IntendedRecipient/telecomType/*'/>
		[System.Xml.Serialization.XmlIgnore()]
		public Types.Collection<TEL> telecomCollection
		{
			set { _telecomCollection = value; }
			get
			{
				// Same pattern as idCollection: never returns null.
				if (_telecomCollection == null)
					_telecomCollection = new Types.Collection<TEL>();
				return _telecomCollection;
			}
		}

	/// <include file='./XMLDoc/Complex/IntendedRecipient.xml' path='/IntendedRecipient/informationRecipientType/*'/>
		[System.Xml.Serialization.XmlIgnore()]
		public Person informationRecipient
		{
			get
			{
				// Reading creates and keeps an empty Person, which is then emitted as an
				// informationRecipient element.
				if (_informationRecipient == null)
					_informationRecipient = new Person();
				return _informationRecipient;
			}
			set { _informationRecipient = value; }
		}

	/// <include file='./XMLDoc/Complex/IntendedRecipient.xml' path='/IntendedRecipient/receivedOrganizationType/*'/>
		[System.Xml.Serialization.XmlIgnore()]
		public Organization receivedOrganization
		{
			get
			{
				// Reading creates and keeps an empty Organization, so receivedOrganization appears
				// in the XML after any access.
				if (_receivedOrganization == null)
					_receivedOrganization = new Organization();
				return _receivedOrganization;
			}
			set { _receivedOrganization = value; }
		}
	} //end class IntendedRecipient
} //end namespace MinoTia.HL7.CDA
