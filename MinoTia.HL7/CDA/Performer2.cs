using System;
using MinoTia.HL7.ITS;
using MinoTia.Types;

namespace MinoTia.HL7.CDA
{
	/// <summary>A performer is a person or organization present during the preparation of the [ClinicalDocument|Clinical Document], but was not the legal authenticator.</summary>
	/// <remarks>
	/// Represents the CDA complextype Performer2
	/// </remarks>
	[Serializable()]
	[System.Xml.Serialization.XmlType(TypeName = "Performer2")]
	[System.Runtime.Serialization.DataContractAttribute(Namespace = "urn:hl7-org:v3", Name = "Performer2")]
	[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
	public class Performer2
	{
		/// <summary>Missing information attribute</summary>
		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "nullFlavor")]
		[System.Runtime.Serialization.DataMemberAttribute(Name = "nullFlavor")]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public string _nullFlavor;
		/// <summary>The type of participation, physical performer by default.</summary>
		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "typeCode")]
		[System.Runtime.Serialization.DataMemberAttribute(Name = "typeCode")]
		[System.ComponentModel.DefaultValueAttribute(ParticipationPhysicalPerformer.PRF)]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public ParticipationPhysicalPerformer _typeCode;
		/// <summary>The realm codes that apply to this performer.</summary>
		[System.Xml.Serialization.XmlElementAttribute(ElementName = "realmCode", Order = 0, Type = typeof(CS))]
		[System.Runtime.Serialization.DataMemberAttribute(Order = 0, Name = "realmCode")]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public Types.Collection<CS> _realmCodeCollection;
		/// <summary>The combination of the OID and extension values are a unique specific class (TEMPLATE)of clinical document.</summary>
		[System.Xml.Serialization.XmlElementAttribute(ElementName = "typeId", Order = 1)]
		[System.Runtime.Serialization.DataMemberAttribute(Order = 1, Name = "typeId")]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public II _typeId;
		/// <summary>Unique identifier that is specific for a clinical summary, TEMPLATE--Must support.</summary>
		[System.Xml.Serialization.XmlElementAttribute(ElementName = "templateId", Type = typeof(II), Order = 2)]
		[System.Runtime.Serialization.DataMemberAttribute(Order = 2, Name = "templateId")]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public Types.Collection<HL7.ITS.II> _templateIdCollection;
		/// <summary>The timeframe that is associated with the healthcare data in this summary.</summary>
		[System.Xml.Serialization.XmlElementAttribute(ElementName = "time", Order = 3, Form = System.Xml.Schema.XmlSchemaForm.Qualified, Type = typeof(IVL_TS))]
		[System.Runtime.Serialization.DataMemberAttribute(Order = 3, Name = "time")]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public IVL_TS _time;
		/// <summary>The mode in which the performer participated.</summary>
		[System.Xml.Serialization.XmlElementAttribute(ElementName = "modeCode", Order = 4, Form = System.Xml.Schema.XmlSchemaForm.Qualified, Type = typeof(CE))]
		[System.Runtime.Serialization.DataMemberAttribute(Order = 4, Name = "modeCode")]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public CE _modeCode;
		/// <summary>The performer entity of this clinical document--Required..</summary>
		[System.Xml.Serialization.XmlElementAttribute(ElementName = "assignedEntity", Order = 5, Form = System.Xml.Schema.XmlSchemaForm.Qualified, Type = typeof(AssignedEntity))]
		[System.Runtime.Serialization.DataMemberAttribute(Order = 5, Name = "assignedEntity")]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public AssignedEntity _assignedEntity;

//////////////////////////////////////////////////////////////////////
//nullFlavor
//	Name:		nullFlavor
//	Type:		string
//	Required:	False
		[System.Xml.Serialization.XmlIgnore()]
		public string nullFlavor
		{
			// Stored as-is and written as the nullFlavor attribute. A null value leaves the
			// attribute out of the output.
			get { return _nullFlavor; }
			set { _nullFlavor = value; }
		}
