/*
 * Maps three HL7 v3/CDA structures (a person, a device and an organizer act) onto classes that
 * both XmlSerializer and DataContractSerializer can read and write. Each class keeps its data in
 * public underscore fields, and those fields carry the XML and data-contract mapping. Same-named
 * properties marked XmlIgnore give code a second way in that neither serializer sees. Most
 * reference-typed properties create an empty value the first time they are read, so reading a
 * property before serializing can add an empty element to the output. Element order in both
 * formats comes from the Order values on the fields, not from where the fields sit in the source.
 */
using System;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.ComponentModel;
using System.Runtime.Serialization;
using MinoTia.HL7;
using MinoTia.Types;

namespace MinoTia.HL7.RIM
{
	/// <summary>
	/// Person's string codes have field initializers, so a new instance already holds classCode
	/// "PSN", type "Person" and determinerCode "INSTANCE" before any deserialization fills it.
	/// </summary>
	[Serializable]
	[XmlType(TypeName = "Person")]
	[DataContract(Namespace = "urn:hl7-org:v3", Name = "Person")]
	[EditorBrowsable(EditorBrowsableState.Advanced)]
	public class Person
	{
		/// <summary>
		/// XmlSerializer writes this attribute only when its value differs from the DefaultValue,
		/// so a Person left at "PSN" produces no classCode attribute. When a document without the
		/// attribute is read, the initializer keeps "PSN".
		/// </summary>
		[DefaultValue("PSN"), XmlAttribute(AttributeName = "classCode"), DataMember(Name = "classCode"), EditorBrowsable(EditorBrowsableState.Advanced)] 
		public string _classCode = "PSN";
		/// <summary>
		/// The same DefaultValue rule applies here. "Person" is left out on output and restored by
		/// the initializer on input, and assigning any other string makes the attribute appear.
		/// </summary>
		[DefaultValue("Person"), XmlAttribute(AttributeName = "type"), DataMember(Name = "type"), EditorBrowsable(EditorBrowsableState.Advanced)] public string _type = "Person";
		/// <summary>
		/// DataContractSerializer ignores XmlAttribute, so in that format these codes become child
		/// elements. Members without an Order, such as these and nullFlavor, are written first in
		/// alphabetical order, before realmCode, typeId, templateId and name.
		/// </summary>
		[DefaultValue("INSTANCE"), XmlAttribute(AttributeName = "determinerCode"), DataMember(Name = "determinerCode"), EditorBrowsable(EditorBrowsableState.Advanced)] public string _determinerCode = "INSTANCE";
		/// <summary>
		/// Orders 0, 1 and 2 put realmCode, typeId and templateId first, in that sequence, even
		/// though the fields are declared in another order. XmlSerializer requires an Order on
		/// every element member of a type once any one of them has one.
		/// </summary>
		[DataMember(Order = 2, Name = "templateId"), XmlElement(ElementName = "templateId", Order = 2, Type = typeof(MinoTia.HL7.ITS.II)), EditorBrowsable(EditorBrowsableState.Advanced)] public MinoTia.HL7.ITS.II _templateId;
		[DataMember(Order = 1, Name = "typeId"), XmlElement(ElementName = "typeId", Order = 1, Type = typeof(MinoTia.HL7.ITS.II)), EditorBrowsable(EditorBrowsableState.Advanced)] public MinoTia.HL7.ITS.II _typeIdRoot;
		[DataMember(Order = 0, Name = "realmCode"), XmlElement(ElementName = "realmCode", Order = 0, Type = typeof(MinoTia.HL7.ITS.CS)), EditorBrowsable(EditorBrowsableState.Advanced)] public MinoTia.HL7.ITS.CS _realmCode;
		/// <summary>
		/// With no DefaultValue and no initializer, this attribute is left out while the string is
		/// null and is written once a value is assigned.
		/// </summary>
		[XmlAttribute(AttributeName = "nullFlavor"), DataMember(Name = "nullFlavor"), EditorBrowsable(EditorBrowsableState.Advanced)] public string _nullFlavor;
		/// <summary>
		/// Each PN in the collection is written as its own name element directly under Person, with
		/// no wrapper element. A null field produces no name elements at all.
		/// </summary>
		[XmlElement(ElementName = "name", Order = 3, Type = typeof(MinoTia.HL7.ITS.PN), Form = System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable = false), DataMember(Order = 3, Name = "name"), EditorBrowsable(EditorBrowsableState.Advanced)] public Collection<MinoTia.HL7.ITS.PN> _nameCollection;

