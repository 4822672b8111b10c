using System;
using System.ComponentModel;
using System.IO.Compression;
using System.Xml;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using MinoTia.Types;
using MinoTia.HL7.ITS;
using MinoTia.HL7.CDA;

namespace MinoTia.HL7.RIM
{
	#region SubstanceAdministration



	/// <summary>
	/// Represents an administration of a drug, vaccine or other substance to a patient.
	/// </summary>
	[Serializable]
	[XmlType(TypeName = "SubstanceAdministration")]

	[DataContract(Namespace = "urn:hl7-org:v3", Name = "SubstanceAdministration")]
	[EditorBrowsable(EditorBrowsableState.Advanced)]
	public class SubstanceAdministration
	{
		/// <summary>
		/// Administration entry mapped to XML with an explicit Order on every element;
		/// XmlSerializer writes them in Order sequence, not field order, so realmCode, typeId and
		/// templateId come first even though templateId is declared first.
		/// </summary>
		[DataMember(Name = "classCode")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[XmlAttribute(AttributeName = "classCode")]
		public ActClass _classCode;

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[XmlAttribute(AttributeName = "moodCode")]
		[DataMember(Name = "moodCode")]
		public x_DocumentSubstanceMood _moodCode;

		/// <summary>
		/// A bool field always holds a value, so the serializer depends on the matching Specified
		/// flag below to decide whether to write the attribute at all.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[XmlAttribute(AttributeName = "negationInd", DataType = "boolean")]
		[DataMember(Name = "negationInd")]
		public bool _negationInd;

		/// <summary>
		/// XmlSerializer pairs a member named X with XSpecified; only when this flag is true is
		/// negationInd written, so negationInd="false" appears only after an explicit set.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[XmlIgnore()]
		public bool _negationIndSpecified;

		/// <summary>
		/// Each II in this collection is written as its own repeated templateId element, not
		/// wrapped in a container; the same holds for the other collections here.
		/// </summary>
		[DataMember(Order = 2, Name = "templateId")]
		[XmlElement(Type = typeof(II), ElementName = "templateId", Order = 2)]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public Types.Collection<II> _templateIdCollection;

		[DataMember(Order = 1, Name = "typeId")]
		[XmlElement(ElementName = "typeId", Order = 1)]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public II _typeId;

		/// <summary>
		/// Order 0 puts realmCode before typeId (1) and templateId (2); renumbering these values
		/// reorders the output.
		/// </summary>
		[XmlElement(Type = typeof(CS), ElementName = "realmCode", Order = 0)]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[DataMember(Order = 0, Name = "realmCode")]
		public Types.Collection<CS> _realmCodeCollection;

		/// <summary>
		/// nullFlavor is an attribute, so it carries no Order and sits outside the element
		/// sequence.
		/// </summary>
		[XmlAttribute(AttributeName = "nullFlavor")]
		[DataMember(Name = "nullFlavor")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public string _nullFlavor;

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[XmlElement(Type = typeof(II), ElementName = "id", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, Order = 3)]
		[DataMember(Order = 3, Name = "id")]
		public Types.Collection<II> _idCollection;

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[XmlElement(Type = typeof(CD), ElementName = "code", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, Order = 4)]
		[DataMember(Order = 4, Name = "code")]
		public CD _code;

		[XmlElement(Type = typeof(ED), ElementName = "text", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, Order = 5)]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[DataMember(Order = 5, Name = "text")]
		public ED _text;

		[XmlElement(Type = typeof(CS), ElementName = "statusCode", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, Order = 6)]
		[DataMember(Order = 6, Name = "statusCode")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public CS _statusCode;

		[DataMember(Order = 7, Name = "effectiveTime")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[XmlElement(Type = typeof(SXCM_TS), ElementName = "effectiveTime", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, Order = 7)]
		public Types.Collection<SXCM_TS> _effectiveTimeCollection;

		[DataMember(Order = 8, Name = "priorityCode")]
		[XmlElement(Type = typeof(CE), ElementName = "priorityCode", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, Order = 8)]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public CE _priorityCode;

		[XmlElement(Type = typeof(IVL_INT), ElementName = "repeatNumber", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, Order = 9)]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[DataMember(Order = 9, Name = "repeatNumber")]
		public IVL_INT _repeatNumber;

		[DataMember(Order = 10, Name = "routeCode")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[XmlElement(Type = typeof(CE), ElementName = "routeCode", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, Order = 10)]
		public CE _routeCode;

		[DataMember(Order = 11, Name = "approachSiteCode")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[XmlElement(Type = typeof(CD), ElementName = "approachSiteCode", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, Order = 11)]
		public Types.Collection<CD> _approachSiteCodeCollection;

		[XmlElement(Type = typeof(IVL_PQ), ElementName = "doseQuantity", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, Order = 12)]
		[DataMember(Order = 12, Name = "doseQuantity")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public IVL_PQ _doseQuantity;

		[XmlElement(Type = typeof(IVL_PQ), ElementName = "rateQuantity", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, Order = 13)]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[DataMember(Order = 13, Name = "rateQuantity")]
		public IVL_PQ _rateQuantity;

		/// <summary>
		/// Unlike the other element members, maxDoseQuantity has no lazy creation, so it stays null
		/// and is omitted unless a caller assigns it.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[XmlElement(Type = typeof(RTO_PQ_PQ), ElementName = "maxDoseQuantity", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, Order = 14)]
		[DataMember(Order = 14, Name = "maxDoseQuantity")]
		public RTO_PQ_PQ _maxDoseQuantity;

		[DataMember(Order = 15, Name = "administrationUnitCode")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[XmlElement(Type = typeof(CE), ElementName = "administrationUnitCode", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, Order = 15)]
		public CE _administrationUnitCode;

		/// <summary>
		/// Order values are not in declaration order: subject 16, specimen 17, consumable 18,
		/// performer 19, author 20, informant 21, participant 22, entryRelationship 23, reference
		/// 24, precondition 25. The output follows those numbers.
		/// </summary>
		[XmlElement(Type = typeof(Consumable), ElementName = "consumable", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, Order = 18)]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[DataMember(Order = 18, Name = "consumable")]
		public Consumable _consumable;

		[DataMember(Order = 20, Name = "author")]
		[XmlElement(Type = typeof(Author), ElementName = "author", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, Order = 20)]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public Types.Collection<Author> _authorCollection;

		[DataMember(Order = 21, Name = "informant")]
		[XmlElement(Type = typeof(Informant12), ElementName = "informant", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, Order = 21)]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public Types.Collection<Informant12> _informantCollection;

		/// <summary>
		/// subject (16) and specimen (17) come before consumable (18) in the output even though
		/// both are declared after it.
		/// </summary>
		[DataMember(Order = 16, Name = "subject")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[XmlElement(Type = typeof(Subject), ElementName = "subject", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, Order = 16)]
		public Subject _subject;

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[DataMember(Order = 19, Name = "performer")]
		[XmlElement(Type = typeof(Performer2), ElementName = "performer", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, Order = 19)]
		public Types.Collection<Performer2> _performerCollection;

		/// <summary>
		/// The element type is Specimen and the member is a collection, so each item becomes one
		/// specimen element.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[DataMember(Order = 17, Name = "specimen")]
		[XmlElement(Type = typeof(Specimen), ElementName = "specimen", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, Order = 17)]
		public SpecimenCollection _specimenCollection;

		[XmlElement(Type = typeof(Participant2), ElementName = "participant", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, Order = 22)]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[DataMember(Order = 22, Name = "participant")]
		public Participant2Collection _participantCollection;

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[DataMember(Order = 25, Name = "precondition")]
		[XmlElement(Type = typeof(Precondition), ElementName = "precondition", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, Order = 25)]
		public PreconditionCollection _preconditionCollection;

		[DataMember(Order = 23, Name = "entryRelationship")]
		[XmlElement(Type = typeof(EntryRelationship), ElementName = "entryRelationship", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, Order = 23)]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public Types.Collection<EntryRelationship> _entryRelationshipCollection;

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[XmlElement(Type = typeof(Reference), ElementName = "reference", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, Order = 24)]
		[DataMember(Order = 24, Name = "reference")]
		public ReferenceCollection _referenceCollection;

		/// <summary>
		/// Initializes a new instance of the <see cref="SubstanceAdministration"/> class.
		/// </summary>
		public SubstanceAdministration()
		{
			// The constructor sets both enum attributes, so every new instance writes classCode
			// SBADM and moodCode INT unless a caller changes them.
			this._classCode = ActClass.SBADM;
			this._moodCode = x_DocumentSubstanceMood.INT;
		}

		/// <summary>
		/// Gets or sets the class code.
		/// </summary>
		/// <value>The class code.</value>
		[XmlIgnore]
		public ActClass classCode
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
		/// Gets or sets the mood code.
		/// </summary>
		/// <value>The mood code.</value>
		[XmlIgnore]
		public x_DocumentSubstanceMood moodCode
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

		/// <summary>
		/// Gets or sets the negation ind.
		/// </summary>
		/// <value>The negation ind.</value>
		[XmlIgnore()]
		public bool negationInd {
			get {
				return this._negationInd;
			}
			set {
				this._negationInd = value;
				// Any assignment, even false, sets the Specified flag, so the attribute is written
				// from then on; this getter never clears it.
				this._negationIndSpecified = true;
			}
		}

		/// <summary>
		/// Gets or sets the template id collection.
		/// </summary>
		/// <value>The template id collection.</value>
		[XmlIgnore()]
		public Types.Collection<II> templateIdCollection
		{
			get
			{
				// Collection getters create an empty collection on first read, so callers may Add
				// without a null check; an empty collection writes no elements.
				if ((this._templateIdCollection == null))
				{
					this._templateIdCollection = new Types.Collection<II>();
				}
				return this._templateIdCollection;
			}
			set
			{
				this._templateIdCollection = value;
			}
		}

		/// <summary>
		/// A system-defined idendifier designating the meta-information definition that constrains the sturcture and semantic content of a RIM object (e.g., a public health case report with the property public health case, indicating the rol played by the individual to whom the case is reported).
		/// May or may not have semantics in the HL7 inventory of business concepts.
		/// </summary>
		[XmlIgnore()]
		public II typeId
		{
			get
			{
				// Reading typeId creates an empty II, which is then written as an empty typeId
				// element.
				if ((this._typeId == null))
				{
					this._typeId = new II();
				}
				return this._typeId;
			}
			set
			{
				this._typeId = value;
			}
		}
		
		/// <summary>
		/// Gets or sets the realm code collection.
		/// </summary>
		/// <value>The realm code collection.</value>
		[XmlIgnore()]
		public Types.Collection<CS> realmCodeCollection
		{
			get
			{
				if ((this._realmCodeCollection == null))
				{
					this._realmCodeCollection = new Types.Collection<CS>();
				}
				return this._realmCodeCollection;
			}
			set
			{
				this._realmCodeCollection = value;
			}
		}
		
		/// <summary>
		/// Gets or sets the null flavor.
		/// </summary>
		/// <value>The null flavor.</value>
		[XmlIgnore()]
		public string nullFlavor {
			get {
				return this._nullFlavor;
			}
			set {
				this._nullFlavor = value;
			}
		}

		/// <summary>
		/// Unambiguously identifies this RIM instance across all other instances, using zero or more identifiers. The identifier might be a surrogate (pure identifier without meaning) or an identifier with embedded information).
		/// </summary>
		[XmlIgnore()]
		public Types.Collection<II> idCollection
		{
			get
			{
				if ((this._idCollection == null))
				{
					this._idCollection = new Types.Collection<II>();
				}
				return this._idCollection;
			}
			set
			{
				this._idCollection = value;
			}
		}

		/// <summary>
		/// A term that describes the particular kind of this RIM instance.
		/// </summary>
		[XmlIgnore()]
		public CD code
		{
			get
			{
				// Reading code creates an empty CD, and that CD is then serialized as an empty
				// code element; check the field to test for presence without adding one.
				if ((this._code == null))
				{
					this._code = new CD();
				}
				return this._code;
			}
			set
			{
				this._code = value;
			}
		}
		
		/// <summary>
		/// A textual note or a reference to supplementary materials (e.g., notes that may accompany an order, such as "patient likes ice cream", or materials such as brochures or pamphlets) for the human reader.
		/// </summary>
		[XmlIgnore()]
		public ED text
		{
			get
			{
				// Same lazy creation: reading text leaves an empty ED in the output.
				if ((this._text == null))
				{
					this._text = new ED();
				}
				return this._text;
			}
			set
			{
				this._text = value;
			}
		}
		
		/// <summary>
		/// Gets or sets the status code.
		/// </summary>
		/// <value>The status code.</value>
		[XmlIgnore()]
		public CS statusCode
		{
			get
			{
				// Reading statusCode is enough to emit an empty statusCode element.
				if ((this._statusCode == null))
				{
					this._statusCode = new CS();
				}
				return this._statusCode;
			}
			set
			{
				this._statusCode = value;
			}
		}
		
		/// <summary>
		/// Gets or sets the effective time collection.
		/// </summary>
		/// <value>The effective time collection.</value>
		[XmlIgnore()]
		public Types.Collection<SXCM_TS> effectiveTimeCollection
		{
			get
			{
				if ((this._effectiveTimeCollection == null))
				{
					this._effectiveTimeCollection = new Types.Collection<SXCM_TS>();
				}
				return this._effectiveTimeCollection;
			}
			set
			{
				this._effectiveTimeCollection = value;
			}
		}
		
		/// <summary>
		/// The urgency of this RIM instance.
		/// </summary>
		[XmlIgnore()]
		public CE priorityCode
		{
			get
			{
				if ((this._priorityCode == null))
				{
					this._priorityCode = new CE();
				}
				return this._priorityCode;
			}
			set
			{
				this._priorityCode = value;
			}
		}
		
		/// <summary>
		/// A range of numbers indicating the number of times this RIM instance, or at least its effect (in case it is an observation), are to be repeated.
		/// </summary>
		[XmlIgnore()]
		public IVL_INT repeatNumber
		{
			get
			{
				// An IVL_INT built here with no bounds is still written, as an empty repeatNumber.
				if ((this._repeatNumber == null))
				{
					this._repeatNumber = new IVL_INT();
				}
				return this._repeatNumber;
			}
			set
			{
				this._repeatNumber = value;
			}
		}
		
		/// <summary>
		/// A term describing the expected route by which a drug or other material should enter the body (e.g., oral).
		/// </summary>
		[XmlIgnore()]
		public CE routeCode
		{
			get
			{
				if ((this._routeCode == null))
				{
					this._routeCode = new CE();
				}
				return this._routeCode;
			}
			set
			{
				this._routeCode = value;
			}
		}
		
		/// <summary>
		/// A term that describes the site on or in the subject's body through or at which the material enters the body (e.g., right thigh, under the tongue).
		/// </summary>
		[XmlIgnore()]
		public Types.Collection<CD> approachSiteCodeCollection
		{
			get
			{
				if ((this._approachSiteCodeCollection == null))
				{
					this._approachSiteCodeCollection = new Types.Collection<CD>();
				}
				return this._approachSiteCodeCollection;
			}
			set
			{
				this._approachSiteCodeCollection = value;
			}
		}
		
		/// <summary>
		/// A number representing the amount the material that is to be administered (e.g., 42 tablets).
		/// </summary>
		[XmlIgnore()]
		public IVL_PQ doseQuantity
		{
			get
			{
				// doseQuantity and rateQuantity share the IVL_PQ type but are separate instances;
				// filling one leaves the other untouched.
				if ((this._doseQuantity == null))
				{
					this._doseQuantity = new IVL_PQ();
				}
				return this._doseQuantity;
			}
			set
			{
				this._doseQuantity = value;
			}
		}
		
		/// <summary>
		/// A range of numbers with their units giving the quantity of administration per unit time.
		/// </summary>
		[XmlIgnore()]
		public IVL_PQ rateQuantity
		{
			get
			{
				if ((this._rateQuantity == null))
				{
					this._rateQuantity = new IVL_PQ();
				}
				return this._rateQuantity;
			}
			set
			{
				this._rateQuantity = value;
			}
		}
		
		/// <summary>
		/// The maximum dose to be given. May alternatively appear as a text in the document.
		/// </summary>
		[XmlIgnore()]
		public RTO_PQ_PQ maxDoseQuantity
		{
			// This getter has no lazy creation and may return null, so callers must check before
			// use.
			get
			{
				return this._maxDoseQuantity;
			}
			set
			{
				this._maxDoseQuantity = value;
			}
		}
		
		/// <summary>
		/// A coded entity identifying the unit in which the material is administered (e.g., tablet).
		/// </summary>
		[XmlIgnore()]
		public CE administrationUnitCode
		{
			get
			{
				if ((this._administrationUnitCode == null))
				{
					this._administrationUnitCode = new CE();
				}
				return this._administrationUnitCode;
			}
			set
			{
				this._administrationUnitCode = value;
			}
		}
		
		/// <summary>
		/// A material that was used or is to be used in performance of the Act. Includes drugs, vaccines, devices, etc.
		/// </summary>
		[XmlIgnore()]
		public Consumable consumable
		{
			get
			{
				// Reading consumable creates an empty Consumable, which is then serialized.
				if ((this._consumable == null))
				{
					this._consumable = new Consumable();
				}
				return this._consumable;
			}
			set
			{
				this._consumable = value;
			}
		}

		/// <summary>
		/// Gets or sets the author collection.
		/// </summary>
		/// <value>The author collection.</value>
		[XmlIgnore()]
		public Types.Collection<Author> authorCollection
		{
			get
			{
				if ((this._authorCollection == null))
				{
					this._authorCollection = new Types.Collection<Author>();
				}
				return this._authorCollection;
			}
			set
			{
				this._authorCollection = value;
			}
		}
		
		/// <summary>
		/// Gets or sets the informant collection.
		/// </summary>
		/// <value>The informant collection.</value>
		[XmlIgnore()]
		public Types.Collection<Informant12> informantCollection
		{
			get
			{
				if ((this._informantCollection == null))
				{
					this._informantCollection = new Types.Collection<Informant12>();
				}
				return this._informantCollection;
			}
			set
			{
				this._informantCollection = value;
			}
		}
		
		/// <summary>
		/// Provides additional information about the substance administered.
		/// </summary>
		[XmlIgnore()]
		public Subject subject
		{
			get
			{
				// Reading subject creates an empty Subject; like other lazily created members, it
				// stays and is serialized.
				if ((this._subject == null))
				{
					this._subject = new Subject();
				}
				return this._subject;
			}
			set
			{
				this._subject = value;
			}
		}
		
		/// <summary>
		/// Gets or sets the performer collection.
		/// </summary>
		/// <value>The performer collection.</value>
		[XmlIgnore()]
		public Types.Collection<Performer2> performerCollection
		{
			get
			{
				if ((this._performerCollection == null))
				{
					this._performerCollection = new Types.Collection<Performer2>();
				}
				return this._performerCollection;
			}
			set
			{
				this._performerCollection = value;
			}
		}
		
		/// <summary>
		/// Gets or sets the specimen collection.
		/// </summary>
		/// <value>The specimen collection.</value>
		[XmlIgnore()]
		public SpecimenCollection specimenCollection
		{
			get
			{
				if ((this._specimenCollection == null))
				{
					this._specimenCollection = new SpecimenCollection();
				}
				return this._specimenCollection;
			}
			set
			{
				this._specimenCollection = value;
			}
		}
		
		/// <summary>
		/// Gets or sets the participant collection.
		/// </summary>
		/// <value>The participant collection.</value>
		[XmlIgnore()]
		public Participant2Collection participantCollection
		{
			get
			{
				if ((this._participantCollection == null))
				{
					this._participantCollection = new Participant2Collection();
				}
				return this._participantCollection;
			}
			set
			{
				this._participantCollection = value;
			}
		}
		
		/// <summary>
		/// Preconditions that must be met to be a candidate for this substance administration.
		/// </summary>
		[XmlIgnore()]
		public PreconditionCollection preconditionCollection
		{
			get
			{
				if ((this._preconditionCollection == null))
				{
					this._preconditionCollection = new PreconditionCollection();
				}
				return this._preconditionCollection;
			}
			set
			{
				this._preconditionCollection = value;
			}
		}
		
		/// <summary>
		/// Gets or sets the entry relationship collection.
		/// </summary>
		/// <value>The entry relationship collection.</value>
		[XmlIgnore()]
		public Types.Collection<EntryRelationship> entryRelationshipCollection
		{
			get
			{
				if ((this._entryRelationshipCollection == null))
				{
					this._entryRelationshipCollection = new Types.Collection<EntryRelationship>();
				}
				return this._entryRelationshipCollection;
			}
			set
			{
				this._entryRelationshipCollection = value;
			}
		}
		
		/// <summary>
		/// Pointers to other acts related to this substance administration, e.g., the respective substance administration (SBADM) in the protocol (CLNTRL, ACTRACT) this substance administration belongs to or the observations or observation series by which the effect of this substance administration is monitored.
		/// </summary>
		[XmlIgnore()]
		public ReferenceCollection referenceCollection
		{
			get
			{
				if ((this._referenceCollection == null))
				{
					this._referenceCollection = new ReferenceCollection();
				}
				return this._referenceCollection;
			}
			set
			{
				// Assigning null removes the elements from the output; the next read replaces it
				// with an empty collection.
				this._referenceCollection = value;
			}
		}
	}
	#endregion
}
