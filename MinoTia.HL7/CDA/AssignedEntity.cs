/*
 * Maps a CDA assigned-entity role to and from XML and data-contract form in the urn:hl7-org:v3
 * namespace. Each value is held in a public underscore field that carries the XmlSerializer and
 * DataContractSerializer attributes, and a matching XmlIgnore property wraps it, so each value is
 * written once. Two attributes, nullFlavor and classCode, are followed by nine child elements with
 * Order 0 to 8. The getters for child elements create an empty value when the field is null and
 * keep it, so just reading a single-valued one such as assignedPerson can make an empty element
 * appear in later output.
 */
using System;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Runtime.Serialization;
using MinoTia.HL7.DataTypes;
using MinoTia.HL7.ITS;
using MinoTia.HL7.RIM;
using MinoTia.Types;

namespace MinoTia.HL7.CDA
{
	/// <summary>
	/// Serializers reach the data only through the public fields; the properties carry no
	/// serializer attribute other than XmlIgnore and add only lazy creation.
	/// </summary>
	[Serializable]
	[EditorBrowsable(EditorBrowsableState.Advanced)]
	[DataContract(Namespace="urn:hl7-org:v3", Name="AssignedEntity")]
	[System.Xml.Serialization.XmlTypeAttribute(TypeName="AssignedEntity")]
	public class AssignedEntity
	{
		[XmlAttribute("nullFlavor")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[DataMember(Name="nullFlavor")]
		public String _nullFlavor;

		[XmlIgnore]
		public string nullFlavor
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
		/// XmlSerializer leaves classCode out when it equals AssignedEntity. DataContractSerializer
		/// does not run field initializers, so the AssignedEntity starting value holds only for
		/// instances built by a constructor.
		/// </summary>
		[XmlAttribute("classCode")]
		[DefaultValue(RoleClassAssignedEntity.AssignedEntity)]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[DataMember(Name="classCode")]
		public RoleClassAssignedEntity _classCode = RoleClassAssignedEntity.AssignedEntity;

		[XmlIgnore]
		public RoleClassAssignedEntity classCode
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

		/// <summary>
		/// The element Order values must stay a complete set: XmlSerializer rejects a type in which
		/// only some element members set Order, so any new element here needs one too.
		/// </summary>
		[XmlElement(ElementName="realmCode", Type=typeof(CS), Order=0)]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[DataMember(Name="realmCode",Order=0)]
		public Collection<CS> _realmCodeCollection;

		[XmlIgnore]
		public Collection<CS> realmCodeCollection
		{
			get
			{
				// Setting the property to null is allowed; the next get replaces it with a new
				// empty collection, so this getter never returns null.
				if (this._realmCodeCollection == null) this._realmCodeCollection = new Collection<CS>();
				return this._realmCodeCollection;
			}
			set
			{ 
				this._realmCodeCollection = value; 
			}
		}

		[XmlElement(ElementName="typeId", Order=1)]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[DataMember(Name="typeId", Order=1)]
		public II _typeId;

		[XmlIgnore]
		public II typeId
		{
			get
			{
				// Casting to object makes this a reference test and skips any == operator that II
				// may define.
				if ((object) this._typeId == null) this._typeId = new II();
				return this._typeId;
			}
			set
			{ 
				this._typeId = value; 
			}
		}

		[XmlElement(ElementName="templateId", Type=typeof(II), Order=2)]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[DataMember(Name="templateId", Order=2)]
		public Collection<II> _templateIdCollection;

		[XmlIgnore]
		public Collection<II> templateIdCollection
		{
			get
			{
				if (this._templateIdCollection == null) this._templateIdCollection = new Collection<II>();
				return this._templateIdCollection;
			}
			set
			{ 
				this._templateIdCollection = value; 
			}
		}

		[XmlElement(ElementName="id", Type=typeof(II), Form=System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable=false, Order=3)]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[DataMember(Name="id", Order=3)]
		public Collection<II> _idCollection;

		[XmlIgnore]
		public Collection<II> idCollection
		{
			get
			{
				if (this._idCollection == null) this._idCollection = new Collection<II>();
				return this._idCollection;
			}
			set
			{ 
				this._idCollection = value; 
			}
		}

		[XmlElement(ElementName="code", Form=System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable=false, Order=4)]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[DataMember(Name="code", Order=4)]
		public CE _code;

		[XmlIgnore]
		public CE code
		{
			get
			{
				if ((object) this._code == null) this._code = new CE();
				return this._code;
			}
			set
			{ 
				this._code = value; 
			}
		}

		[XmlElement(ElementName="addr", Type=typeof(AD), Form=System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable=false, Order=5)]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[DataMember(Name="addr", Order=5)]
		public Collection<AD> _addrCollection;

		[XmlIgnore]
		public Collection<AD> addrCollection
		{
			get
			{
				if (this._addrCollection == null) this._addrCollection = new Collection<AD>();
				return this._addrCollection;
			}
			set
			{ 
				this._addrCollection = value; 
			}
		}

		[XmlElement(ElementName="telecom", Type=typeof(TEL), Form=System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable=false, Order=6)]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[DataMember(Name="telecom", Order=6)]
		public Collection<TEL> _telecomCollection;

		[XmlIgnore]
		public Collection<TEL> telecomCollection
		{
			get
			{
				if (this._telecomCollection == null) this._telecomCollection = new Collection<TEL>();
				return this._telecomCollection;
			}
			set
			{ 
				this._telecomCollection = value; 
			}
		}

		/// <summary>
		/// With IsNullable=false, a null field writes no element, but a non-null field is written,
		/// including an empty Person created by the getter.
		/// </summary>
		[XmlElement(ElementName="assignedPerson", Type=typeof(Person), Order=7, IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[DataMember(Name="assignedPerson", Order=7)]
		public Person _assignedPerson;

		[XmlIgnore]
		public Person assignedPerson
		{
			get
			{
				// Reading assignedPerson on an instance that has none stores a new Person, which
				// then reaches the output; test _assignedPerson for null to check whether it is
				// present without that side effect.
				if (this._assignedPerson == null) this._assignedPerson = new Person();
				return this._assignedPerson;
			}
			set
			{ 
				this._assignedPerson = value; 
			}
		}

		[XmlElement(ElementName="representedOrganization", Order=8, IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[DataMember(Name="representedOrganization", Order=8)]
		public Organization _representedOrganization;

		[XmlIgnore]
		public Organization representedOrganization
		{
			get
			{
				if (this._representedOrganization == null) this._representedOrganization = new Organization();
				return this._representedOrganization;
			}
			set
			{ 
				this._representedOrganization = value; 
			}
		}
        	
	}
}