		#region Public Properties
		/// <summary>
		/// XmlIgnore stops XmlSerializer from writing this public property alongside its public
		/// backing field; without it the data would be written a second time as a type element.
		/// DataContractSerializer skips the property anyway because it has no DataMember.
		/// </summary>
		[XmlIgnore]
		public string type
		{
			get { return _type; }
			set { _type = value; }
		}

		[XmlIgnore]
		public string classCode
		{
			get { return _classCode; }
			set { _classCode = value; }
		}

		[XmlIgnore]
		public string determinerCode
		{
			get { return _determinerCode; }
			set { _determinerCode = value; }
		}

		/// <summary>
		/// Unlike nameCollection, this getter creates nothing, so templateId, typeIdRoot and
		/// realmCode read as null until they are set, and until then they stay out of the output.
		/// </summary>
		[XmlIgnore]
		public MinoTia.HL7.ITS.II templateId
		{
			get { return _templateId; }
			set { _templateId = value; }
		}

		[XmlIgnore]
		public MinoTia.HL7.ITS.II typeIdRoot
		{
			get { return _typeIdRoot; }
			set { _typeIdRoot = value; }
		}

		[XmlIgnore]
		public MinoTia.HL7.ITS.CS realmCode
		{
			get { return _realmCode; }
			set { _realmCode = value; }
		}

		[XmlIgnore]
		public string nullFlavor
		{
			get { return _nullFlavor; }
			set { _nullFlavor = value; }
		}

		/// <summary>
		/// Reading nameCollection while the field is null stores and returns a new empty
		/// collection, so callers can Add without a null check. Assigning null clears the field,
		/// and the next read creates a fresh empty collection.
		/// </summary>
		[XmlIgnore]
		public Collection<MinoTia.HL7.ITS.PN> nameCollection
		{
			get
			{
				if(_nameCollection==null) _nameCollection = new Collection<MinoTia.HL7.ITS.PN>();
				return this._nameCollection;
			}
			set
			{
				this._nameCollection=value;
			}
		}
		
		#endregion






	}
}

namespace MinoTia.HL7.RIM
{
	/// <summary>
	/// Device mixes enum attributes with element values that are created on read. Unlike Person,
	/// its realmCode and templateId are collections, so several of each can be written.
	/// </summary>
	[Serializable]
	[XmlType(TypeName = "Device")]
	[DataContract(Namespace = "urn:hl7-org:v3", Name = "Device")]
	[EditorBrowsable(EditorBrowsableState.Advanced)]
	public class Device
	{
		[DataMember(Name = "nullFlavor"), XmlAttribute(AttributeName = "nullFlavor"), EditorBrowsable(EditorBrowsableState.Advanced)]
		public string _nullFlavor;

		/// <summary>
		/// The enum field has no initializer, so a new Device starts at the enum's zero-valued
		/// member. XmlSerializer leaves the attribute out only while the value equals DEV. A
		/// document without the attribute leaves the field at whatever value it already held.
		/// </summary>
		[DefaultValue(MinoTia.HL7.ITS.EntityClassDevice.DEV), XmlAttribute(AttributeName = "classCode"), EditorBrowsable(EditorBrowsableState.Advanced), DataMember(Name = "classCode")]
		public MinoTia.HL7.ITS.EntityClassDevice _classCode;

		/// <summary>
		/// determinerCode follows the same rule: it is written only when it differs from INSTANCE,
		/// and it keeps its current value when the attribute is missing from the input.
		/// </summary>
		[DefaultValue(MinoTia.HL7.ITS.EntityDeterminer.INSTANCE), XmlAttribute(AttributeName = "determinerCode"), EditorBrowsable(EditorBrowsableState.Advanced), DataMember(Name = "determinerCode")]
		public MinoTia.HL7.ITS.EntityDeterminer _determinerCode;

