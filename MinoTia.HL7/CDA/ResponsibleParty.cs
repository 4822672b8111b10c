using System;
using MinoTia.HL7.ITS;

namespace MinoTia.HL7.CDA
{
	/// <summary>Identification of the party providing care or services for the patient. An Association between the practitioner (medical professional that participates in Engagement with the patient as an Agent) and the health care facility in which the practitioner participates. Involuntary association due to Employment by and regulatory oversight of the organization.</summary>
	/// <remarks>
	/// Represents the CDA complextype ResponsibleParty
	/// </remarks>
	[Serializable()]	
	[System.Xml.Serialization.XmlType(TypeName = "ResponsibleParty")]
	[System.Runtime.Serialization.DataContractAttribute(Namespace = "urn:hl7-org:v3", Name = "ResponsibleParty")]	
	[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
	public class ResponsibleParty
	{
		/// <summary>The class name of this element, set to "Participation" on construction.</summary>
		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "type")]
		[System.Runtime.Serialization.DataMemberAttribute(Name = "type")]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public string _type;
		/// <summary>The code identifying the type of participation.</summary>
		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "typeCode")]
		[System.Runtime.Serialization.DataMemberAttribute(Name = "typeCode")]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public string _typeCode;
		/// <summary>The combination of the OID and extension values are a unique specific class (TEMPLATE)of clinical document.</summary>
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
		/// <summary>List of authorized missing-information flavors.</summary>
		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "nullFlavor")]
		[System.Runtime.Serialization.DataMemberAttribute(Name = "nullFlavor")]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public string _nullFlavor;
		/// <summary>The details of the entity that is the responsible party.</summary>
		[System.Xml.Serialization.XmlElementAttribute(ElementName = "assignedEntity", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, Type = typeof(AssignedEntity))]
		[System.Runtime.Serialization.DataMemberAttribute(Name = "assignedEntity")]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public AssignedEntity _assignedEntity;
		/// <summary>Initializes a new ResponsibleParty.</summary>
		public ResponsibleParty()
		{
			// No DefaultValue is set on this field, so "Participation" is always written while it
			// holds that value. DataContractSerializer skips constructors, so data-contract reads
			// keep null when the attribute is absent.
			type = "Participation";
		}
	//type
	//	Name:		type
	//	Type:		string
	//	Required:	False
		[System.Xml.Serialization.XmlIgnore()]
		public string type
		{
			get { return _type; }
			set { _type = value; }
		}
	//typeCode
	//	Name:		typeCode
	//	Type:		string
	//	Required:	True
		[System.Xml.Serialization.XmlIgnore()]
		public string typeCode
		{
			// Unchecked pass-through, although marked required above; null simply leaves the
			// typeCode attribute out.
			get { return _typeCode; }
			set { _typeCode = value; }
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

	/// <include file='./XMLDoc/Complex/ResponsibleParty.xml' path='/ResponsibleParty/assignedEntityType/*'/>
		[System.Xml.Serialization.XmlIgnore()]
		public AssignedEntity assignedEntity
		{
			get
			{
				// First read stores a new empty AssignedEntity. The assignedEntity element is then
				// emitted whether or not anything was filled in.
				if (_assignedEntity == null)
					_assignedEntity = new AssignedEntity();
				return _assignedEntity;
			}
			set { _assignedEntity = value; }
		}
	} //end class ResponsibleParty
} //end namespace MinoTia.HL7.CDA
