/*
 * Holds the attributes and the serviceEvent child of a documentationOf element for XmlSerializer
 * and DataContractSerializer. Each value lives in a public underscore field that carries the
 * serializer attributes. A same-named property marked XmlIgnore only wraps that field. Every value
 * except serviceEvent is a string written as an XML attribute, and serviceEvent is a child
 * element. The constructor presets type, and reading serviceEvent creates one, so both show up in
 * output once set or touched.
 */
using System;
using System.Xml.Serialization;
using System.ComponentModel;
using MinoTia.Types;
using MinoTia.HL7.ITS;
using MinoTia.HL7.RIM;

namespace MinoTia.HL7.CDA
{
	[Serializable()]
	[System.Runtime.Serialization.DataContract(Name="DocumentationOf", Namespace="urn:hl7-org:v3")]
	[System.Xml.Serialization.XmlType(TypeName="DocumentationOf")]
	[EditorBrowsable(EditorBrowsableState.Advanced)]
	public class DocumentationOf
	{
		public DocumentationOf()
		{
			// Preset so a new instance writes type="ActRelationship"; XmlSerializer leaves a
			// string attribute out only while it is null, so setting it to null drops the
			// attribute.
			type = "ActRelationship";
		}

		[System.Runtime.Serialization.DataMember(Name="type")]
		[XmlAttribute(AttributeName="type")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public string _type;
		[XmlIgnore]
		public string type {get {return _type;} set {_type=value;}}

		[System.Runtime.Serialization.DataMember(Name="typeCode")]
		[XmlAttribute(AttributeName="typeCode")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public string _typeCode;
		[XmlIgnore]
		public string typeCode {get {return _typeCode;} set {_typeCode=value;}}

		/// <summary>
		/// Here templateId is a single string attribute, unlike Entry, where it is a list of II
		/// elements.
		/// </summary>
		[XmlAttribute(AttributeName="templateId")]
		[System.Runtime.Serialization.DataMember(Name="templateId")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public string _templateId;
		[XmlIgnore]
		public string templateId {get {return _templateId;} set {_templateId=value;}}

		[System.Runtime.Serialization.DataMember(Name="typeIdRoot")]
		[XmlAttribute(AttributeName="typeIdRoot", DataType="string")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public string _typeIdRoot;
		[XmlIgnore]
		public string typeIdRoot {get {return _typeIdRoot;} set {_typeIdRoot=value;}}

		[System.Runtime.Serialization.DataMember(Name="typeIdExtension")]
		[XmlAttribute(AttributeName="typeIdExtension", DataType="string")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public string _typeIdExtension;
		[XmlIgnore]
		public string typeIdExtension {get {return _typeIdExtension;} set {_typeIdExtension=value;}}

		[System.Runtime.Serialization.DataMember(Name="realmCode")]
		[XmlAttribute(AttributeName="realmCode")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public string _realmCode;
		[XmlIgnore]
		public string realmCode {get {return _realmCode;} set {_realmCode=value;}}

		[System.Runtime.Serialization.DataMember(Name="nullFlavor")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[XmlAttribute(AttributeName="nullFlavor")]
		public string _nullFlavor;
		[XmlIgnore]
		public string nullFlavor {get {return _nullFlavor;} set {_nullFlavor=value;}}

		[System.Runtime.Serialization.DataMember(Name="serviceEvent")]
		[XmlElement(ElementName = "serviceEvent", Type = typeof(ServiceEvent), IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified)]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public ServiceEvent _serviceEvent;
		/// <summary>
		/// Reading this while _serviceEvent is null stores a new empty ServiceEvent in the
		/// serialized field, so a read alone makes a serviceEvent element appear in output; test
		/// _serviceEvent for null to check presence without that effect.
		/// </summary>
		[XmlIgnore]
		public ServiceEvent serviceEvent {get {if(_serviceEvent==null)_serviceEvent=new ServiceEvent(); return _serviceEvent;} set {_serviceEvent=value;}}
	}
}