		/// <summary>
		/// Type names the item type, so every CS in the collection becomes a separate realmCode
		/// element at the start of the Device.
		/// </summary>
		[XmlElement(Type = typeof(MinoTia.HL7.ITS.CS), ElementName = "realmCode", Order = 0), DataMember(Order = 0, Name = "realmCode"), EditorBrowsable(EditorBrowsableState.Advanced)]
		public MinoTia.Types.Collection<MinoTia.HL7.ITS.CS> _realmCodeCollection;
		/// <summary>
		/// This field has no Type setting, so XmlSerializer takes the element type from the
		/// declared field type, II.
		/// </summary>
		[XmlElement(ElementName = "typeId", Order = 1), DataMember(Order = 1, Name = "typeId"), EditorBrowsable(EditorBrowsableState.Advanced)]
		public MinoTia.HL7.ITS.II _typeId;
		[XmlElement(ElementName = "templateId", Type = typeof(MinoTia.HL7.ITS.II), Order = 2), DataMember(Order = 2, Name = "templateId"), EditorBrowsable(EditorBrowsableState.Advanced)]
		public MinoTia.Types.Collection<MinoTia.HL7.ITS.II> _templateIdCollection;
		[XmlElement(ElementName = "code", Type = typeof(MinoTia.HL7.ITS.CE), Order = 3, Form = System.Xml.Schema.XmlSchemaForm.Qualified), DataMember(Order = 3, Name = "code"), EditorBrowsable(EditorBrowsableState.Advanced)]
		public MinoTia.HL7.ITS.CE _code;
		/// <summary>
		/// IsNullable false means a null value is left out entirely rather than written as an
		/// element carrying xsi:nil.
		/// </summary>
		[XmlElement(ElementName = "manufacturerModelName", IsNullable = false, Type = typeof(MinoTia.HL7.ITS.SC), Order = 4, Form = System.Xml.Schema.XmlSchemaForm.Qualified), DataMember(Order = 4, Name = "manufacturerModelName"), EditorBrowsable(EditorBrowsableState.Advanced)]
		public MinoTia.HL7.ITS.SC _manufacturerModelName;
		/// <summary>
		/// Order 6 puts softwareName after manufacturerModelName at 4. Only the relative values
		/// matter when members are sorted.
		/// </summary>
		[XmlElement(ElementName = "softwareName", IsNullable = false, Type = typeof(MinoTia.HL7.ITS.SC), Order = 6, Form = System.Xml.Schema.XmlSchemaForm.Qualified), DataMember(Order = 6, Name = "softwareName"), EditorBrowsable(EditorBrowsableState.Advanced)]
		public MinoTia.HL7.ITS.SC _softwareName;

		#region Public Properties
		[XmlIgnore]
		public string nullFlavor
		{
			get { return _nullFlavor; }
			set { _nullFlavor = value; }
		}

		[XmlIgnore]
		public MinoTia.HL7.ITS.EntityClassDevice classCode
		{
			get { return _classCode; }
			set { _classCode = value; }
		}

		[XmlIgnore]
		public MinoTia.HL7.ITS.EntityDeterminer determinerCode
		{
			get { return _determinerCode; }
			set { _determinerCode = value; }
		}

		/// <summary>
		/// realmCodeCollection and templateIdCollection below both replace a null field with a new
		/// empty collection on read and return the stored instance on later reads.
		/// </summary>
		[XmlIgnore]
		public Collection<MinoTia.HL7.ITS.CS> realmCodeCollection
		{
			get
			{
				if(_realmCodeCollection==null) _realmCodeCollection = new Collection<MinoTia.HL7.ITS.CS>();
				return this._realmCodeCollection;
			}
			set
			{
				this._realmCodeCollection=value;
			}
		}
		
