using System;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Collections.Generic;
using MinoTia.HL7.ITS;
using MinoTia.HL7.RIM;
using MinoTia.Types;

namespace MinoTia.HL7.CDA
{
	/// <summary>This class specifies directly involved human and nonhuman entities and their roles for the encounter. Some participants might exist already at the time the encounter takes place, for instance the admitted patient, the attending physician, and the hospital. Other participants are created as a result of the encounter, for instance, the nurse who assessed the patient, the insurance company, or the accident report identifier.</summary>
	/// <remarks>
	/// Represents the CDA complextype Participant1
	/// </remarks>
	[Serializable()]	
	[System.Xml.Serialization.XmlType(TypeName = "Participant1")]
	[System.Runtime.Serialization.DataContractAttribute(Namespace = "urn:hl7-org:v3", Name = "Participant1")]	
	[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
	public class Participant1
	{
		/// <summary>The class name of this element, "Participation" by default.</summary>
		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "type")]
		[System.Runtime.Serialization.DataMemberAttribute(Name = "type")]
		[System.ComponentModel.DefaultValueAttribute("Participation")]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public string _type;
		/// <summary>The code identifying the role that the participation takes on in the respective act, such as author, informant, witness, transcriptionist, verifier etc.Each ClinicalDocument must have an associated author participant.</summary>
		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "typeCode")]
		[System.Runtime.Serialization.DataMemberAttribute(Name = "typeCode")]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public string _typeCode;
		/// <summary>The code that controls how this participation propagates context.</summary>
		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "contextControlCode")]
		[System.Runtime.Serialization.DataMemberAttribute(Name = "contextControlCode")]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public string _contextControlCode;
		/// <summary>This attribute identifies this type of clinical document  by its fixed OID value that is unique based upon its specific template.</summary>
		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "templateId")]
		[System.Runtime.Serialization.DataMemberAttribute(Name = "templateId")]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public string _templateId;
		/// <summary>The root of the type identifier.</summary>
		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "typeIdRoot", DataType = "string")]
		[System.Runtime.Serialization.DataMemberAttribute(Name = "typeIdRoot")]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public string _typeIdRoot;
		/// <summary>From the consolidated CDA standard. Minimum Combination of root and extension must be used for document specific identifier. The root must be a valid UID, if an optional extension attribute is present provide extension as free from internal structure value compliant with UID semantics.</summary>
		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "typeIdExtension", DataType = "string")]
		[System.Runtime.Serialization.DataMemberAttribute(Name = "typeIdExtension")]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public string _typeIdExtension;
		/// <summary>List of authorized realm vocabulary.</summary>
		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "realmCode")]
		[System.Runtime.Serialization.DataMemberAttribute(Name = "realmCode")]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public string _realmCode;
		/// <summary>List of authorized missing-information flavors.</summary>
		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "nullFlavor")]
		[System.Runtime.Serialization.DataMemberAttribute(Name = "nullFlavor")]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public string _nullFlavor;
		/// <summary>
		/// Written as the functionCode element only when the field is non-null, since IsNullable is
		/// false. A null field emits nothing rather than an xsi:nil element.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute(ElementName = "functionCode", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, Type = typeof(CE))]
		[System.Runtime.Serialization.DataMemberAttribute(Name = "functionCode")]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public CE _functionCode;
		/// <summary>When the participant was participating in the act. Author participant must have a time element with a low value (an effective date).</summary>
		[System.Xml.Serialization.XmlElementAttribute(ElementName = "time", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, Type = typeof(IVL_TS))]
		[System.Runtime.Serialization.DataMemberAttribute(Name = "time")]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public IVL_TS _time;
		/// <summary>The details of the entity that performed the particpant role sucha as author: Specification of the participating entity and its roles. Examples include performers of procedures, informants, translators, authors, custodians, and information recipients.</summary>
		[System.Xml.Serialization.XmlElementAttribute(ElementName = "associatedEntity", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, Type = typeof(AssociatedEntity))]
		[System.Runtime.Serialization.DataMemberAttribute(Name = "associatedEntity")]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public AssociatedEntity _associatedEntity;
//type
//	Name:		type
//	Type:		string
//	Required:	False
		[System.Xml.Serialization.XmlIgnore()]
		public string type
		{
			// DefaultValue("Participation") makes the serializer omit the type attribute when it
			// equals that text. The field starts null, so a fresh instance also writes no type
			// attribute.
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
			// Plain pass-through to the serialized field. No check is made that a value is set,
			// even though the header marks it required.
			get { return _typeCode; }
			set { _typeCode = value; }
		}
//contextControlCode
//	Name:		contextControlCode
//	Type:		string
//	Required:	False
		[System.Xml.Serialization.XmlIgnore()]
		public string contextControlCode
		{
			get { return _contextControlCode; }
			set { _contextControlCode = value; }
		}
//templateId
//	Name:		templateId
//	Type:		string
//	Required:	True
		[System.Xml.Serialization.XmlIgnore()]
		public string templateId
		{
			// This templateId is a single string attribute, unlike Performer2, which holds a
			// collection of II elements.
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

/// <include file='./XMLDoc/Complex/Participant1.xml' path='/Participant1/functionCodeType/*'/>
	[System.Xml.Serialization.XmlIgnore()]
	public CE functionCode
	{
		get
		{
			// Any read stores a new empty CE in the serialized field. After that, an empty
			// functionCode element appears in the output.
			if (_functionCode == null)
				_functionCode = new CE();
			return _functionCode;
		}
		set { _functionCode = value; }
	}

/// <include file='./XMLDoc/Complex/Participant1.xml' path='/Participant1/timeType/*'/>
	[System.Xml.Serialization.XmlIgnore()]
	public IVL_TS time
	{
		get
		{
			// Lazily creates and keeps an empty IVL_TS. Check the _time field directly to learn
			// whether a time was really given.
			if (_time == null)
				_time = new IVL_TS();
			return _time;
		}
		set { _time = value; }
	}

/// <include file='./XMLDoc/Complex/Participant1.xml' path='/Participant1/associatedEntityType/*'/>
	[System.Xml.Serialization.XmlIgnore()]
	public AssociatedEntity associatedEntity
	{
		get
		{
			// After the first read, the associatedEntity element is always emitted, even when
			// empty.
			if (_associatedEntity == null)
				_associatedEntity = new AssociatedEntity();
			return _associatedEntity;
		}
		set { _associatedEntity = value; }
	}
	} //end class Participant1
	
	/// <summary>
	/// A plain List of Participant1 with no added members. It exists so the type can be named and
	/// marked Serializable.
	/// </summary>
	[Serializable()]
	[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
	public class Participant1Collection : System.Collections.Generic.List<Participant1>
	{
	} //end class Participant1Collection
} //end namespace MinoTia.HL7.CDA
