using System;
using MinoTia.Types;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using MinoTia.HL7.ITS;
namespace  MinoTia.HL7.CDA
{
	/// <summary>
	///This entity reflects the need to link a product to a manufacturer name and code, a package code, and a text description, which in whole or in part are usually provided by the labeler of the product to a regulatory agency.Use LabeledDrug with acquisition allows to declare acquisition of a Labeled Drug (aka Available Drug).In CDA models packages are considered intrinsic attributes of a Labeled Drug as LabeledDrug and ManufacturedProduct is synonymous.
	/// </summary>
	[Serializable]
	[XmlType(TypeName="LabeledDrug")]
	[DataContract(Namespace="urn:hl7-org:v3",Name="LabeledDrug")]
	[EditorBrowsable(EditorBrowsableState.Advanced)]
	public class LabeledDrug {
		/// <summary>
		/// A null nullFlavor means no attribute is written.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[DataMember(Name="nullFlavor")]
		[XmlAttribute(AttributeName="nullFlavor")]
		public string _nullFlavor;
		/// <summary>
		/// The constructor, not an initializer, sets MMAT, so DefaultValue matches the starting
		/// value and the attribute is omitted until changed.
		/// </summary>
		[DefaultValue(EntityClassManufacturedMaterial.MMAT)]
		[XmlAttribute(AttributeName="classCode")]
		[DataMember(Name="classCode")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public EntityClassManufacturedMaterial _classCode;
		/// <summary>
		/// KIND is set by the constructor; while it stays KIND, DefaultValue keeps determinerCode
		/// out of the XML.
		/// </summary>
		[DataMember(Name="determinerCode")]
		[XmlAttribute(AttributeName="determinerCode")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[DefaultValue(EntityDeterminerDetermined.KIND)]
		public EntityDeterminerDetermined _determinerCode;
		/// <summary>
		/// Order 0 to 4 sets the element sequence realmCode, typeId, templateId, code, name
		/// regardless of declaration order.
		/// </summary>
		[XmlElement(Type=typeof(CS),ElementName="realmCode",Order=0)]
		[DataMember(Name="realmCode",Order=0)]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public MinoTia.Types.Collection<CS> _realmCodeCollection;
		[XmlElement(ElementName="typeId",Order=1)]
		[DataMember(Name="typeId",Order=1)]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public II _typeId;
		[XmlElement(Type=typeof(II),ElementName="templateId",Order=2)]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[DataMember(Name="templateId",Order=2)]
		public MinoTia.Types.Collection<II> _templateIdCollection;
		/// <summary>
		///code identifies the drug being manufactured. The NDC code is traditionally a combination of LabelerCode-ProductCode, there is no active work in manufactured product that considers changing it, though it is absolutely necessary when it comes to communicating about this code to look for related types such as the PackagedProduct NDC and the specific labeling that captures the manufacturer declaration of package formats, as well as the acquisition code described.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[DataMember(Name="code",Order=3)]
		[XmlElement(Type=typeof(CD),ElementName="code",IsNullable=false,Form=System.Xml.Schema.XmlSchemaForm.Qualified,Order=3)]
		public CD _code;
		///<summary>
		///name refers to a full name of a medication as the manufacturer specifies it. The name or concept reresent the manufacturer declaration of identity but that identity needs to be partitioned by semantic/therapeutic use.
		///</summary>
		[DataMember(Name="name",Order=4)]
		[XmlElement(Type=typeof(EN),ElementName="name",IsNullable=false,Form=System.Xml.Schema.XmlSchemaForm.Qualified,Order=4)]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public EN _name;
		/// <summary>
		/// The wrapper properties carry XmlIgnore so only the underscored fields are read and
		/// written by the serializer.
		/// </summary>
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
		public EntityClassManufacturedMaterial classCode {
			get {
				return _classCode;
			} 
			set {
				_classCode = value;
			} 
		}
		[XmlIgnore]
		public EntityDeterminerDetermined determinerCode {
			get {
				return _determinerCode;
			} 
			set {
				_determinerCode = value;
			} 
		}
		[XmlIgnore]
		public MinoTia.Types.Collection<CS> realmCodeCollection {
			get {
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
				// Accessing typeId allocates an empty II, which is then written out as a typeId
				// element.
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
		public CD code {
			get {
				// Reading code stores a new CD, so a drug whose code was only inspected still
				// emits a code element.
				if ((_code == null))
					_code = new CD();
				return _code;
			} 
			set {
				_code = value;
			} 
		}
		[XmlIgnore]
		public EN name {
			get {
				// Reading name creates and keeps an empty EN, which then appears in the output.
				if ((_name == null))
					_name = new EN();
				return _name;
			} 
			set {
				_name = value;
			} 
		}
		/// <summary>
		/// Puts the field values in line with their DefaultValue attributes, so a fresh LabeledDrug
		/// writes neither classCode nor determinerCode.
		/// </summary>
		public LabeledDrug () {
			_classCode = EntityClassManufacturedMaterial.MMAT;
			_determinerCode = EntityDeterminerDetermined.KIND;
		} 
	}
}