		/// <summary>
		/// The getter stores a new II when the field is null. Because the field is what gets
		/// serialized, just reading typeId makes an empty typeId element appear in later XML
		/// output. Assigning null undoes this.
		/// </summary>
		[XmlIgnore]
		public MinoTia.HL7.ITS.II typeId
		{
			get
			{
				if(_typeId==null) _typeId = new MinoTia.HL7.ITS.II();
				return _typeId;
			}
			set
			{
				_typeId = value;
			}
		}

		[XmlIgnore]
		public Collection<MinoTia.HL7.ITS.II> templateIdCollection
		{
			get
			{
				if(_templateIdCollection==null) _templateIdCollection = new Collection<MinoTia.HL7.ITS.II>();
				return this._templateIdCollection;
			}
			set
			{
				this._templateIdCollection=value;
			}
		}
		
		/// <summary>
		/// code, manufacturerModelName and softwareName use the same create-on-read pattern. Each
		/// replaces a null field with a default-constructed instance, and that instance is then
		/// serialized.
		/// </summary>
		[XmlIgnore]
		public MinoTia.HL7.ITS.CE code
		{
			get
			{
				if(_code==null) _code = new MinoTia.HL7.ITS.CE();
				return _code;
			}
			set
			{
				_code = value;
			}
		}

		[XmlIgnore]
		public MinoTia.HL7.ITS.SC manufacturerModelName
		{
			get
			{
				if(_manufacturerModelName==null) _manufacturerModelName = new MinoTia.HL7.ITS.SC();
				return _manufacturerModelName;
			}
			set
			{
				_manufacturerModelName = value;
			}
		}

		[XmlIgnore]
		public MinoTia.HL7.ITS.SC softwareName
		{
			get
			{
				if(_softwareName==null) _softwareName = new MinoTia.HL7.ITS.SC();
				return _softwareName;
			}
			set
			{
				_softwareName = value;
			}
		}
		
		#endregion






	}
}
namespace MinoTia.HL7.CDA
{
	/// <summary>
	/// Organizer sits in the CDA namespace. Every reference-typed property creates an empty value
	/// on first read, and child elements are written in the Order sequence 0 through 15.
	/// </summary>
	[Serializable]
	[XmlType(TypeName = "Organizer")]
	[DataContract(Namespace = "urn:hl7-org:v3", Name = "Organizer")]
	[EditorBrowsable(EditorBrowsableState.Advanced)]
	public class Organizer
	{
		/// <summary>
		/// nullFlavor is the only attribute here that can be left out, which happens while it is
		/// null.
		/// </summary>
		[XmlAttribute(AttributeName = "nullFlavor"), DataMember(Name = "nullFlavor"), EditorBrowsable(EditorBrowsableState.Advanced)]
		public string _nullFlavor;

		/// <summary>
		/// With no initializer and no DefaultValue, this value-type attribute is written on every
		/// serialization. A new Organizer writes the enum's zero-valued member until another value
		/// is assigned. moodCode below behaves the same way.
		/// </summary>
		[XmlAttribute(AttributeName = "classCode"), DataMember(Name = "classCode"), EditorBrowsable(EditorBrowsableState.Advanced)]
		public MinoTia.HL7.ITS.x_ActClassDocumentEntryOrganizer _classCode;

		[XmlAttribute(AttributeName = "moodCode"), DataMember(Name = "moodCode"), EditorBrowsable(EditorBrowsableState.Advanced)]
		public MinoTia.HL7.ITS.ActMood _moodCode;

