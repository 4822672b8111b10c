using System;
using MinoTia.Types;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using MinoTia.HL7.ITS;
namespace  MinoTia.HL7.CDA
{
	/// <summary>
	///AssignedCustodian represents a person assigned to the position of custodian of the source document. This is distinct from other medical document administrative roles. The front professional designation (e.g. Dr.) represents some sanctioned permission-to-practice (typically a license). In many cases such a sanction is a pre-requisite to assuming the "custodian" role; however, there are document custodian situations where an assigned person does not require professional sanction. For example, a parent may have ongoing legal custodian relationship with respect to a child's health record, but such a parent may or may not not hold professional credentials.The AssignedCustodian role is played by the PersonalRelationship entity and is scoped by the CustodianOrganization entity, which represents an organization (CustodianOrganization) that is in the position of custodian of the source document. A CustodianOrganization is scoping with respect to a AssignedCustodian because a person (AssignedCustodian) in the document custodian role typically acts in the role from a wider organization that is designated as the controlling agent of the document. Each organization entity player has a unique identifier and demographics that describe the organization, such as name and contact information.
	/// </summary>
	[Serializable]
	[XmlType(TypeName="AssignedCustodian")]
	[DataContract(Namespace="urn:hl7-org:v3",Name="AssignedCustodian")]
	[EditorBrowsable(EditorBrowsableState.Advanced)]
	public class AssignedCustodian {
		/// <summary>
		/// The initializer and DefaultValue agree on ASSIGNED, so a new instance omits the
		/// classCode attribute unless it is changed.
		/// </summary>
		[XmlAttribute(AttributeName="classCode")]
		[DataMember(Name="classCode")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[DefaultValue(RoleClassAssignedEntity.ASSIGNED)]
		public RoleClassAssignedEntity _classCode = RoleClassAssignedEntity.ASSIGNED;
		/// <summary>
		/// Declaration order here differs from the Order values; the XML sequence follows Order,
		/// giving realmCode, typeId, templateId, then representedCustodianOrganization.
		/// </summary>
		[XmlElement(Type=typeof(II),ElementName="templateId",Order=2)]
		[DataMember(Name="templateId",Order=2)]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public MinoTia.Types.Collection<II> _templateIdCollection;
		[DataMember(Name="typeId",Order=1)]
		[XmlElement(ElementName="typeId",Order=1)]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public II _typeId;
		/// <summary>
		/// Order 0 puts realmCode first even though it is declared after typeId and templateId.
		/// </summary>
		[DataMember(Name="realmCode",Order=0)]
		[XmlElement(Type=typeof(CS),ElementName="realmCode",Order=0)]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public MinoTia.Types.Collection<CS> _realmCodeCollection;
		/// <summary>
		/// Without an Order, this attribute has no place in the element sequence; a null value
		/// leaves the attribute out.
		/// </summary>
		[DataMember(Name="nullFlavor")]
		[XmlAttribute(AttributeName="nullFlavor")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public string _nullFlavor;
		///<summary>
		///PlayingEntity CustodianOrganization contains the name, address, and telecommunication method (phone, email, etc.) to communicate with the organization.Distinct from PM_HSP_001883UV and PM_PRSNL_001881UV Person roles, and corresponding HealthCareProvider or Provider, Person and PersonalRelationship entities because those roles and entities also imply professional and/or legal permissions to practice. PM_ORG_001884UV CustodianOrganization role/entity does not carry such implications.
		///</summary>
		[DataMember(Name="representedCustodianOrganization",Order=3)]
		[XmlElement(Type=typeof(CustodianOrganization),ElementName="representedCustodianOrganization",IsNullable=false,Form=System.Xml.Schema.XmlSchemaForm.Qualified,Order=3)]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public CustodianOrganization _representedCustodianOrganization;
		[XmlIgnore]
		public RoleClassAssignedEntity classCode {
			get {
				return _classCode;
			} 
			set {
				_classCode = value;
			} 
		}
		[XmlIgnore]
		public MinoTia.Types.Collection<II> templateIdCollection {
			get {
				// Any read of this property leaves a non-null collection in the field; an empty
				// collection writes no templateId elements.
				if ((_templateIdCollection == null))
					_templateIdCollection = new MinoTia.Types.Collection<II>();
				return _templateIdCollection;
			} 
			set {
				_templateIdCollection = value;
			} 
		}
		[XmlIgnore]
		public II typeId {
			get {
				// A read of typeId stores a new empty II, which is then emitted as a typeId
				// element on serialization.
				if ((_typeId == null))
					_typeId = new II();
				return _typeId;
			} 
			set {
				_typeId = value;
			} 
		}
		[XmlIgnore]
		public MinoTia.Types.Collection<CS> realmCodeCollection {
			get {
				// Reading realmCodeCollection never returns null; it allocates an empty collection
				// on first access.
				if ((_realmCodeCollection == null))
					_realmCodeCollection = new MinoTia.Types.Collection<CS>();
				return _realmCodeCollection;
			} 
			set {
				_realmCodeCollection = value;
			} 
		}
		[XmlIgnore]
		public string nullFlavor {
			get {
				return _nullFlavor;
			} 
			set {
				_nullFlavor = value;
			} 
		}
		[XmlIgnore]
		public CustodianOrganization representedCustodianOrganization {
			// Reading this property stores a new CustodianOrganization in the field, and that
			// object is serialized from then on even when left empty.
			get {
				if ((_representedCustodianOrganization == null))
					_representedCustodianOrganization = new CustodianOrganization();
				return _representedCustodianOrganization;
			} 
			set {
				_representedCustodianOrganization = value;
			} 
		}
	}
}
