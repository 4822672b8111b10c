/*
 * Maps the subject participation of a CDA act: its awarenessCode and the relatedSubject entity.
 * nullFlavor, typeCode and contextControlCode become XML attributes. realmCode, typeId,
 * templateId, awarenessCode and relatedSubject are elements written in their Order values. Public
 * underscore fields carry the serializer attributes and the XmlIgnore properties wrap them, with
 * reference-typed getters creating an empty value when the field is null. No constructor or
 * initializer sets any field, so a new Subject starts with every enum at its zero value and every
 * reference null.
 */
namespace MinoTia.HL7.CDA
{
	#region Using Directives

	using System;
	using System.Xml;
	using System.Xml.Serialization;
	using System.Xml.Schema;
	using System.ComponentModel;
	using System.Runtime.Serialization;


	using MinoTia.Types;
	using MinoTia.HL7;
	using MinoTia.HL7.ITS;
	using MinoTia.HL7.Serialization;

	#endregion

	#region Classes

	/// <summary>
	/// Because nothing assigns typeCode at construction, the attribute is left out of XML only if
	/// the enum's zero value happens to equal SBJ or the value is set to SBJ later.
	/// </summary>
	[global::System.SerializableAttribute()]
	[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Advanced)]
	[global::System.Xml.Serialization.XmlType(TypeName="Subject")]
	[global::System.Runtime.Serialization.DataContract(Name="Subject", Namespace="urn:hl7-org:v3")]
	public class Subject
	{
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		[global::System.Xml.Serialization.XmlAttribute(AttributeName="nullFlavor")]
		[global::System.Runtime.Serialization.DataMember(IsRequired=false, Name="nullFlavor")]
		public string _nullFlavor;

		/// <summary>
		/// Defines how the target holder participates in the act.
		/// </summary>
		[global::System.ComponentModel.DefaultValueAttribute(global::MinoTia.HL7.ITS.ParticipationTargetSubject.SBJ)]
		[global::System.Xml.Serialization.XmlAttribute(AttributeName="typeCode")]
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		[global::System.Runtime.Serialization.DataMember(IsRequired=false, Name="typeCode")]
		public MinoTia.HL7.ITS.ParticipationTargetSubject _typeCode;

		/// <summary>
		/// No DefaultValue and no Specified flag, so XmlSerializer always writes this attribute,
		/// with the enum's zero value if it was never set.
		/// </summary>
		[global::System.Runtime.Serialization.DataMember(IsRequired=false, Name="contextControlCode")]
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		[global::System.Xml.Serialization.XmlAttribute(AttributeName="contextControlCode")]
		public MinoTia.HL7.ITS.ContextControl _contextControlCode;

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
		/// Written only while the field is non-null, but the getter below makes it non-null on
		/// first read.
		/// </summary>
		[global::System.Xml.Serialization.XmlElement(Type=typeof(global::MinoTia.HL7.ITS.CE), ElementName = "awarenessCode", IsNullable = false, Form = XmlSchemaForm.Qualified, Order = 3)]
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		[global::System.Runtime.Serialization.DataMember(IsRequired=false, Name="awarenessCode", Order = 3)]
		public MinoTia.HL7.ITS.CE _awarenessCode;

		/// <summary>
		/// relatedSubject is the last element, Order 4, after awarenessCode.
		/// </summary>
		[global::System.Xml.Serialization.XmlElement(Type=typeof(global::MinoTia.HL7.CDA.RelatedSubject), ElementName = "relatedSubject", IsNullable = false, Form = XmlSchemaForm.Qualified, Order = 4)]
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		[global::System.Runtime.Serialization.DataMember(IsRequired=false, Name="relatedSubject", Order = 4)]
		public RelatedSubject _relatedSubject;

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
		public MinoTia.HL7.ITS.ParticipationTargetSubject typeCode
		{
			get
			{
				return this._typeCode;
			}
			// Any value is accepted. The attribute is skipped on output only when it equals SBJ,
			// the default named on the field.
			set
			{
				this._typeCode = value;
			}
		}

		[global::System.Xml.Serialization.XmlIgnore()]
		public MinoTia.HL7.ITS.ContextControl contextControlCode
		{
			get
			{
				return this._contextControlCode;
			}
			// Plain pass-through; the value is always written as described on the field.
			set
			{
				this._contextControlCode = value;
			}
		}

		[global::System.Xml.Serialization.XmlIgnore()]
		public MinoTia.Types.Collection<MinoTia.HL7.ITS.CS> realmCodeCollection
		{
			get
			{
				// Creates and stores an empty collection on first read, so the same instance is
				// returned and serialized from then on.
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
		public MinoTia.HL7.ITS.CE awarenessCode
		{
			get
			{
				// Reading awarenessCode creates an empty CE, which then appears as an
				// awarenessCode element in later output. Setting the property to null removes it.
				if (this._awarenessCode == null) this._awarenessCode = new MinoTia.HL7.ITS.CE();
				return this._awarenessCode;
			}
			set
			{
				this._awarenessCode = value;
			}
		}

		[global::System.Xml.Serialization.XmlIgnore()]
		public MinoTia.HL7.CDA.RelatedSubject relatedSubject
		{
			get
			{
				// Same lazy pattern: a read makes relatedSubject non-null, so it is written even
				// when left empty.
				if (this._relatedSubject == null) this._relatedSubject = new MinoTia.HL7.CDA.RelatedSubject();
				return this._relatedSubject;
			}
			set
			{
				this._relatedSubject = value;
			}
		}
	}
	#endregion
}
