using System;
using System.Xml.Schema;
using MinoTia.HL7.ITS;

namespace MinoTia.HL7.CDA
{
	/// <summary>Documents participants in the encounter and their roles.</summary>
	/// <remarks>
	/// Represents the CDA complextype EncounterParticipant
	/// </remarks>
	[Serializable()]	
	[System.Xml.Serialization.XmlType(TypeName = "EncounterParticipant")]
	[System.Runtime.Serialization.DataContractAttribute(Namespace = "urn:hl7-org:v3", Name = "EncounterParticipant")]	
	[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
	public class EncounterParticipant
	{
		/// <summary>Typical Use Case: ConsultParticipant.</summary>
		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "type")]
		[System.Runtime.Serialization.DataMemberAttribute(Name = "type")]
		[System.ComponentModel.DefaultValueAttribute("Participation")]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public string _type;
		/// <summary>The code identifying the role that the participation takes on in the respective act, such as author, informant, witness, transcriptionist, verifier etc....Each ClinicalDocument must have an associated author participant.</summary>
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
		/// <summary>When the participant was participating in the act. Author participant must have a time element with a low value (an effective date).</summary>
		[System.Xml.Serialization.XmlElementAttribute(ElementName = "time", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, Type = typeof(IVL_TS))]
		[System.Runtime.Serialization.DataMemberAttribute(Name = "time")]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public IVL_TS _time;
		/// <summary>Details of entity that participated in the role.</summary>
		[System.Xml.Serialization.XmlElementAttribute(ElementName = "assignedEntity", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, Type = typeof(AssignedEntity))]
		[System.Runtime.Serialization.DataMemberAttribute(Name = "assignedEntity")]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public AssignedEntity _assignedEntity;
//type
//	Name:		type
//	Type:		string
//	Required:	False
		[System.Xml.Serialization.XmlIgnore()]
		public string type
		{
			// Unlike ResponsibleParty, there is no constructor here. The field starts null, and
			// DefaultValue("Participation") means that exact value is also left out of the XML.
			get { return _type; }
			set { _type = value; }
		}
//typeCode
//	Name:		typeCode
//	Type:		string
//	Required:	False
		[System.Xml.Serialization.XmlIgnore()]
		public string typeCode
		{
			// Marked not required here, in contrast to the same member in Participant1 and
			// ResponsibleParty. No check is made in either case.
			get { return _typeCode; }
			set { _typeCode = value; }
		}
//templateId
//	Name:		templateId
//	Type:		string
//	Required:	False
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

	/// <include file='./XMLDoc/Complex/EncounterParticipant.xml' path='/EncounterParticipant/timeType/*'/>
		[System.Xml.Serialization.XmlIgnore()]
		public IVL_TS time
		{
			get
			{
				// Reading creates and keeps an empty IVL_TS. Inspect _time when the presence of a
				// time element matters.
				if (_time == null)
					_time = new IVL_TS();
				return _time;
			}
			set { _time = value; }
		}

	/// <include file='./XMLDoc/Complex/EncounterParticipant.xml' path='/EncounterParticipant/assignedEntityType/*'/>
		[System.Xml.Serialization.XmlIgnore()]
		public AssignedEntity assignedEntity
		{
			get
			{
				// Lazily creates and keeps an empty AssignedEntity. IsNullable false means a null
				// field writes nothing, but after any read the field is non-null.
				if (_assignedEntity == null)
					_assignedEntity = new AssignedEntity();
				return _assignedEntity;
			}
			set { _assignedEntity = value; }
		}
	} //end class EncounterParticipant
	
	/// <summary>
	/// A plain List of EncounterParticipant with no added members. It exists so the list type can
	/// be named and marked Serializable.
	/// </summary>
	[Serializable()]
	[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
	public class EncounterParticipantCollection : System.Collections.Generic.List<EncounterParticipant>
	{
	} //end class EncounterParticipantCollection
} //end namespace MinoTia.HL7.CDA
