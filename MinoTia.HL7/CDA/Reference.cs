/*
 * Maps a CDA reference entry: a link from the containing act to an act held outside the document.
 * The class can hold that act in four child fields: externalAct, externalObservation,
 * externalProcedure and externalDocument. As in the other CDA classes, public underscore fields
 * carry the XmlSerializer and DataContract mapping and the XmlIgnore properties wrap them, with
 * reference-typed getters creating empty values on first read. typeCode is the one member driven
 * by XmlSerializer's Specified convention: its setter raises a flag field, and the attribute is
 * written only while that flag is true. ReferenceCollection is a plain list of these entries with
 * nothing added.
 */
namespace MinoTia.HL7.CDA
{
	#region Using Directives

	using System;
	using System.Xml;
	using System.Xml.Serialization;
	using System.Xml.Schema;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Runtime.Serialization;


	using MinoTia.Types;
	using MinoTia.HL7;
	using MinoTia.HL7.ITS;
	using MinoTia.HL7.Serialization;

	#endregion

	#region Classes

	/// <summary>
	/// Pointer to an act external to the CDA document referenced.
	/// </summary>
	[global::System.SerializableAttribute()]
	[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Advanced)]
	[global::System.Xml.Serialization.XmlType(TypeName="Reference")]
	[global::System.Runtime.Serialization.DataContract(Name="Reference", Namespace="urn:hl7-org:v3")]
	public class Reference
	{
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		[global::System.Xml.Serialization.XmlAttribute(AttributeName="nullFlavor")]
		[global::System.Runtime.Serialization.DataMember(IsRequired=false, Name="nullFlavor")]
		public string _nullFlavor;

		/// <summary>
		/// Has no DefaultValue and no initializer, so a new Reference holds the enum's zero value.
		/// Whether the attribute is written depends only on _typeCodeSpecified.
		/// </summary>
		[global::System.Xml.Serialization.XmlAttribute(AttributeName="typeCode")]
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		[global::System.Runtime.Serialization.DataMember(IsRequired=false, Name="typeCode")]
		public MinoTia.HL7.ITS.x_ActRelationshipExternalReference _typeCode;

		/// <summary>
		/// XmlSerializer pairs a member with a bool named after it plus Specified. When this is
		/// false the typeCode attribute is left out, and when the attribute is read from XML the
		/// serializer sets it to true. Assigning _typeCode directly does not raise it, so go
		/// through the typeCode property. DataContractSerializer does not use this flag.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnore()]
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public bool _typeCodeSpecified;

		[global::System.Xml.Serialization.XmlElement(Type=typeof(global::MinoTia.HL7.ITS.CS), ElementName = "realmCode", Order = 0)]
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		[global::System.Runtime.Serialization.DataMember(IsRequired=false, Name="realmCode", Order = 0)]
		public MinoTia.Types.Collection<MinoTia.HL7.ITS.CS> _realmCodeCollection;

		[global::System.Xml.Serialization.XmlElement(ElementName = "typeId", Order = 1)]
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		[global::System.Runtime.Serialization.DataMember(IsRequired=false, Name="typeId", Order = 1)]
		public MinoTia.HL7.ITS.II _typeId;

		[global::System.Xml.Serialization.XmlElement(Type=typeof(global::MinoTia.HL7.ITS.II), ElementName = "templateId", Order = 2)]
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		[global::System.Runtime.Serialization.DataMember(IsRequired=false, Name="templateId", Order = 2)]
		public MinoTia.Types.Collection<MinoTia.HL7.ITS.II> _templateIdCollection;

		/// <summary>
		/// Order 3 places this element after templateId and before the external children.
		/// </summary>
		[global::System.Xml.Serialization.XmlElement(Type=typeof(global::MinoTia.HL7.ITS.BL), ElementName = "seperatableInd", IsNullable = false, Form = XmlSchemaForm.Qualified, Order = 3)]
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		[global::System.Runtime.Serialization.DataMember(IsRequired=false, Name="seperatableInd", Order = 3)]
		public MinoTia.HL7.ITS.BL _seperatableInd;

		/// <summary>
		/// The external children are separate fields written in Order 4 to 7. Each non-null one is
		/// written, independent of the others.
		/// </summary>
		[global::System.Xml.Serialization.XmlElement(Type=typeof(global::MinoTia.HL7.CDA.ExternalAct), ElementName = "externalAct", IsNullable = false, Form = XmlSchemaForm.Qualified, Order = 4)]
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		[global::System.Runtime.Serialization.DataMember(IsRequired=false, Name="externalAct", Order = 4)]
		public ExternalAct _externalAct;

		/// <summary>
		/// IsNullable is not given here, unlike externalAct, but XmlElement defaults it to false,
		/// so a null field is likewise omitted.
		/// </summary>
		[global::System.Xml.Serialization.XmlElement(Type=typeof(global::MinoTia.HL7.CDA.ExternalObservation), ElementName = "externalObservation", Form = XmlSchemaForm.Qualified, Order = 5)]
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		[global::System.Runtime.Serialization.DataMember(IsRequired=false, Name="externalObservation", Order = 5)]
		public ExternalObservation _externalObservation;

		[global::System.Xml.Serialization.XmlElement(Type=typeof(global::MinoTia.HL7.CDA.ExternalProcedure), ElementName = "externalProcedure", Form = XmlSchemaForm.Qualified, Order = 6)]
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		[global::System.Runtime.Serialization.DataMember(IsRequired=false, Name="externalProcedure", Order = 6)]
		public ExternalProcedure _externalProcedure;

		[global::System.Xml.Serialization.XmlElement(Type=typeof(global::MinoTia.HL7.CDA.ExternalDocument), ElementName = "externalDocument", Form = XmlSchemaForm.Qualified, Order = 7)]
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		[global::System.Runtime.Serialization.DataMember(IsRequired=false, Name="externalDocument", Order = 7)]
		public ExternalDocument _externalDocument;

		[global::System.Xml.Serialization.XmlIgnore()]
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

		[global::System.Xml.Serialization.XmlIgnore()]
		public MinoTia.HL7.ITS.x_ActRelationshipExternalReference typeCode
		{
			get
			{
				return this._typeCode;
			}
			set
			{
				this._typeCode = value;
				// Raising the flag here is what makes the attribute appear on output. No property
				// lowers it again; only assigning _typeCodeSpecified directly does.
				this._typeCodeSpecified = true;
			}
		}

		[global::System.Xml.Serialization.XmlIgnore()]
		public MinoTia.Types.Collection<MinoTia.HL7.ITS.CS> realmCodeCollection
		{
			get
			{
				if (_realmCodeCollection == null) this._realmCodeCollection = new MinoTia.Types.Collection<MinoTia.HL7.ITS.CS>();
				return this._realmCodeCollection;
			}
			set
			{
				this._realmCodeCollection = value;
			}
		}

		[global::System.Xml.Serialization.XmlIgnore()]
		public MinoTia.HL7.ITS.II typeId
		{
			get
			{
				if (this._typeId == null) this._typeId = new MinoTia.HL7.ITS.II();
				return this._typeId;
			}
			set
			{
				this._typeId = value;
			}
		}

		[global::System.Xml.Serialization.XmlIgnore()]
		public MinoTia.Types.Collection<MinoTia.HL7.ITS.II> templateIdCollection
		{
			get
			{
				if (_templateIdCollection == null) this._templateIdCollection = new MinoTia.Types.Collection<MinoTia.HL7.ITS.II>();
				return this._templateIdCollection;
			}
			set
			{
				this._templateIdCollection = value;
			}
		}

		[global::System.Xml.Serialization.XmlIgnore()]
		public MinoTia.HL7.ITS.BL seperatableInd
		{
			get
			{
				// Reading seperatableInd creates an empty BL, and that element is then serialized
				// even though no value was given.
				if (this._seperatableInd == null) this._seperatableInd = new MinoTia.HL7.ITS.BL();
				return this._seperatableInd;
			}
			set
			{
				this._seperatableInd = value;
			}
		}

		[global::System.Xml.Serialization.XmlIgnore()]
		public MinoTia.HL7.CDA.ExternalAct externalAct
		{
			get
			{
				// Reading any of the four external getters stores an empty child. For example,
				// reading externalAct just to test it leaves an empty externalAct that is then
				// written alongside whichever child was actually set.
				if (this._externalAct == null) this._externalAct = new MinoTia.HL7.CDA.ExternalAct();
				return this._externalAct;
			}
			set
			{
				this._externalAct = value;
			}
		}

		[global::System.Xml.Serialization.XmlIgnore()]
		public MinoTia.HL7.CDA.ExternalObservation externalObservation
		{
			get
			{
				if (this._externalObservation == null) this._externalObservation = new MinoTia.HL7.CDA.ExternalObservation();
				return this._externalObservation;
			}
			set
			{
				this._externalObservation = value;
			}
		}

		[global::System.Xml.Serialization.XmlIgnore()]
		public MinoTia.HL7.CDA.ExternalProcedure externalProcedure
		{
			get
			{
				if (this._externalProcedure == null) this._externalProcedure = new MinoTia.HL7.CDA.ExternalProcedure();
				return this._externalProcedure;
			}
			set
			{
				this._externalProcedure = value;
			}
		}

		[global::System.Xml.Serialization.XmlIgnore()]
		public MinoTia.HL7.CDA.ExternalDocument externalDocument
		{
			get
			{
				// Same lazy pattern; check _externalDocument for null instead of this property
				// when only testing for presence.
				if (this._externalDocument == null) this._externalDocument = new MinoTia.HL7.CDA.ExternalDocument();
				return this._externalDocument;
			}
			set
			{
				this._externalDocument = value;
			}
		}
	}

	/// <summary>
	/// A collection of Reference elements.
	/// </summary>
	[global::System.SerializableAttribute()]
	[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Advanced)]
	public class ReferenceCollection : List<Reference>
	{
	}
	#endregion
}
