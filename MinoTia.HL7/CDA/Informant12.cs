/*
 * Models an informant participation whose public fields are what XmlSerializer and
 * DataContractSerializer actually read and write: three values as XML attributes and five child
 * elements in a fixed order. The properties are XmlIgnore wrappers over those fields. The
 * reference-typed properties create an empty value on first read, and that value is then
 * serialized as an element.
 */
namespace MinoTia.HL7.CDA
{
	using System;
	using System.ComponentModel;
	using System.Runtime.Serialization;
	using System.Xml.Schema;
	using System.Xml.Serialization;

	using MinoTia.HL7.ITS;
	using MinoTia.Types;

	/// <summary>
	/// The Informant12 class.
	/// </summary>
	[Serializable]
	[DataContract(Namespace = "urn:hl7-org:v3", Name = "Informant12")]
	[XmlType(TypeName = "Informant12")]
	[EditorBrowsable (EditorBrowsableState.Advanced)]
			public class Informant12
		{

		#region Data Members
	
			[EditorBrowsable (EditorBrowsableState.Advanced)]
			[XmlAttribute(AttributeName = "nullFlavor")]
			[DataMember(Name = "nullFlavor")]
			public System.String _nullFlavor;
				
			/// <summary>
			/// A typeCode equal to the DefaultValue is left out on write. The field starts at that
			/// value, INF.
			/// </summary>
			[DataMember(Name = "typeCode")]
			[DefaultValue(ITS.ParticipationType.Val_INF)]
			[EditorBrowsable (EditorBrowsableState.Advanced)]
			[XmlAttribute(AttributeName = "typeCode")]
			public ITS.ParticipationType _typeCode = ITS.ParticipationType.Val_INF;
	
			/// <summary>
			/// This has a DefaultValue but no initializer, so a new instance starts at the enum's
			/// zero value. XmlSerializer leaves the attribute out on write only while the field
			/// equals OP.
			/// </summary>
			[DataMember(Name = "contextControlCode")]
			[DefaultValue(ITS.ContextControl.Val_OP)]
			[EditorBrowsable (EditorBrowsableState.Advanced)]
			[XmlAttribute(AttributeName = "contextControlCode")]
			public ITS.ContextControl _contextControlCode;
	
			/// <summary>
			/// All five element fields carry an Order, written as realmCode, typeId, templateId,
			/// assignedEntity, mutualRelation. Once any element member has Order, XmlSerializer
			/// requires it on every element member, so a new element field needs its own Order too.
			/// </summary>
			[DataMember(Order=0, Name = "realmCode")]				
			[EditorBrowsable (EditorBrowsableState.Advanced)]
			[System.Xml.Serialization.XmlElement(Type = typeof(MinoTia.HL7.ITS.CS), ElementName = "realmCode", Order = 0)]
			public Collection<CS> _realmCodeCollection;
	
			[DataMember(Order=1, Name = "typeId")]
			[XmlElement(Order = 1, ElementName = "typeId")]
			[EditorBrowsable (EditorBrowsableState.Advanced)]
			public II _typeId;
	
			[DataMember(Order=2, Name = "templateId")]				
			[EditorBrowsable (EditorBrowsableState.Advanced)]
			[System.Xml.Serialization.XmlElement(Type = typeof(MinoTia.HL7.ITS.II), ElementName = "templateId", Order = 2)]
			public Collection<HL7.ITS.II> _templateIdCollection;
	
			[DataMember(Order=3, Name = "assignedEntity")]				
			[EditorBrowsable (EditorBrowsableState.Advanced)]
			[System.Xml.Serialization.XmlElement(Type = typeof(AssignedEntity), ElementName = "assignedEntity", Form = System.Xml.Schema.XmlSchemaForm.Qualified, Order = 3)]
			public AssignedEntity _assignedEntity;
	
			[DataMember(Order=4, Name = "mutualRelation")]				
			[EditorBrowsable (EditorBrowsableState.Advanced)]
			[System.Xml.Serialization.XmlElement(Type = typeof(RelatedEntity), ElementName = "mutualRelation", Form = System.Xml.Schema.XmlSchemaForm.Qualified, Order = 4)]
			public RelatedEntity _mutualRelation;
				
	
		#endregion Data Members

		#region Properties
	
			[XmlIgnore]
			public System.String nullFlavor
				{
					get {
						return _nullFlavor;
					}
					
					set {
						_nullFlavor = value;
					}
				}
	
				[XmlIgnore]
				public ITS.ParticipationType typeCode
				{
					get
					{
						return _typeCode;
					}
					set
					{
						_typeCode = value;
					}
				}
	
				[XmlIgnore]
				public ITS.ContextControl contextControlCode
				{
					get
					{
						return _contextControlCode;
					}
					set
					{
						_contextControlCode = value;
					}
				}
	
				/// <summary>
				/// This never returns null, because the first read stores an empty collection. That
				/// collection writes no realmCode elements until items are added.
				/// </summary>
				[XmlIgnore]
			public Collection<CS> realmCodeCollection
				{
					get {
						if(_realmCodeCollection == null)
							_realmCodeCollection = new Collection<HL7.ITS.CS>();
						return _realmCodeCollection;
					}
						
					set {
						_realmCodeCollection = value;
					}
				}
	
				/// <summary>
				/// Reading typeId stores an empty II, after which a typeId element is written.
				/// Check _typeId directly to test presence without creating one.
				/// </summary>
				[XmlIgnore]
				public MinoTia.HL7.ITS.II typeId
				{
					get
					{
						if(_typeId == null)
							_typeId = new II();
						return _typeId;
					}
					set
					{
						_typeId = value;
					}
				}
	
				[XmlIgnore]
			public Collection<II> templateIdCollection
				{
					get {
						if(_templateIdCollection == null)
							_templateIdCollection = new Collection<HL7.ITS.II>();
						return _templateIdCollection;
					}
						
					set {
						_templateIdCollection = value;
					}
				}
	
				/// <summary>
				/// The first read stores an empty AssignedEntity, so from then on an assignedEntity
				/// element is always serialized.
				/// </summary>
				[XmlIgnore]
			public AssignedEntity assignedEntity
				{
					get
					{
						if(_assignedEntity == null)
							_assignedEntity = new AssignedEntity();	
						return _assignedEntity;
					}
					set
					{
						_assignedEntity = value;
					}
				}
	
				/// <summary>
				/// This uses the same lazy creation, so a read alone adds an empty mutualRelation
				/// element to the output.
				/// </summary>
				[XmlIgnore]
			public RelatedEntity mutualRelation
				{
					get
					{
						if(_mutualRelation == null)
							_mutualRelation = new RelatedEntity();	
						return _mutualRelation;
					}
					set
					{
						_mutualRelation = value;
					}
				}
	
		#endregion Properties
	}
}