//typeCode
//	Name:		typeCode
//	Type:		ParticipationPhysicalPerformer
//	Required:	True
		[System.Xml.Serialization.XmlIgnore()]
		public ParticipationPhysicalPerformer typeCode
		{
			// The serializer writes only the public field. Because the field carries a
			// DefaultValue of PRF, a value equal to PRF is left out of the XML. On reading, a
			// missing attribute leaves the field at the enum's zero value rather than at PRF.
			get { return _typeCode; }
			set { _typeCode = value; }
		}
/// <include file='./XMLDoc/Complex/Performer2.xml' path='/Performer2/realmCodeType/*'/>
	[System.Xml.Serialization.XmlIgnore()]
	public Types.Collection<CS> realmCodeCollection
	{
		// Assigning null is allowed. The next get replaces it with a new empty collection, so
		// callers never see null here.
		set { _realmCodeCollection = value; }
		get
		{
			// Lazy creation means any read of this property leaves a non-null field behind. The
			// realmCode elements come from that field, so reading alone does not add elements;
			// only items added to the collection do.
			if (_realmCodeCollection == null)
				_realmCodeCollection = new Types.Collection<CS>();
			return _realmCodeCollection;
		}
	}

/// <include file='./XMLDoc/Complex/Performer2.xml' path='/Performer2/typeIdType/*'/>
	[System.Xml.Serialization.XmlIgnore()]
	public II typeId
	{
		// The getter never returns null. It creates and keeps an empty II on first read. The kept
		// instance is in the field, which is what gets serialized, so a plain read can put an
		// empty typeId element into the output.
		get
		{
			if (_typeId == null)
				_typeId = new II();
			return _typeId;
		}
		// Null clears the field, but the next get recreates an empty II. Clear by assignment only
		// when no further reads happen before serializing.
		set { _typeId = value; }
	}

/// <include file='./XMLDoc/Complex/Performer2.xml' path='/Performer2/templateIdType/*'/>
	[System.Xml.Serialization.XmlIgnore()]
	public Types.Collection<II> templateIdCollection
	{
		// Same rule as realmCodeCollection: a null set is undone by the next get.
		set { _templateIdCollection = value; }
		get
		{
			if (_templateIdCollection == null)
				_templateIdCollection = new Types.Collection<II>();
			return _templateIdCollection;
		}
	}

/// <include file='./XMLDoc/Complex/Performer2.xml' path='/Performer2/timeType/*'/>
	[System.Xml.Serialization.XmlIgnore()]
	public IVL_TS time
	{
		// Reading time to test it creates and keeps an empty IVL_TS. Inspect the _time field
		// instead when absence matters.
		get
		{
			if (_time == null)
				_time = new IVL_TS();
			return _time;
		}
		set { _time = value; }
	}

/// <include file='./XMLDoc/Complex/Performer2.xml' path='/Performer2/modeCodeType/*'/>
	[System.Xml.Serialization.XmlIgnore()]
	public CE modeCode
	{
		// Lazily creates and keeps an empty CE, so it shows up in the XML after any read.
		get
		{
			if (_modeCode == null)
				_modeCode = new CE();
			return _modeCode;
		}
		set { _modeCode = value; }
	}

/// <include file='./XMLDoc/Complex/Performer2.xml' path='/Performer2/assignedEntityType/*'/>
	[System.Xml.Serialization.XmlIgnore()]
	public AssignedEntity assignedEntity
	{
		// The element order in this class is fixed by Order 0 through 5 on the fields. A new
		// element field needs its own Order, or the serializer rejects the mix.
		get
		{
			// First read stores a new empty AssignedEntity. From then on the assignedEntity
			// element is emitted even if nothing was filled in.
			if (_assignedEntity == null)
				_assignedEntity = new AssignedEntity();
			return _assignedEntity;
		}
		set { _assignedEntity = value; }
	}
	} //end class Performer2
} //end namespace MinoTia.HL7.CDA
