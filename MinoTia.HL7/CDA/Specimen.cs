/*
 * Maps a CDA specimen participation to and from XML and data-contract form. nullFlavor and
 * typeCode are attributes, and realmCode, typeId, templateId and specimenRole are ordered child
 * elements. Public underscore fields carry the serializer attributes, and XmlIgnore properties
 * wrap them and create missing child values on first read. SpecimenCollection is a List of these
 * with no added members.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Runtime.Serialization;
using MinoTia.HL7.DataTypes;
using MinoTia.HL7.ITS;
using MinoTia.Types;

namespace MinoTia.HL7.CDA
{
	[Serializable]
	[System.Xml.Serialization.XmlTypeAttribute(TypeName="Specimen")]
	[DataContract(Namespace="urn:hl7-org:v3", Name="Specimen")]
	[EditorBrowsable(EditorBrowsableState.Advanced)]
	public class Specimen
	{
		[XmlAttribute("nullFlavor")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[DataMember(Name="nullFlavor")]
		public string _nullFlavor;

		[XmlIgnore]
		public string nullFlavor
		{
			get
			{
				return this._nullFlavor;
			}
			set
			{ 
				this._nullFlavor = value; 
			}
		}

		/// <summary>
		/// XmlSerializer omits typeCode when the value equals SPC, the value a new instance starts
		/// with.
		/// </summary>
		[XmlAttribute("typeCode")]
		[DefaultValue(ParticipationType.SPC)]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[DataMember(Name="typeCode")]
		public ParticipationType _typeCode = ParticipationType.SPC;

		/// <summary>
		/// The SPC starting value comes from the field initializer, which DataContractSerializer
		/// does not run. An instance it deserializes without typeCode therefore holds the enum's
		/// default value instead.
		/// </summary>
		[XmlIgnore]
		public ParticipationType typeCode
		{
			get
			{
				return this._typeCode;
			}
			set
			{ 
				this._typeCode = value; 
			}
		}

		[XmlElement(ElementName="realmCode", Type=typeof(CS), Order=0)]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[DataMember(Name="realmCode", Order=0)]
		public Collection<CS> _realmCodeCollection;

		[XmlIgnore]
		public Collection<CS> realmCodeCollection
		{
			get
			{
				if (this._realmCodeCollection == null) this._realmCodeCollection = new Collection<CS>();
				return this._realmCodeCollection;
			}
			set
			{ 
				this._realmCodeCollection = value; 
			}
		}

		[XmlElement(ElementName="typeId", Order=1)]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[DataMember(Name="typeId",Order=1)]
		public II _typeId;

		[XmlIgnore]
		public II typeId
		{
			get
			{
				if ((object) this._typeId == null) this._typeId = new II();
				return this._typeId;
			}
			set
			{ 
				this._typeId = value; 
			}
		}

		[XmlElement("templateId", Type=typeof(II), Order=2)]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[DataMember(Name="templateId", Order=2)]
		public Collection<II> _templateIdCollection;

		[XmlIgnore]
		public Collection<II> templateIdCollection
		{
			get
			{
				if (this._templateIdCollection == null) this._templateIdCollection = new Collection<II>();
				return this._templateIdCollection;
			}
			set
			{ 
				this._templateIdCollection = value; 
			}
		}

		[XmlElement(ElementName="specimenRole", Type=typeof(SpecimenRole), IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Order=3)]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[DataMember(Name="specimenRole", Order=3)]
		public SpecimenRole _specimenRole;

		[XmlIgnore]
		public SpecimenRole specimenRole
		{
			get
			{
				// Reading specimenRole stores a new SpecimenRole when none is set. Because the
				// field is then non-null, XmlSerializer writes a specimenRole element even if
				// nothing was filled in.
				if (this._specimenRole == null) this._specimenRole = new SpecimenRole();
				return this._specimenRole;
			}
			set
			{ 
				this._specimenRole = value; 
			}
		}
	}
  

	/// <summary>
	/// Derives from List&lt;Specimen&gt; without adding members. The Serializable mark lets it take
	/// part in binary serialization, which also requires Specimen to be serializable.
	/// </summary>
	[Serializable]
	[EditorBrowsable(EditorBrowsableState.Advanced)]
	public class SpecimenCollection : List<Specimen>
	{
	}
}
