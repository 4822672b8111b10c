/*
 * Models a manufactured material entity for XmlSerializer and DataContractSerializer, which work
 * on its public fields. nullFlavor, classCode and determinerCode become XML attributes, and six
 * fields become child elements in the order realmCode, typeId, templateId, code, name,
 * lotNumberText. Each field has an XmlIgnore property over it. The properties for reference types
 * never return null, because the first read stores a new empty object, which the serializer then
 * writes as an element.
 */
namespace MinoTia.HL7.RIM
{
	using System;
	using System.ComponentModel;
	using System.Runtime.Serialization;
	using MinoTia.HL7.ITS;
	using MinoTia.Types;
	using System.Xml;
	using System.Xml.Schema;
	using System.Xml.Serialization;

	[Serializable]
	[DataContract (Namespace="urn:hl7-org:v3", Name="Material")]
	[XmlType (TypeName="Material")]
	[EditorBrowsable (EditorBrowsableState.Advanced)]
		public class Material
	{
		#region Data Members

			[EditorBrowsable (EditorBrowsableState.Advanced)]
			[XmlAttribute (AttributeName="nullFlavor")]
			[DataMember(Name="nullFlavor")]
			public System.String _nullFlavor;
	
			/// <summary>
			/// This field is not initialized, so a new instance holds the enum's zero value. The
			/// attribute is left out on write only while the field equals MMAT, its DefaultValue.
			/// </summary>
			[DataMember(Name = "classCode")]
			[DefaultValue(ITS.EntityClassManufacturedMaterial.Val_MMAT)]
			[EditorBrowsable (EditorBrowsableState.Advanced)]
			[XmlAttribute (AttributeName="classCode")]
			public ITS.EntityClassManufacturedMaterial _classCode;
	
			/// <summary>
			/// This likewise starts at the enum's zero value and is left out on write only while it
			/// equals KIND.
			/// </summary>
			[DataMember(Name = "determinerCode")]
			[DefaultValue(ITS.EntityDeterminerDetermined.Val_KIND)]
			[EditorBrowsable (EditorBrowsableState.Advanced)]
			[XmlAttribute (AttributeName="determinerCode")]
			public ITS.EntityDeterminerDetermined _determinerCode;
	
			/// <summary>
			/// Order runs 0 through 5 over the element fields. XmlSerializer rejects the type if
			/// any element member lacks Order once one has it, so new element fields must be
			/// numbered as well.
			/// </summary>
			[System.Xml.Serialization.XmlElement(Type = typeof(MinoTia.HL7.ITS.CS), ElementName = "realmCode", Order = 0)]
			[EditorBrowsable (EditorBrowsableState.Advanced)]
			[DataMember(Order=0, Name = "realmCode")]				
			public Collection<CS> _realmCodeCollection;
	
			[DataMember(Order=1, Name = "typeId")]
			[XmlElement(Order = 1, ElementName = "typeId")]
			[EditorBrowsable (EditorBrowsableState.Advanced)]
			public II _typeId;
	
			[System.Xml.Serialization.XmlElement(Type = typeof(MinoTia.HL7.ITS.II), ElementName = "templateId", Order = 2)]
			[EditorBrowsable (EditorBrowsableState.Advanced)]
			[DataMember(Order=2, Name = "templateId")]				
			public Collection<II> _templateIdCollection;
			
			/// <summary>
			/// With IsNullable=false, a null code is left out rather than written as a nil element.
			/// </summary>
			[EditorBrowsable (EditorBrowsableState.Advanced)]
			[XmlElement(ElementName = "code", Type = typeof(MinoTia.HL7.ITS.CD), IsNullable = false, Form = XmlSchemaForm.Qualified, Order=3)]
			[DataMember(Order=3, Name = "code")]				
			public MinoTia.HL7.ITS.CD _code;
				
			[EditorBrowsable (EditorBrowsableState.Advanced)]
			[XmlElement(ElementName = "name", Type = typeof(MinoTia.HL7.ITS.EN), IsNullable = false, Form = XmlSchemaForm.Qualified, Order=4)]
			[DataMember(Order=4, Name = "name")]				
			public MinoTia.HL7.ITS.EN _name;
				
			[EditorBrowsable (EditorBrowsableState.Advanced)]
			[XmlElement(ElementName = "lotNumberText", Type = typeof(MinoTia.HL7.ITS.ST), IsNullable = false, Form = XmlSchemaForm.Qualified, Order=5)]
			[DataMember(Order=5, Name = "lotNumberText")]				
			public MinoTia.HL7.ITS.ST _lotNumberText;
				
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
				public ITS.EntityClassManufacturedMaterial classCode
				{
					get
					{
						return _classCode;
					}
					set
					{
						_classCode = value;
					}
				}
	
				[XmlIgnore]
				public ITS.EntityDeterminerDetermined determinerCode
				{
					get
					{
						return _determinerCode;
					}
					set
					{
						_determinerCode = value;
					}
				}
	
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
				/// Reading code turns a null field into an empty CD, after which a code element is
				/// written. Test _code for null to check presence without that side effect.
				/// </summary>
				[XmlIgnore]
				public MinoTia.HL7.ITS.CD code
				{
					get
					{
						if (_code == null)
							_code = new MinoTia.HL7.ITS.CD();

						return _code;
					}
					set
					{
						_code = value;
					}
				}
	
				[XmlIgnore]
				public MinoTia.HL7.ITS.EN name
				{
					get
					{
						if (_name == null)
							_name = new MinoTia.HL7.ITS.EN();

						return _name;
					}
					set
					{
						_name = value;
					}
				}
	
				/// <summary>
				/// This uses the same lazy creation as code, so reading lotNumberText alone makes
				/// an empty lotNumberText element appear in the output.
				/// </summary>
				[XmlIgnore]
				public MinoTia.HL7.ITS.ST lotNumberText
				{
					get
					{
						if (_lotNumberText == null)
							_lotNumberText = new MinoTia.HL7.ITS.ST();

						return _lotNumberText;
					}
					set
					{
						_lotNumberText = value;
					}
				}
	
		#endregion Properties
	
	}
}