		[XmlElement(ElementName = "realmCode", Type = typeof(MinoTia.HL7.ITS.CS), Order = 0), DataMember(Order = 0, Name = "realmCode"), EditorBrowsable(EditorBrowsableState.Advanced)]
		public MinoTia.Types.Collection<MinoTia.HL7.ITS.CS> _realmCodeCollection;
		[XmlElement(ElementName = "typeId", Order = 1), DataMember(Order = 1, Name = "typeId"), EditorBrowsable(EditorBrowsableState.Advanced)]
		public MinoTia.HL7.ITS.II _typeId;
		[XmlElement(ElementName = "templateId", Type = typeof(MinoTia.HL7.ITS.II), Order = 2), DataMember(Order = 2, Name = "templateId"), EditorBrowsable(EditorBrowsableState.Advanced)]
		public MinoTia.Types.Collection<MinoTia.HL7.ITS.II> _templateIdCollection;
		/// <summary>
		/// Each II in the collection becomes a separate id element placed after the templateId
		/// elements.
		/// </summary>
		[XmlElement(ElementName = "id", Type = typeof(MinoTia.HL7.ITS.II), Order = 3, Form = System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable = false), DataMember(Order = 3, Name = "id"), EditorBrowsable(EditorBrowsableState.Advanced)]
		public MinoTia.Types.Collection<MinoTia.HL7.ITS.II> _idCollection;
		/// <summary>
		/// IsNullable false makes a null code disappear from the XML rather than be written as an
		/// element with xsi:nil. statusCode, effectiveTime and the child fields after them follow
		/// the same rule.
		/// </summary>
		[XmlElement(ElementName = "code", Type = typeof(MinoTia.HL7.ITS.CD), Order = 4, Form = System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable = false), DataMember(Order = 4, Name = "code"), EditorBrowsable(EditorBrowsableState.Advanced)]
		public MinoTia.HL7.ITS.CD _code;
		[XmlElement(ElementName = "statusCode", Type = typeof(MinoTia.HL7.ITS.CS), Order = 5, Form = System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable = false), DataMember(Order = 5, Name = "statusCode"), EditorBrowsable(EditorBrowsableState.Advanced)]
		public MinoTia.HL7.ITS.CS _statusCode;
		[XmlElement(ElementName = "effectiveTime", Type = typeof(MinoTia.HL7.ITS.IVL_TS), Order = 6, Form = System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable = false), DataMember(Order = 6, Name = "effectiveTime"), EditorBrowsable(EditorBrowsableState.Advanced)]
		public MinoTia.HL7.ITS.IVL_TS _effectiveTime;
		/// <summary>
		/// subject and the participation fields that follow are typed to CDA classes and written at
		/// orders 7 through 15, after the act's own coded values.
		/// </summary>
		[XmlElement(ElementName = "subject", Type = typeof(MinoTia.HL7.CDA.Subject), Order = 7, Form = System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable = false), DataMember(Order = 7, Name = "subject"), EditorBrowsable(EditorBrowsableState.Advanced)]
		public MinoTia.HL7.CDA.Subject _subject;
		/// <summary>
		/// Type gives the item type, so each specimen entry is written as its own specimen element
		/// with no wrapper element.
		/// </summary>
		[XmlElement(ElementName = "specimen", Type = typeof(MinoTia.HL7.CDA.Specimen), Order = 8, Form = System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable = false), DataMember(Order = 8, Name = "specimen"), EditorBrowsable(EditorBrowsableState.Advanced)]
		public MinoTia.HL7.CDA.SpecimenCollection _specimenCollection;
		[XmlElement(ElementName = "performer", Type = typeof(MinoTia.HL7.CDA.Performer2), Order = 9, Form = System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable = false), DataMember(Order = 9, Name = "performer"), EditorBrowsable(EditorBrowsableState.Advanced)]
		public MinoTia.Types.Collection<MinoTia.HL7.CDA.Performer2> _performerCollection;
		[XmlElement(ElementName = "author", Type = typeof(MinoTia.HL7.CDA.Author), Order = 10, Form = System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable = false), DataMember(Order = 10, Name = "author"), EditorBrowsable(EditorBrowsableState.Advanced)]
		public MinoTia.Types.Collection<MinoTia.HL7.CDA.Author> _authorCollection;
		[XmlElement(ElementName = "informant", Type = typeof(MinoTia.HL7.CDA.Informant12), Order = 11, Form = System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable = false), DataMember(Order = 11, Name = "informant"), EditorBrowsable(EditorBrowsableState.Advanced)]
		public MinoTia.Types.Collection<MinoTia.HL7.CDA.Informant12> _informantCollection;
		/// <summary>
		/// participant works the same way, as do reference and precondition below: each item
		/// becomes a sibling element named with the singular element name.
		/// </summary>
		[XmlElement(ElementName = "participant", Type = typeof(MinoTia.HL7.CDA.Participant2), Order = 12, Form = System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable = false), DataMember(Order = 12, Name = "participant"), EditorBrowsable(EditorBrowsableState.Advanced)]
		public MinoTia.HL7.CDA.Participant2Collection _participantCollection;
		[XmlElement(ElementName = "reference", Type = typeof(MinoTia.HL7.CDA.Reference), Order = 13, Form = System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable = false), DataMember(Order = 13, Name = "reference"), EditorBrowsable(EditorBrowsableState.Advanced)]
		public MinoTia.HL7.CDA.ReferenceCollection _referenceCollection;
		[XmlElement(ElementName = "precondition", Type = typeof(MinoTia.HL7.CDA.Precondition), Order = 14, Form = System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable = false), DataMember(Order = 14, Name = "precondition"), EditorBrowsable(EditorBrowsableState.Advanced)]
		public MinoTia.HL7.CDA.PreconditionCollection _preconditionCollection;
		/// <summary>
		/// component has the highest Order, so components always follow every other child of the
		/// Organizer.
		/// </summary>
		[XmlElement(ElementName = "component", Type = typeof(MinoTia.HL7.CDA.Component4), Order = 15, Form = System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable = false), DataMember(Order = 15, Name = "component"), EditorBrowsable(EditorBrowsableState.Advanced)]
		public MinoTia.Types.Collection<MinoTia.HL7.CDA.Component4> _componentCollection;




