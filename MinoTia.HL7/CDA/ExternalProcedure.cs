/*
 * Maps an external procedure act for XML and data-contract serialization, using the same split as
 * the other CDA classes: public underscore fields carry the serializer attributes and the
 * XmlIgnore properties wrap them. nullFlavor, classCode and moodCode become XML attributes.
 * realmCode, typeId, templateId, id, code and text are elements written in that Order. The
 * constructor sets classCode to PROC and moodCode to EVN, matching their DefaultValue attributes,
 * so a fresh instance writes neither attribute and a document lacking them reads back with those
 * values. Getters for reference-typed members replace null with an empty instance, which then
 * makes that member appear in output.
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
	/// A procedure external to the CDA document.
	/// </summary>
	[global::System.SerializableAttribute()]
	[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Advanced)]
	[global::System.Xml.Serialization.XmlType(TypeName="ExternalProcedure")]
	[global::System.Runtime.Serialization.DataContract(Name="ExternalProcedure", Namespace="urn:hl7-org:v3")]
	public class ExternalProcedure
	{
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		[global::System.Xml.Serialization.XmlAttribute(AttributeName="nullFlavor")]
		[global::System.Runtime.Serialization.DataMember(IsRequired=false, Name="nullFlavor")]
		public string _nullFlavor;

		/// <summary>
		/// No initializer sets this field; the constructor assigns PROC, the same value as the
		/// DefaultValue. The two must stay equal for the attribute to be both omitted on output and
		/// restored on input.
		/// </summary>
		[global::System.ComponentModel.DefaultValueAttribute(global::MinoTia.HL7.ITS.ActClass.PROC)]
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		[global::System.Xml.Serialization.XmlAttribute(AttributeName="classCode")]
		[global::System.Runtime.Serialization.DataMember(IsRequired=false, Name="classCode")]
		public MinoTia.HL7.ITS.ActClass _classCode;

		/// <summary>
		/// Tied to EVN in the constructor in the same way as classCode.
		/// </summary>
		[global::System.ComponentModel.DefaultValueAttribute(global::MinoTia.HL7.ITS.ActMood.EVN)]
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		[global::System.Xml.Serialization.XmlAttribute(AttributeName="moodCode")]
		[global::System.Runtime.Serialization.DataMember(IsRequired=false, Name="moodCode")]
		public MinoTia.HL7.ITS.ActMood _moodCode;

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
		/// A null collection field writes nothing, and each written element is qualified with the
		/// class's XML namespace.
		/// </summary>
		[global::System.Xml.Serialization.XmlElement(Type=typeof(global::MinoTia.HL7.ITS.II), ElementName = "id", IsNullable = false, Form = XmlSchemaForm.Qualified, Order = 3)]
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		[global::System.Runtime.Serialization.DataMember(IsRequired=false, Name="id", Order = 3)]
		public MinoTia.Types.Collection<MinoTia.HL7.ITS.II> _idCollection;

		[global::System.Xml.Serialization.XmlElement(Type=typeof(global::MinoTia.HL7.ITS.CD), ElementName = "code", IsNullable = false, Form = XmlSchemaForm.Qualified, Order = 4)]
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		[global::System.Runtime.Serialization.DataMember(IsRequired=false, Name="code", Order = 4)]
		public MinoTia.HL7.ITS.CD _code;

		/// <summary>
		/// text comes after code, Order 5 after 4, and is the last element of this act.
		/// </summary>
		[global::System.Xml.Serialization.XmlElement(Type=typeof(global::MinoTia.HL7.ITS.ED), ElementName = "text", IsNullable = false, Form = XmlSchemaForm.Qualified, Order = 5)]
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		[global::System.Runtime.Serialization.DataMember(IsRequired=false, Name="text", Order = 5)]
		public MinoTia.HL7.ITS.ED _text;

		/// <summary>
		/// Pass-through with no validation; the value goes out as the nullFlavor attribute only
		/// when non-null.
		/// </summary>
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
		public MinoTia.HL7.ITS.ActClass classCode
		{
			get
			{
				return this._classCode;
			}
			set
			{
				this._classCode = value;
			}
		}

		[global::System.Xml.Serialization.XmlIgnore()]
		public MinoTia.HL7.ITS.ActMood moodCode
		{
			get
			{
				return this._moodCode;
			}
			set
			{
				this._moodCode = value;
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
		public MinoTia.Types.Collection<MinoTia.HL7.ITS.II> idCollection
		{
			get
			{
				if (_idCollection == null) this._idCollection = new MinoTia.Types.Collection<MinoTia.HL7.ITS.II>();
				return this._idCollection;
			}
			set
			{
				this._idCollection = value;
			}
		}

		[global::System.Xml.Serialization.XmlIgnore()]
		public MinoTia.HL7.ITS.CD code
		{
			get
			{
				// Reading code stores a new empty CD, so even a read made only to inspect it
				// causes a code element to be written afterwards. Setting the property to null
				// drops it again.
				if (this._code == null) this._code = new MinoTia.HL7.ITS.CD();
				return this._code;
			}
			set
			{
				this._code = value;
			}
		}

		[global::System.Xml.Serialization.XmlIgnore()]
		public MinoTia.HL7.ITS.ED text
		{
			get
			{
				// Same lazy pattern as code; reading text adds an empty text element to later
				// output.
				if (this._text == null) this._text = new MinoTia.HL7.ITS.ED();
				return this._text;
			}
			set
			{
				this._text = value;
			}
		}

		/// <summary>
		/// XmlSerializer runs this parameterless constructor before filling fields from XML, so
		/// attributes absent from the input keep PROC and EVN instead of the enums' zero values.
		/// DataContractSerializer does not call constructors, so with it these values come only
		/// from the serialized data.
		/// </summary>
		public ExternalProcedure()
		{
			this._classCode = MinoTia.HL7.ITS.ActClass.PROC;
			this._moodCode = MinoTia.HL7.ITS.ActMood.EVN;
		}
	}
	#endregion
}
