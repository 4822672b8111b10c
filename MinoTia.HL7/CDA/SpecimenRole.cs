using System;
using MinoTia.Types;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using MinoTia.HL7.ITS;
namespace  MinoTia.HL7.CDA
{
	/// <summary>
	///Specimens are the source of observations (values and interpretations) that comprise laboratory test results. Unlike a device specimen role, a specimen is considered a biological entity and not equipment, and therefore has qualification criteria around the type of biological thing that compose that specimen.<p/>Medications and similar target of administrations, such as a vaccination, are not specimens.<p/>In the CDA model, the specimen role allows the description of information about the original specimen from which a laboratory report was prepared.
	/// </summary>
	[Serializable]
	[XmlType(TypeName="SpecimenRole")]
	[DataContract(Namespace="urn:hl7-org:v3",Name="SpecimenRole")]
	[EditorBrowsable(EditorBrowsableState.Advanced)]
	public class SpecimenRole {
		/// <summary>
		/// Left null, the nullFlavor attribute is not written at all.
		/// </summary>
		[XmlAttribute(AttributeName="nullFlavor")]
		[DataMember(Name="nullFlavor")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public string _nullFlavor;
		/// <summary>
		/// No initializer or constructor sets this field, so a new instance starts at the enum's
		/// zero member; DefaultValue only tells XmlSerializer to skip the attribute when the value
		/// equals SPEC.
		/// </summary>
		[XmlAttribute(AttributeName="classCode")]
		[DataMember(Name="classCode")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[DefaultValue(RoleClassSpecimen.SPEC)]
		public RoleClassSpecimen _classCode;
		/// <summary>
		/// Order values 0 to 4 fix the element sequence for both XmlSerializer and the data
		/// contract; once any element carries an Order, every XmlElement in the type needs one.
		/// </summary>
		[DataMember(Name="realmCode",Order=0)]
		[XmlElement(Type=typeof(CS),ElementName="realmCode",Order=0)]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public MinoTia.Types.Collection<CS> _realmCodeCollection;
		[DataMember(Name="typeId",Order=1)]
		[XmlElement(ElementName="typeId",Order=1)]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public II _typeId;
		[DataMember(Name="templateId",Order=2)]
		[XmlElement(Type=typeof(II),ElementName="templateId",Order=2)]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public MinoTia.Types.Collection<II> _templateIdCollection;
		/// <summary>
		/// Each II in the collection becomes its own repeated id element rather than a wrapping
		/// list element.
		/// </summary>
		[DataMember(Name="id",Order=3)]
		[XmlElement(Type=typeof(II),ElementName="id",IsNullable=false,Form=System.Xml.Schema.XmlSchemaForm.Qualified,Order=3)]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public MinoTia.Types.Collection<II> _idCollection;
		///<summary>
		///Participation may fulfill the kind of RIM entailment to playing entity, because a PlayingEntity object as such would be meaningless in HL7 CDA outside of a participation.
		///</summary>
		[DataMember(Name="specimenPlayingEntity",Order=4)]
		[XmlElement(Type=typeof(PlayingEntity),ElementName="specimenPlayingEntity",IsNullable=false,Form=System.Xml.Schema.XmlSchemaForm.Qualified,Order=4)]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public PlayingEntity _specimenPlayingEntity;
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
		public RoleClassSpecimen classCode {
			get {
				return _classCode;
			} 
			set {
				_classCode = value;
			} 
		}
		/// <summary>
		/// These wrapper properties are XmlIgnore so the public fields alone drive serialization
		/// and each element is not written twice.
		/// </summary>
		[XmlIgnore]
		public MinoTia.Types.Collection<CS> realmCodeCollection {
			get {
				// Reading the property creates an empty collection, so code that only checks the
				// field for null sees a different state than code that has touched the property.
				if ((_realmCodeCollection == null))
					_realmCodeCollection = new MinoTia.Types.Collection<CS>();
				return _realmCodeCollection;
			} 
			set {
				_realmCodeCollection = value;
			} 
		}
		[XmlIgnore]
		public II typeId {
			get {
				// Reading typeId creates an empty II that the serializer will then write as a
				// typeId element, so merely inspecting the property changes the output.
				if ((_typeId == null))
					_typeId = new II();
				return _typeId;
			} 
			set {
				_typeId = value;
			} 
		}
		[XmlIgnore]
		public MinoTia.Types.Collection<II> templateIdCollection {
			get {
				if ((_templateIdCollection == null))
					_templateIdCollection = new MinoTia.Types.Collection<II>();
				return _templateIdCollection;
			} 
			set {
				_templateIdCollection = value;
			} 
		}
		[XmlIgnore]
		public MinoTia.Types.Collection<II> idCollection {
			get {
				if ((_idCollection == null))
					_idCollection = new MinoTia.Types.Collection<II>();
				return _idCollection;
			} 
			set {
				_idCollection = value;
			} 
		}
		[XmlIgnore]
		public PlayingEntity specimenPlayingEntity {
			get {
				// Same lazy creation: a read alone leaves a non-null specimenPlayingEntity that
				// will be serialized.
				if ((_specimenPlayingEntity == null))
					_specimenPlayingEntity = new PlayingEntity();
				return _specimenPlayingEntity;
			} 
			set {
				_specimenPlayingEntity = value;
			} 
		}
	}
}
