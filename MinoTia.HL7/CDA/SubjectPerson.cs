using MinoTia.HL7.ITS;
using MinoTia.HL7.ITS.Attributes;
using MinoTia.Types;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Runtime.CompilerServices;
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Linq;

namespace MinoTia.HL7.CDA
{
	/// <summary>
	/// info XSD Element /hl7:behavioralObservation//hl7:subject/hl7:subjectPerson
	/// 
	/// Defines a Person as the subject of a clinical document Participation.
	/// </summary>
	[Serializable]
	[XmlType(TypeName = "SubjectPerson")]
	[DataContract(Namespace = "urn:hl7-org:v3", Name = "SubjectPerson")]
	[EditorBrowsable(EditorBrowsableState.Advanced)]
	public class SubjectPerson
	{
		/// <summary>
		/// Attribute. nullFlavor
		/// 
		/// A property-like characteristic of the context of null.
		/// </summary>
		[XmlAttribute(AttributeName = "nullFlavor")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[DataMember(Name = "nullFlavor")]
		public string _nullFlavor;

		/// <summary>
		/// Attribute. classCode (Class code)
		/// 
		/// Defines the type of entity represented.
		/// Default: PSN
		/// </summary>
		[XmlAttribute(AttributeName = "classCode")]
		[DefaultValue(EntityClass.PSN)]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[DataMember(Name = "classCode")]
		public EntityClass _classCode;

		/// <summary>
		/// Attribute. determinerCode (Determiner code)
		/// 
		/// Distinguishes between a class description representing the persistent "kind-of" entity and an instance description 
		/// that represents a persistent "specific" entity.
		/// Default: INSTANCE
		/// </summary>
		[XmlAttribute(AttributeName = "determinerCode")]
		[DefaultValue(EntityDeterminer.INSTANCE)]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[DataMember(Name = "determinerCode")]
		public EntityDeterminer _determinerCode;

		/// <summary>
		/// Element. realmCode
		/// 
		/// Used to specify the realm of that message propagates.
		/// </summary>
		[XmlElement(ElementName = "realmCode", Type=typeof(CS), Order = 0)]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[DataMember(Name = "realmCode", Order = 0)]
		public Collection<CS> _realmCodeCollection;

		/// <summary>
		/// Element. typeId (Type ID)
		/// 
		/// Used for the unambiguous assignment of a HL7 type to an instance of a type derived from an abstract type.
		/// This allows the sender to pass an instance of type derived from some abstract type as an abstract type,
		/// and still enable the receiver to unambiguously tell which concrete type it is an instance of.
		/// Must be: II,2.16.840.1.113883.1.3
		/// </summary>
		[XmlElement(ElementName = "typeId", Order = 1)]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[DataMember(Name = "typeId", Order = 1)]
		public II _typeId;

		/// <summary>
		/// Element. templateId (Template Id)
		/// 
		/// Used to unambiguously tell which template an instance of a particular type conforms to.
		/// Iff this attribute is present on an instance of type X and the attribute's value is Y, then this
		/// assertion forces that instance of this type X to conform to a template Z where X is congruent with Z
		/// and Y is an identifier that identifies Z.
		/// </summary>
		[XmlElement(Type=typeof(II), ElementName = "templateId", Order = 2)]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[DataMember(Name = "templateId", Order = 2)]
		public Collection<II> _templateIdCollection;

		/// <summary>
		/// Element. name (Person Name)
		/// 
		/// A name for a person. 
		/// 
		/// In some cultures, multiple names may be used. If needed, multiple name parts that have the same name
		/// type (e.g. multiple given names or multiple family names), the name parts may be represented in a well
		/// known order from the most significant to the least significant. In Western cultures, for example, multiple
		/// given names are represented in the order of baptism.
		/// 
		/// Examples of family names of varying complexity:
		/// van Beethoven
		/// 贵妃 杨 (legal name is just the given name by itself; only one part, thus no qualifier)
		/// (이)순신 李 (last name first; this legal name contains formatting information WRT/ spacing)
		/// ibn 'Abd al-'Aziz 
		/// 
		/// Examples of multiple given names (each is the first of several given names):
		/// Jean (male)
		/// 明 (double given name, multiple qualifiers, namespace for each qualifier)
		/// Robert (first given name is designated as "callme")
		/// </summary>
		[XmlElement(Type=typeof(PN), ElementName = "name", IsNullable = false, Form = XmlSchemaForm.Qualified, Order = 3)]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[DataMember(Name = "name", Order = 3)]
		public Collection<PN> _nameCollection;

		/// <summary>
		/// Element. administrativeGenderCode (Administrative Gender Code)
		/// 
		/// The gender (i.e. administrative gender) that is officially recorded for a person by an administrative authority
		/// such as a state, census bureau, the Social Security Administration, or a hospital's administrative system.
		/// 	
		/// Note that gender? and administrative gender? are different concepts. In the *vast* majority of cases,
		/// administrative gender == biological gender == gender. This vocabulary domain is based on
		/// LOINC answer codes. Since when we say "age" we mean registration age (or rounded registration age), then
		/// when we say gender, we also mean registration gender; and doesn't that make sense?
		/// 
		/// (A person with one gender identifies with the other gender; religious practices require a medical gender where
		/// there is in fact no gender available; physically disabled persons for which it is impossible to "make" that
		/// determination)
		/// </summary>
		[XmlElement(Type=typeof(CE), ElementName = "administrativeGenderCode", IsNullable = false, Form = XmlSchemaForm.Qualified, Order = 4)]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[DataMember(Name = "administrativeGenderCode", Order = 4)]
		public CE _administrativeGenderCode;

		/// <summary>
		/// Element. birthTime (Person Birth Time)
		/// 
		/// A specification of the moment of birth of a person.
		/// </summary>
		[XmlElement(Type=typeof(TS), ElementName = "birthTime", IsNullable = false, Form = XmlSchemaForm.Qualified, Order = 5)]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[DataMember(Name = "birthTime", Order = 5)]
		public TS _birthTime;

		#region public properties

		/// <summary>
		/// Wraps the public nullFlavor field, which carries the XML attribute. The property is
		/// XmlIgnore so the value is written only once, through the field.
		/// </summary>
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
		/// The field is a value type and is always written. XmlSerializer leaves out an attribute
		/// only when it equals its DefaultValue, so PSN is dropped from the output and any other
		/// member is written.
		/// </summary>
		[XmlIgnore]
		public EntityClass classCode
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

		/// <summary>
		/// As with classCode, INSTANCE matches the DefaultValue and is omitted on serialization. No
		/// constructor assigns it, so a new instance holds the enum's zero member.
		/// </summary>
		[XmlIgnore]
		public EntityDeterminer determinerCode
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

		/// <summary>
		/// The getter creates an empty collection on first read, so callers can Add without a null
		/// check. Reading the property alone still leaves an empty collection on the object, and an
		/// empty collection writes no realmCode elements.
		/// </summary>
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

		/// <summary>
		/// A read creates an empty II, which then serializes as an empty typeId element. Only read
		/// this when a value is going to be set. Assigning null removes the element again.
		/// </summary>
		[XmlIgnore]
		public II typeId
		{
			get
			{
				if (this._typeId == null) this._typeId = new II();
				return this._typeId;
			}
			set
			{
				this._typeId = value;
			}
		}

		/// <summary>
		/// The field is created lazily on first access, the same way as realmCodeCollection.
		/// Element Order values 0 to 5 fix the output sequence whatever order the properties are
		/// filled in.
		/// </summary>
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

		/// <summary>
		/// Each PN becomes its own name element, and IsNullable=false means a null entry is skipped
		/// rather than written with xsi:nil.
		/// </summary>
		[XmlIgnore]
		public Collection<PN> nameCollection
		{
			get
			{
				if (this._nameCollection == null) this._nameCollection = new Collection<PN>();
				return this._nameCollection;
			}
			set
			{
				this._nameCollection = value;
			}
		}

		/// <summary>
		/// A read creates an empty CE, so an empty administrativeGenderCode element will be
		/// written. Check the field directly to test whether a value is present.
		/// </summary>
		[XmlIgnore]
		public CE administrativeGenderCode
		{
			get
			{
				if (this._administrativeGenderCode == null) this._administrativeGenderCode = new CE();
				return this._administrativeGenderCode;
			}
			set
			{
				this._administrativeGenderCode = value;
			}
		}

		/// <summary>
		/// Lazy creation works as with the other element properties. Setting null leaves out
		/// birthTime until the next read recreates it.
		/// </summary>
		[XmlIgnore]
		public TS birthTime
		{
			get
			{
				if (this._birthTime == null) this._birthTime = new TS();
				return this._birthTime;
			}
			set
			{
				this._birthTime = value;
			}
		}
		#endregion
	}
}
