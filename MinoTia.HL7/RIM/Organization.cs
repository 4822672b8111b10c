using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using Reflection=System.Reflection;
using System.ComponentModel;
namespace MinoTia.HL7.RIM
{
	/// <summary>
    /// Business Name: Organization
    /// A social or business entity.
    ///
    /// **Business Description**
    ///
    /// A social or business entity such as Starcare Specialty Pharmacies Eastern Division, Cat Scan It Pty Ltd, or Department of Chemistry at Princeton University.
    ///
    /// **Rationale**
    ///
    /// Organizations are parties grouped by a common condition or purpose, including stakeholder, membership, political, academic, and business organizations. Countries and alliances are examples of organizations. For the purpose of this specification, the term organization used here-in encompasses all such parties.
    ///
    /// **Examples**
    ///
    ///  Howard University, Credit Union, New York-New York Hotel in Las Vegas, Clark County, American Cancer Society, Las Vegas Organization, Chicago Botanical Garden, Department of Chemistry at Princeton University, Special Ed Department at local middle school, United Methodist Church of Gotham, University of Oklahoma, Sigma Chi Fraternity, Saudi Arabia.
    ///
	/// </summary>
	[Serializable]
	[EditorBrowsable(EditorBrowsableState.Advanced)]
	[XmlType(TypeName="Organization")]
    [DataContract(Name="Organization", Namespace="urn:hl7-org:v3")]
	public class Organization
	{
		#region Properties
    /// <summary>
    /// Name=nullFlavor, Type=string, Required=False
    /// </summary>
		/// <summary>
		/// Xml Element name=nullFlavor, Xml Attribute=true
		/// </summary>
		[XmlIgnore]
		public System.String nullFlavor { get { return _nullFlavor; } set { _nullFlavor = value; } }
		/// <summary>
		/// Storage for field nullFlavor
		/// </summary>
		[XmlAttribute(AttributeName="nullFlavor"), EditorBrowsable(EditorBrowsableState.Advanced)]
        [DataMember(Name="nullFlavor")]
		public System.String _nullFlavor;
    /// <summary>
    /// Name=realmCode, Type=CS, Required=False
    /// Collection=This is a collection (0 max)
    /// </summary>
		/// <summary>
		/// Xml Element name=realmCode, Xml Attribute=false
		/// </summary>
		[XmlIgnore]
		public MinoTia.Types.Collection<MinoTia.HL7.ITS.CS> realmCodeCollection
		{ get { return _realmCodeCollection == null ? _realmCodeCollection = new MinoTia.Types.Collection<MinoTia.HL7.ITS.CS>() : _realmCodeCollection; } set { _realmCodeCollection = value; } }
		/// <summary>
		/// Storage for field realmCode
		/// </summary>
		[XmlElement(Type=typeof(MinoTia.HL7.ITS.CS), ElementName="realmCode", Order=0), EditorBrowsable(EditorBrowsableState.Advanced)]
        [DataMember(Order=0,Name="realmCode")]
		public MinoTia.Types.Collection<MinoTia.HL7.ITS.CS> _realmCodeCollection;
    /// <summary>
    /// Name=typeId, Type=II, Required=False
    /// </summary>
		/// <summary>
		/// Xml Element name=typeId, Xml Attribute=false
		/// </summary>
		[XmlIgnore]
		public MinoTia.HL7.ITS.II typeId
		{ get { return _typeId ?? (_typeId = new MinoTia.HL7.ITS.II()) ; } set { _typeId = value; } }
		/// <summary>
		/// Storage for field typeId
		/// </summary>
		[XmlElement(Type=typeof(MinoTia.HL7.ITS.II), ElementName="typeId", Order=1), EditorBrowsable(EditorBrowsableState.Advanced)]
        [DataMember(Order=1,Name="typeId")]
		public MinoTia.HL7.ITS.II _typeId;
    /// <summary>
    /// Name=templateId, Type=II, Required=False
    /// Collection=This is a collection (0 max)
    /// </summary>
		/// <summary>
		/// Xml Element name=templateId, Xml Attribute=false
		/// </summary>
		[XmlIgnore]
		public MinoTia.Types.Collection<MinoTia.HL7.ITS.II> templateIdCollection
		{ get { return _templateIdCollection == null ? _templateIdCollection = new MinoTia.Types.Collection<MinoTia.HL7.ITS.II>() : _templateIdCollection; } set { _templateIdCollection = value; } }
		/// <summary>
		/// Storage for field templateId
		/// </summary>
		[XmlElement(Type=typeof(MinoTia.HL7.ITS.II), ElementName="templateId", Order=2), EditorBrowsable(EditorBrowsableState.Advanced)]
        [DataMember(Order=2,Name="templateId")]
		public MinoTia.Types.Collection<MinoTia.HL7.ITS.II> _templateIdCollection;
    /// <summary>
    /// Name=id, Type=II, Required=False
    /// Collection=This is a collection (0 max)
    /// </summary>
		/// <summary>
		/// Xml Element name=id, Xml Attribute=false
		/// </summary>
		[XmlIgnore]
		public MinoTia.Types.Collection<MinoTia.HL7.ITS.II> idCollection
		{ get { return _idCollection == null ? _idCollection = new MinoTia.Types.Collection<MinoTia.HL7.ITS.II>() : _idCollection; } set { _idCollection = value; } }
		/// <summary>
		/// Storage for field id
		/// </summary>
		[XmlElement(Type=typeof(MinoTia.HL7.ITS.II), ElementName="id", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Order=3), EditorBrowsable(EditorBrowsableState.Advanced)]
        [DataMember(Order=3, Name="id")]
		public MinoTia.Types.Collection<MinoTia.HL7.ITS.II> _idCollection;
    /// <summary>
    /// Name=name, Type=ON, Required=False
    /// Collection=This is a collection (0 max)
    /// </summary>
		/// <summary>
		/// Xml Element name=name, Xml Attribute=false
		/// </summary>
		[XmlIgnore]
		public MinoTia.Types.Collection<MinoTia.HL7.ITS.ON> nameCollection
		{ get { return _nameCollection == null ? _nameCollection = new MinoTia.Types.Collection<MinoTia.HL7.ITS.ON>() : _nameCollection; } set { _nameCollection = value; } }
		/// <summary>
		/// Storage for field name
		/// </summary>
		[XmlElement(Type=typeof(MinoTia.HL7.ITS.ON), ElementName="name", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Order=4), EditorBrowsable(EditorBrowsableState.Advanced)]
        [DataMember(Order=4,Name="name")]
		public MinoTia.Types.Collection<MinoTia.HL7.ITS.ON> _nameCollection;
    /// <summary>
    /// Name=telecom, Type=TEL, Required=False
    /// Collection=This is a collection (0 max)
    /// </summary>
		/// <summary>
		/// Xml Element name=telecom, Xml Attribute=false
		/// </summary>
		[XmlIgnore]
		public MinoTia.Types.Collection<MinoTia.HL7.ITS.TEL> telecomCollection
		{ get { return _telecomCollection == null ? _telecomCollection = new MinoTia.Types.Collection<MinoTia.HL7.ITS.TEL>() : _telecomCollection; } set { _telecomCollection = value; } }
		/// <summary>
		/// Storage for field telecom
		/// </summary>
		[XmlElement(Type=typeof(MinoTia.HL7.ITS.TEL), ElementName="telecom", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Order=5), EditorBrowsable(EditorBrowsableState.Advanced)]
        [DataMember(Order=5, Name="telecom")]
		public MinoTia.Types.Collection<MinoTia.HL7.ITS.TEL> _telecomCollection;
    /// <summary>
    /// Name=addr, Type=AD, Required=False
    /// Collection=This is a collection (0 max)
    /// </summary>
		/// <summary>
		/// Xml Element name=addr, Xml Attribute=false
		/// </summary>
		[XmlIgnore]
		public MinoTia.Types.Collection<MinoTia.HL7.ITS.AD> addrCollection
		{ get { return _addrCollection == null ? _addrCollection = new MinoTia.Types.Collection<MinoTia.HL7.ITS.AD>() : _addrCollection; } set { _addrCollection = value; } }
		/// <summary>
		/// Storage for field addr
		/// </summary>
		[XmlElement(Type=typeof(MinoTia.HL7.ITS.AD), ElementName="addr", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Order=6), EditorBrowsable(EditorBrowsableState.Advanced)]
        [DataMember(Order=6,Name="addr")]
		public MinoTia.Types.Collection<MinoTia.HL7.ITS.AD> _addrCollection;
    /// <summary>
    /// Name=standardIndustryClassCode, Type=CE, Required=False
    /// </summary>
		/// <summary>
		/// Xml Element name=standardIndustryClassCode, Xml Attribute=false
		/// </summary>
		[XmlIgnore]
		public MinoTia.HL7.ITS.CE standardIndustryClassCode
		{ get { return _standardIndustryClassCode ?? (_standardIndustryClassCode = new MinoTia.HL7.ITS.CE()) ; } set { _standardIndustryClassCode = value; } }
		/// <summary>
		/// Storage for field standardIndustryClassCode
		/// </summary>
		[XmlElement(Type=typeof(MinoTia.HL7.ITS.CE), ElementName="standardIndustryClassCode", Form=System.Xml.Schema.XmlSchemaForm.Qualified, Order=7), EditorBrowsable(EditorBrowsableState.Advanced)]
        [DataMember(Order=7,Name="standardIndustryClassCode")]
		public MinoTia.HL7.ITS.CE _standardIndustryClassCode;
    /// <summary>
    /// Name=asOrganizationPartOf, Type=OrganizationPartOf, Required=False
    /// </summary>
		/// <summary>
		/// Xml Element name=asOrganizationPartOf, Xml Attribute=false
		/// </summary>
		[XmlIgnore]
		public CDA.OrganizationPartOf playedOrganizationPartOf
		{ get { return _playedOrganizationPartOf ?? (_playedOrganizationPartOf = new CDA.OrganizationPartOf()) ; } set { _playedOrganizationPartOf = value; } }
		/// <summary>
		/// Storage for field asOrganizationPartOf
		/// </summary>
		[XmlElement(Type=typeof(CDA.OrganizationPartOf), ElementName="asOrganizationPartOf", Form=System.Xml.Schema.XmlSchemaForm.Qualified, Order=8), EditorBrowsable(EditorBrowsableState.Advanced)]
        [DataMember(Order=8,Name="asOrganizationPartOf")]
		public CDA.OrganizationPartOf _playedOrganizationPartOf;
		#region Significant Constructor
		/// <summary>
		/// Initializes a new instance of the <see cref="Organization"/> class.
		/// </summary>
		public Organization()
		{
		}
		#endregion
    /// <summary>
    /// Name=classCode, Type=EntityClassOrganization, Required=False
    /// Codes=EntityClassOrganization.ORG(ORG)
    /// </summary>
		/// <summary>
		/// Xml Element name=classCode, Xml Attribute=true
		/// </summary>
		[XmlIgnore]
		public MinoTia.HL7.ITS.EntityClassOrganization classCode { get { return _classCode; } set { _classCode = value; } }
		/// <summary>
		/// Storage for field classCode
		/// </summary>
		[DefaultValue(MinoTia.HL7.ITS.EntityClassOrganization.ORG)]
		[XmlAttribute(AttributeName="classCode"), EditorBrowsable(EditorBrowsableState.Advanced)]
        [DataMember(Name="classCode")]
		public MinoTia.HL7.ITS.EntityClassOrganization _classCode = MinoTia.HL7.ITS.EntityClassOrganization.ORG;
    /// <summary>
    /// Name=determinerCode, Type=EntityDeterminer, Required=False
    /// Codes=EntityDeterminer.INSTANCE(INSTANCE)
    /// </summary>
		/// <summary>
		/// Xml Element name=determinerCode, Xml Attribute=true
		/// </summary>
		[XmlIgnore]
		public MinoTia.HL7.ITS.EntityDeterminer determinerCode { get { return _determinerCode; } set { _determinerCode = value; } }
		/// <summary>
		/// Storage for field determinerCode
		/// </summary>
		[DefaultValue(MinoTia.HL7.ITS.EntityDeterminer.INSTANCE)]
		[XmlAttribute(AttributeName="determinerCode"), EditorBrowsable(EditorBrowsableState.Advanced)]
        [DataMember(Name="determinerCode")]
		public MinoTia.HL7.ITS.EntityDeterminer _determinerCode = MinoTia.HL7.ITS.EntityDeterminer.INSTANCE;
		#endregion
	}
}
