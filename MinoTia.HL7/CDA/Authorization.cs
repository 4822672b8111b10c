using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using Reflection=System.Reflection;
using System.ComponentModel;
namespace MinoTia.HL7.CDA
{
	/// <summary>
    /// Business Name: Authorization
    /// An act relationship that pertains to a grant or assertion of privileges to an entity to access some resource. The kind of privilege is specified by an Authority. The Authorization is considered 'finished' when the performer assigns their name and would like to release the Authorization. (Class id = 'INFRM%Authorization')
	/// </summary>
	[Serializable]
	[EditorBrowsable(EditorBrowsableState.Advanced)]
	[XmlType(TypeName="Authorization")]
    [DataContract(Name="Authorization", Namespace="urn:hl7-org:v3")]
	public class Authorization
	{
		#region Properties
    /// <summary>
    /// Name=type, Type=string, Required=False
    /// </summary>
		/// <summary>
		/// Xml Element name=type, Xml Attribute=true
		/// </summary>
		[XmlIgnore]
		public System.String type { get { return _type; } set { _type = value; } }
		/// <summary>
		/// Storage for field type
		/// </summary>
		[XmlAttribute(AttributeName="type"), EditorBrowsable(EditorBrowsableState.Advanced)]
        [DataMember(Name="type")]
		public System.String _type;
    /// <summary>
    /// Name=typeCode, Type=string, Required=False
    /// </summary>
		/// <summary>
		/// Xml Element name=typeCode, Xml Attribute=true
		/// </summary>
		[XmlIgnore]
		public System.String typeCode { get { return _typeCode; } set { _typeCode = value; } }
		/// <summary>
		/// Storage for field typeCode
		/// </summary>
		[XmlAttribute(AttributeName="typeCode"), EditorBrowsable(EditorBrowsableState.Advanced)]
        [DataMember(Name="typeCode")]
		public System.String _typeCode;
    /// <summary>
    /// Name=templateId, Type=string, Required=False
    /// </summary>
		/// <summary>
		/// Xml Element name=templateId, Xml Attribute=true
		/// </summary>
		[XmlIgnore]
		public System.String templateId { get { return _templateId; } set { _templateId = value; } }
		/// <summary>
		/// Storage for field templateId
		/// </summary>
		[XmlAttribute(AttributeName="templateId"), EditorBrowsable(EditorBrowsableState.Advanced)]
        [DataMember(Name="templateId")]
		public System.String _templateId;
    /// <summary>
    /// Name=typeIdRoot, Type=string, Required=False
    /// </summary>
		/// <summary>
		/// Xml Element name=typeIdRoot, Xml Attribute=true
		/// </summary>
		[XmlIgnore]
		public System.String typeIdRoot { get { return _typeIdRoot; } set { _typeIdRoot = value; } }
		/// <summary>
		/// Storage for field typeIdRoot
		/// </summary>
		[XmlAttribute(AttributeName="typeIdRoot", DataType="string"), EditorBrowsable(EditorBrowsableState.Advanced)]
        [DataMember(Name="typeIdRoot")]
		public System.String _typeIdRoot;
    /// <summary>
    /// Name=typeIdExtension, Type=string, Required=False
    /// </summary>
		/// <summary>
		/// Xml Element name=typeIdExtension, Xml Attribute=true
		/// </summary>
		[XmlIgnore]
		public System.String typeIdExtension { get { return _typeIdExtension; } set { _typeIdExtension = value; } }
		/// <summary>
		/// Storage for field typeIdExtension
		/// </summary>
		[XmlAttribute(AttributeName="typeIdExtension", DataType="string"), EditorBrowsable(EditorBrowsableState.Advanced)]
        [DataMember(Name="typeIdExtension")]
		public System.String _typeIdExtension;
    /// <summary>
    /// Name=realmCode, Type=string, Required=False
    /// </summary>
		/// <summary>
		/// Xml Element name=realmCode, Xml Attribute=true
		/// </summary>
		[XmlIgnore]
		public System.String realmCode { get { return _realmCode; } set { _realmCode = value; } }
		/// <summary>
		/// Storage for field realmCode
		/// </summary>
		[XmlAttribute(AttributeName="realmCode"), EditorBrowsable(EditorBrowsableState.Advanced)]
        [DataMember(Name="realmCode")]
		public System.String _realmCode;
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
		#region Significant Constructor
		/// <summary>
		/// Initializes a new instance of the <see cref="Authorization"/> class.
		/// </summary>
		public Authorization() 
		{
			// Every new Authorization starts with type set to "ActRelationship", so code that
			// builds one by hand gets this value without setting it. XmlSerializer also calls this
			// constructor before it reads attributes, so an incoming document without a type
			// attribute still ends up with "ActRelationship", and one that has the attribute
			// overwrites it. DataContractSerializer does not run constructors, so an object read
			// that way holds only what the payload carries, and type stays null if the payload
			// leaves it out. Since _type has no DefaultValue attribute, XmlSerializer writes this
			// value out as a type attribute whenever it is not null, including when it was never
			// changed from this default.
			this.type = "ActRelationship";
		}
		#endregion
    /// <summary>
    /// Name=authorizingConsent, Type=Consent, Required=False
    /// A consent to perform a healthcare service to an entity by a care provider.Business Name:Authorizing Consent
    /// </summary>
    /// <remarks>If the Authorization's typeCode is 'AUTH' (AUTH is the inherited proxy default typeCode), then the elemental representation for the child act class is Consent and relationship to that Consent is 'authorizingConsent' (RM-ODH 7.8,p.26).  
    /// If the childAct class is an act class that is neither a Consent nor a 'ConsentInformationFlow' and neither is a subtype of 'Consent' or of 'ConsentInformationFlow', then the elemental representation is 'authorizationActRelationship'.
    /// Otherwise an Authorization shall not be used to refer to that child act class and relationship.
    ///                     
    /// Note2:
    /// Here's the reasoning that led to the above rules:
    /// AUTH>X refers to an authorized act by the provider in a ControlAct wrapper.  
    /// When X not a CONSENT, then simple act relationship (X/Consent/Therefore NOT CONSENT)
    /// When X is a consent, the specific named relationship should be legitimized.  
    /// Authorized act use cases:
    /// - authorizedAct
    /// - authorizedAct >> authorizingConsent
    /// - authorSubscriberAct >> customerConsent
    /// - authSubscriberAct[authorizedAct]
    /// - authSubscriberAct[authorizedAct][authorizingConsent]
    /// - authSubscriberAct[authorizedAct][authorSubscriberAct[customerConsent]]
    /// - authorReferenceAct[referenceAct]
    /// - authorReferenceAct[referenceAct][authorizingConsent]
    /// </remarks>
		/// <summary>
		/// Xml Element name=authorizingConsent, Xml Attribute=false
		/// </summary>
		[XmlIgnore]
		public CDA.Consent authorizingConsent
		{ get { return _authorizingConsent ?? (_authorizingConsent = new CDA.Consent()) ; } set { _authorizingConsent = value; } }
		/// <summary>
		/// Storage for field authorizingConsent
		/// </summary>
		[XmlElement(Type=typeof(CDA.Consent), ElementName="authorizingConsent", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified), EditorBrowsable(EditorBrowsableState.Advanced)]
        [DataMember(Name="authorizingConsent")]
		public CDA.Consent _authorizingConsent;
		#endregion
	}
}
