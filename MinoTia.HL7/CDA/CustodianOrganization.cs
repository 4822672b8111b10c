/*
 * Holds the custodian-organization part of a CDA document in two layers: public underscore fields
 * carry the XmlSerializer and DataContract mapping, and same-named properties without the
 * underscore are marked XmlIgnore and only read or write those fields. On XML output, nullFlavor,
 * classCode and determinerCode become attributes of the enclosing element. The elements follow in
 * their Order values: realmCode, typeId, templateId, id, name, telecom, addr. Getters for
 * reference-typed members create an empty value when the field is null, so callers can chain into
 * them, but the field then stays non-null and is serialized. classCode and determinerCode start at
 * the values their DefaultValue attributes name, so XmlSerializer leaves them out until they are
 * changed.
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
	/// Formal representation of the organization in charge of maintaining the CDA document and its source document.
	/// </summary>
	[global::System.SerializableAttribute()]
	[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Advanced)]
	[global::System.Xml.Serialization.XmlType(TypeName="CustodianOrganization")]
	[global::System.Runtime.Serialization.DataContract(Name="CustodianOrganization", Namespace="urn:hl7-org:v3")]
	public class CustodianOrganization
	{
		/// <summary>
		/// Every element field in this class carries an XmlElement Order, and XmlSerializer rejects
		/// a type where some element members have Order and others lack it. Any new element field
		/// therefore needs one too, numbered for the place it must appear in the sequence.
		/// </summary>
		[global::System.Xml.Serialization.XmlElement(Type=typeof(global::MinoTia.HL7.ITS.CS), ElementName = "realmCode", Order = 0)]
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		[global::System.Runtime.Serialization.DataMember(IsRequired=false, Name="realmCode", Order = 0)]
		public MinoTia.Types.Collection<MinoTia.HL7.ITS.CS> _realmCodeCollection;

		/// <summary>
		/// No Type is given here, unlike the neighbouring element fields, so the serializer uses
		/// the declared II type. A null field writes no typeId element.
		/// </summary>
		[global::System.Xml.Serialization.XmlElement(ElementName = "typeId", Order = 1)]
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		[global::System.Runtime.Serialization.DataMember(IsRequired=false, Name="typeId", Order = 1)]
		public MinoTia.HL7.ITS.II _typeId;

		[global::System.Xml.Serialization.XmlElement(Type=typeof(global::MinoTia.HL7.ITS.II), ElementName = "templateId", Order = 2)]
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		[global::System.Runtime.Serialization.DataMember(IsRequired=false, Name="templateId", Order = 2)]
		public MinoTia.Types.Collection<MinoTia.HL7.ITS.II> _templateIdCollection;

		/// <summary>
		/// Written as an attribute only when non-null. The property wrapper adds no checks, so any
		/// string goes out as it stands.
		/// </summary>
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		[global::System.Xml.Serialization.XmlAttribute(AttributeName="nullFlavor")]
		[global::System.Runtime.Serialization.DataMember(IsRequired=false, Name="nullFlavor")]
		public string _nullFlavor;

		/// <summary>
		/// Form Qualified puts the element in the class's XML namespace. IsNullable false means a
		/// null field is skipped rather than written with xsi:nil.
		/// </summary>
		[global::System.Xml.Serialization.XmlElement(Type=typeof(global::MinoTia.HL7.ITS.II), ElementName = "id", IsNullable = false, Form = XmlSchemaForm.Qualified, Order = 3)]
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		[global::System.Runtime.Serialization.DataMember(IsRequired=false, Name="id", Order = 3)]
		public MinoTia.Types.Collection<MinoTia.HL7.ITS.II> _idCollection;

		[global::System.Xml.Serialization.XmlElement(Type=typeof(global::MinoTia.HL7.ITS.ON), ElementName = "name", IsNullable = false, Form = XmlSchemaForm.Qualified, Order = 4)]
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		[global::System.Runtime.Serialization.DataMember(IsRequired=false, Name="name", Order = 4)]
		public MinoTia.HL7.ITS.ON _name;

		[global::System.Xml.Serialization.XmlElement(Type=typeof(global::MinoTia.HL7.ITS.TEL), ElementName = "telecom", IsNullable = false, Form = XmlSchemaForm.Qualified, Order = 5)]
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		[global::System.Runtime.Serialization.DataMember(IsRequired=false, Name="telecom", Order = 5)]
		public MinoTia.HL7.ITS.TEL _telecom;

		[global::System.Xml.Serialization.XmlElement(Type=typeof(global::MinoTia.HL7.ITS.AD), ElementName = "addr", IsNullable = false, Form = XmlSchemaForm.Qualified, Order = 6)]
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		[global::System.Runtime.Serialization.DataMember(IsRequired=false, Name="addr", Order = 6)]
		public MinoTia.HL7.ITS.AD _addr;

		/// <summary>
		/// The initializer and the DefaultValue name the same value, ORG. XmlSerializer omits the
		/// attribute while the field equals the default, and the initializer also runs before
		/// deserialization fills the object. So a document without classCode reads back as ORG;
		/// both must keep naming the same value for that round trip to hold.
		/// </summary>
		[global::System.ComponentModel.DefaultValueAttribute(global::MinoTia.HL7.ITS.EntityClassOrganization.ORG)]
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		[global::System.Xml.Serialization.XmlAttribute(AttributeName="classCode")]
		[global::System.Runtime.Serialization.DataMember(IsRequired=false, Name="classCode")]
		public MinoTia.HL7.ITS.EntityClassOrganization _classCode = MinoTia.HL7.ITS.EntityClassOrganization.ORG;

		/// <summary>
		/// Paired like classCode: INSTANCE is both the starting value and the default, so the
		/// attribute is written only after it is set to something else.
		/// </summary>
		[global::System.ComponentModel.DefaultValueAttribute(global::MinoTia.HL7.ITS.EntityDeterminer.INSTANCE)]
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		[global::System.Xml.Serialization.XmlAttribute(AttributeName="determinerCode")]
		[global::System.Runtime.Serialization.DataMember(IsRequired=false, Name="determinerCode")]
		public MinoTia.HL7.ITS.EntityDeterminer _determinerCode = MinoTia.HL7.ITS.EntityDeterminer.INSTANCE;

		/// <summary>
		/// XmlIgnore keeps the serializer from also mapping this property, since the field above
		/// already carries the attribute mapping.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnore()]
		public MinoTia.HL7.ITS.EntityClassOrganization classCode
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
		public MinoTia.HL7.ITS.EntityDeterminer determinerCode
		{
			get
			{
				return this._determinerCode;
			}
			set
			{
				this._determinerCode = value;
			}
		}

		[global::System.Xml.Serialization.XmlIgnore()]
		public MinoTia.Types.Collection<MinoTia.HL7.ITS.II> templateIdCollection
		{
			get
			{
				// Creates an empty collection on first read so callers can add to it without a
				// null check. The instance is stored, so later reads return the same object, and
				// that object is what gets serialized.
				if (_templateIdCollection == null) this._templateIdCollection = new MinoTia.Types.Collection<MinoTia.HL7.ITS.II>();
				return this._templateIdCollection;
			}
			set
			{
				this._templateIdCollection = value;
			}
		}

		[global::System.Xml.Serialization.XmlIgnore()]
		public MinoTia.HL7.ITS.II typeId
		{
			get
			{
				// Creates an empty II on first read. From then on a typeId element is written even
				// if nothing was filled in, because only a null field is omitted.
				if (this._typeId == null) this._typeId = new MinoTia.HL7.ITS.II();
				return this._typeId;
			}
			set
			{
				this._typeId = value;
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
		public MinoTia.HL7.ITS.ON name
		{
			get
			{
				// Same lazy pattern: merely reading name is enough to make a name element appear
				// in later output.
				if (this._name == null) this._name = new MinoTia.HL7.ITS.ON();
				return this._name;
			}
			// Assigning null clears the field so the element is dropped again; the next read
			// creates a fresh empty ON.
			set
			{
				this._name = value;
			}
		}

		[global::System.Xml.Serialization.XmlIgnore()]
		public MinoTia.HL7.ITS.TEL telecom
		{
			get
			{
				if (this._telecom == null) this._telecom = new MinoTia.HL7.ITS.TEL();
				return this._telecom;
			}
			set
			{
				this._telecom = value;
			}
		}

		[global::System.Xml.Serialization.XmlIgnore()]
		public MinoTia.HL7.ITS.AD addr
		{
			get
			{
				// Same lazy pattern as name, so an addr element is written once this getter has
				// run.
				if (this._addr == null) this._addr = new MinoTia.HL7.ITS.AD();
				return this._addr;
			}
			set
			{
				this._addr = value;
			}
		}
	}
	#endregion
}