		#region Public Properties
		[XmlIgnore]
		public string nullFlavor
		{
			get { return _nullFlavor; }
			set { _nullFlavor = value; }
		}

		[XmlIgnore]
		public MinoTia.HL7.ITS.x_ActClassDocumentEntryOrganizer classCode
		{
			get { return _classCode; }
			set { _classCode = value; }
		}

		[XmlIgnore]
		public MinoTia.HL7.ITS.ActMood moodCode
		{
			get { return _moodCode; }
			set { _moodCode = value; }
		}

		[XmlIgnore]
		public Collection<MinoTia.HL7.ITS.CS> realmCodeCollection
		{
			get
			{
				if(_realmCodeCollection==null) _realmCodeCollection = new Collection<MinoTia.HL7.ITS.CS>();
				return this._realmCodeCollection;
			}
			set
			{
				this._realmCodeCollection=value;
			}
		}
		
		/// <summary>
		/// Reading typeId, code, statusCode or effectiveTime on a fresh Organizer creates and
		/// stores the value. An Organizer whose statusCode has only been read serializes with an
		/// empty statusCode element, while one that was never touched writes none.
		/// </summary>
		[XmlIgnore]
		public MinoTia.HL7.ITS.II typeId
		{
			get
			{
				if(_typeId==null) _typeId = new MinoTia.HL7.ITS.II();
				return _typeId;
			}
			set
			{
				_typeId = value;
			}
		}

		[XmlIgnore]
		public Collection<MinoTia.HL7.ITS.II> templateIdCollection
		{
			get
			{
				if(_templateIdCollection==null) _templateIdCollection = new Collection<MinoTia.HL7.ITS.II>();
				return this._templateIdCollection;
			}
			set
			{
				this._templateIdCollection=value;
			}
		}
		
		[XmlIgnore]
		public Collection<MinoTia.HL7.ITS.II> idCollection
		{
			get
			{
				if(_idCollection==null) _idCollection = new Collection<MinoTia.HL7.ITS.II>();
				return this._idCollection;
			}
			set
			{
				this._idCollection=value;
			}
		}
		
		[XmlIgnore]
		public MinoTia.HL7.ITS.CD code
		{
			get
			{
				if(_code==null) _code = new MinoTia.HL7.ITS.CD();
				return _code;
			}
			set
			{
				_code = value;
			}
		}

