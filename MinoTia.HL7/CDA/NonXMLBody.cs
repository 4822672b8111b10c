using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using Reflection=System.Reflection;
using System.ComponentModel;
namespace MinoTia.HL7.CDA
{
	/// <summary>
    /// Business Name: NonXMLBody
	/// </summary>
	[Serializable]
	[EditorBrowsable(EditorBrowsableState.Advanced)]
	[XmlType(TypeName="NonXMLBody")]
    [DataContract(Name="NonXMLBody", Namespace="urn:hl7-org:v3")]
	public class NonXMLBody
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
        [DefaultValue("ActHeir")]
		[XmlAttribute(AttributeName="type"), EditorBrowsable(EditorBrowsableState.Advanced)]
        [DataMember(Name="type")]
		public System.String _type;
    /// <summary>
    /// Name=classCode, Type=string, Required=False
    /// </summary>
		/// <summary>
		/// Xml Element name=classCode, Xml Attribute=true
		/// </summary>
		[XmlIgnore]
		public System.String classCode { get { return _classCode; } set { _classCode = value; } }
		/// <summary>
		/// Storage for field classCode
		/// </summary>
		[XmlAttribute(AttributeName="classCode"), EditorBrowsable(EditorBrowsableState.Advanced)]
        [DataMember(Name="classCode")]
		public System.String _classCode;
    /// <summary>
    /// Name=moodCode, Type=string, Required=False
    /// </summary>
		/// <summary>
		/// Xml Element name=moodCode, Xml Attribute=true
		/// </summary>
		[XmlIgnore]
		public System.String moodCode { get { return _moodCode; } set { _moodCode = value; } }
		/// <summary>
		/// Storage for field moodCode
		/// </summary>
		[XmlAttribute(AttributeName="moodCode"), EditorBrowsable(EditorBrowsableState.Advanced)]
        [DataMember(Name="moodCode")]
		public System.String _moodCode;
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
    /// <summary>
    /// Name=text, Type=ED, Required=False
    /// </summary>
		/// <summary>
		/// Xml Element name=text, Xml Attribute=false
		/// </summary>
		[XmlIgnore]
		public MinoTia.HL7.ITS.ED text
		{ get { return _text ?? (_text = new MinoTia.HL7.ITS.ED()) ; } set { _text = value; } }
		/// <summary>
		/// Storage for field text
		/// </summary>
		[XmlElement(Type=typeof(MinoTia.HL7.ITS.ED), ElementName="text", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified), EditorBrowsable(EditorBrowsableState.Advanced)]
        [DataMember(Name="text")]
		public MinoTia.HL7.ITS.ED _text;
    /// <summary>
    /// Name=confidentialityCode, Type=CE, Required=False
    /// </summary>
		/// <summary>
		/// Xml Element name=confidentialityCode, Xml Attribute=false
		/// </summary>
		[XmlIgnore]
		public MinoTia.HL7.ITS.CE confidentialityCode
		{ get { return _confidentialityCode ?? (_confidentialityCode = new MinoTia.HL7.ITS.CE()) ; } set { _confidentialityCode = value; } }
		/// <summary>
		/// Storage for field confidentialityCode
		/// </summary>
		[XmlElement(Type=typeof(MinoTia.HL7.ITS.CE), ElementName="confidentialityCode", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified), EditorBrowsable(EditorBrowsableState.Advanced)]
        [DataMember(Name="confidentialityCode")]
		public MinoTia.HL7.ITS.CE _confidentialityCode;
    /// <summary>
    /// Name=languageCode, Type=CS, Required=False
    /// </summary>
		/// <summary>
		/// Xml Element name=languageCode, Xml Attribute=false
		/// </summary>
		[XmlIgnore]
		public MinoTia.HL7.ITS.CS languageCode
		{ get { return _languageCode ?? (_languageCode = new MinoTia.HL7.ITS.CS()) ; } set { _languageCode = value; } }
		/// <summary>
		/// Storage for field languageCode
		/// </summary>
		[XmlElement(Type=typeof(MinoTia.HL7.ITS.CS), ElementName="languageCode", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified), EditorBrowsable(EditorBrowsableState.Advanced)]
        [DataMember(Name="languageCode")]
		public MinoTia.HL7.ITS.CS _languageCode;
		#endregion
	}
}