		[XmlIgnore]
		public MinoTia.HL7.ITS.CS statusCode
		{
			get
			{
				if(_statusCode==null) _statusCode = new MinoTia.HL7.ITS.CS();
				return _statusCode;
			}
			set
			{
				_statusCode = value;
			}
		}

		[XmlIgnore]
		public MinoTia.HL7.ITS.IVL_TS effectiveTime
		{
			get
			{
				if(_effectiveTime==null) _effectiveTime = new MinoTia.HL7.ITS.IVL_TS();
				return _effectiveTime;
			}
			set
			{
				_effectiveTime = value;
			}
		}

		/// <summary>
		/// subject is created on read like the values above. Assigning null removes it from the
		/// next serialization until it is read again.
		/// </summary>
		[XmlIgnore]
		public MinoTia.HL7.CDA.Subject subject
		{
			get
			{
				if(_subject==null) _subject = new MinoTia.HL7.CDA.Subject();
				return _subject;
			}
			set
			{
				_subject = value;
			}
		}

		/// <summary>
		/// The specimen, participant, reference and precondition getters create their dedicated
		/// collection types with the default constructor when the field is null.
		/// </summary>
		[XmlIgnore]
		public MinoTia.HL7.CDA.SpecimenCollection specimenCollection
		{
			get
			{
				if(_specimenCollection==null) _specimenCollection = new MinoTia.HL7.CDA.SpecimenCollection();
				return this._specimenCollection;
			}
			set
			{
				this._specimenCollection=value;
			}
		}
		
		[XmlIgnore]
		public Collection<MinoTia.HL7.CDA.Performer2> performerCollection
		{
			get
			{
				if(_performerCollection==null) _performerCollection = new Collection<MinoTia.HL7.CDA.Performer2>();
				return this._performerCollection;
			}
			set
			{
				this._performerCollection=value;
			}
		}
		
		[XmlIgnore]
		public Collection<MinoTia.HL7.CDA.Author> authorCollection
		{
			get
			{
				if(_authorCollection==null) _authorCollection = new Collection<MinoTia.HL7.CDA.Author>();
				return this._authorCollection;
			}
			set
			{
				this._authorCollection=value;
			}
		}
		
		[XmlIgnore]
		public Collection<MinoTia.HL7.CDA.Informant12> informantCollection
		{
			get
			{
				if(_informantCollection==null) _informantCollection = new Collection<MinoTia.HL7.CDA.Informant12>();
				return this._informantCollection;
			}
			set
			{
				this._informantCollection=value;
			}
		}
		
		[XmlIgnore]
		public MinoTia.HL7.CDA.Participant2Collection participantCollection
		{
			get
			{
				if(_participantCollection==null) _participantCollection = new MinoTia.HL7.CDA.Participant2Collection();
				return this._participantCollection;
			}
			set
			{
				this._participantCollection=value;
			}
		}
		
		[XmlIgnore]
		public MinoTia.HL7.CDA.ReferenceCollection referenceCollection
		{
			get
			{
				if(_referenceCollection==null) _referenceCollection = new MinoTia.HL7.CDA.ReferenceCollection();
				return this._referenceCollection;
			}
			set
			{
				this._referenceCollection=value;
			}
		}
		
		[XmlIgnore]
		public MinoTia.HL7.CDA.PreconditionCollection preconditionCollection
		{
			get
			{
				if(_preconditionCollection==null) _preconditionCollection = new MinoTia.HL7.CDA.PreconditionCollection();
				return this._preconditionCollection;
			}
			set
			{
				this._preconditionCollection=value;
			}
		}
		
		/// <summary>
		/// componentCollection keeps the same rule as the other collections: the getter never
		/// returns null, while the setter accepts null and leaves the field empty until the next
		/// read.
		/// </summary>
		[XmlIgnore]
		public Collection<MinoTia.HL7.CDA.Component4> componentCollection
		{
			get
			{
				if(_componentCollection==null) _componentCollection = new Collection<MinoTia.HL7.CDA.Component4>();
				return this._componentCollection;
			}
			set
			{
				this._componentCollection=value;
			}
		}
		
		#endregion






	}

}
