/*
 * Maps an HL7 CDA supply act onto XML and data-contract serialization. The public underscore
 * fields carry all serializer attributes and are what gets written and read, while each
 * plain-named property is marked XmlIgnore and wraps its field for code. XmlSerializer writes
 * nullFlavor, classCode and moodCode as attributes, then the child elements in Order 0 to 22.
 * Getters of reference-typed members create an empty object or collection on first read, so
 * reading a property can change what is later serialized. Setters store the value as given,
 * including null.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Runtime.Serialization;
namespace MinoTia.HL7.CDA {
	/// <summary>
	/// <div xmlns="http://www.w3.org/1999/xhtml">
	/// 
	///           <p>Supply is an Act expressing either a request for or delivery of supplies or equipment,
	/// including "health industry products", used in the provision of healthcare, or use of a service. This may include
	/// ordered supply of medication or medication administration through indirect means (such as via a patient-controlled
	/// analgesic pump).</p>
	/// 
	///           <p>Supplies are expected to be handled by the patient or family outside of the institution where
	/// they were prescribed. Supply is not used to describe dispensing or administration of real or replacement
	/// biologic materials to patients.</p>
	/// 
	///     </div>
	/// </summary>
	[DataContract(Namespace = "urn:hl7-org:v3", Name = "Supply")]
	[XmlType(TypeName = "Supply")]
	[EditorBrowsable(EditorBrowsableState.Advanced)]
	[Serializable]
	public class Supply {
	    /// <summary>
	    /// A null string makes XmlSerializer leave the nullFlavor attribute out entirely. Under
	    /// DataContractSerializer this and the other two attribute fields become child elements,
	    /// because that serializer does not write XML attributes.
	    /// </summary>
	    [XmlAttribute(AttributeName = "nullFlavor"), EditorBrowsable(EditorBrowsableState.Advanced)]
	    [DataMember(Name = "nullFlavor")]
	    public string _nullFlavor;
	    /// <summary>
	    /// DefaultValue and the field initializer must name the same member. XmlSerializer omits
	    /// classCode whenever it equals ACT, and on reading a document without the attribute the
	    /// initializer supplies ACT. If only one of the two changed, a round trip would alter the
	    /// value.
	    /// </summary>
	    [XmlAttribute(AttributeName = "classCode"), DefaultValue(MinoTia.HL7.ITS.ActClassSupply.ACT), EditorBrowsable(EditorBrowsableState.Advanced)]
	    [DataMember(Name = "classCode")]
	    public MinoTia.HL7.ITS.ActClassSupply _classCode = MinoTia.HL7.ITS.ActClassSupply.ACT;
	    /// <summary>
	    /// This enum is a value type with no DefaultValue and no initializer, so moodCode is always
	    /// written, and a new Supply carries the enum's zero value until it is set.
	    /// </summary>
	    [XmlAttribute(AttributeName = "moodCode"), EditorBrowsable(EditorBrowsableState.Advanced)]
	    [DataMember(Name = "moodCode")]
	    public MinoTia.HL7.ITS.x_DocumentSubstanceMood _moodCode;
	    /// <summary>
	    /// Each item in the collection becomes its own realmCode element with no wrapper, written
	    /// before typeId (Order 0). When any member uses Order, XmlSerializer requires every
	    /// serialized element member to have one. A new element field therefore needs an Order, and
	    /// the later numbers must stay distinct and in schema sequence.
	    /// </summary>
	    [XmlElement(ElementName = "realmCode", Type = typeof(MinoTia.HL7.ITS.CS), Order = 0), EditorBrowsable(EditorBrowsableState.Advanced)]
	    [DataMember(Name = "realmCode", Order = 0)]
	    public MinoTia.Types.Collection<MinoTia.HL7.ITS.CS> _realmCodeCollection = null;
	    /// <summary>
	    /// Unlike most elements here, typeId sets neither Type nor Form. IsNullable still defaults
	    /// to false, so a null field is simply omitted rather than written as xsi:nil.
	    /// </summary>
	    [XmlElement(ElementName = "typeId", Order = 1), EditorBrowsable(EditorBrowsableState.Advanced)]
	    [DataMember(Name = "typeId", Order = 1)]
	    public MinoTia.HL7.ITS.II _typeId;
	    [XmlElement(ElementName = "templateId", Type = typeof(MinoTia.HL7.ITS.II), Order = 2), EditorBrowsable(EditorBrowsableState.Advanced)]
	    [DataMember(Name = "templateId", Order = 2)]
	    public MinoTia.Types.Collection<MinoTia.HL7.ITS.II> _templateIdCollection = null;
	    /// <summary>
	    /// A collection-typed field with XmlElement serializes flat: two II items give two
	    /// consecutive id elements at position 3, and an empty or null collection gives none.
	    /// </summary>
	    [XmlElement(ElementName = "id", Type = typeof(MinoTia.HL7.ITS.II), Order = 3, IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified), EditorBrowsable(EditorBrowsableState.Advanced)]
	    [DataMember(Name = "id", Order = 3)]
	    public MinoTia.Types.Collection<MinoTia.HL7.ITS.II> _idCollection = null;
	    [XmlElement(ElementName = "code", Type = typeof(MinoTia.HL7.ITS.CD), Order = 4, IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified), EditorBrowsable(EditorBrowsableState.Advanced)]
	    [DataMember(Name = "code", Order = 4)]
	    public MinoTia.HL7.ITS.CD _code;
	    [XmlElement(ElementName = "text", Type = typeof(MinoTia.HL7.ITS.ED), Order = 5, IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified), EditorBrowsable(EditorBrowsableState.Advanced)]
	    [DataMember(Name = "text", Order = 5)]
	    public MinoTia.HL7.ITS.ED _text;
	    [XmlElement(ElementName = "statusCode", Type = typeof(MinoTia.HL7.ITS.CS), Order = 6, IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified), EditorBrowsable(EditorBrowsableState.Advanced)]
	    [DataMember(Name = "statusCode", Order = 6)]
	    public MinoTia.HL7.ITS.CS _statusCode;
	    /// <summary>
	    /// Each SXCM_TS item is written as one effectiveTime element at position 7, after
	    /// statusCode and before priorityCode.
	    /// </summary>
	    [XmlElement(ElementName = "effectiveTime", Type = typeof(MinoTia.HL7.ITS.SXCM_TS), Order = 7, IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified), EditorBrowsable(EditorBrowsableState.Advanced)]
	    [DataMember(Name = "effectiveTime", Order = 7)]
	    public MinoTia.Types.Collection<MinoTia.HL7.ITS.SXCM_TS> _effectiveTimeCollection = null;
	    [XmlElement(ElementName = "priorityCode", Type = typeof(MinoTia.HL7.ITS.CE), Order = 8, IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified), EditorBrowsable(EditorBrowsableState.Advanced)]
	    [DataMember(Name = "priorityCode", Order = 8)]
	    public MinoTia.Types.Collection<MinoTia.HL7.ITS.CE> _priorityCodeCollection = null;
	    [XmlElement(ElementName = "repeatNumber", Type = typeof(MinoTia.HL7.ITS.IVL_INT), Order = 9, IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified), EditorBrowsable(EditorBrowsableState.Advanced)]
	    [DataMember(Name = "repeatNumber", Order = 9)]
	    public MinoTia.HL7.ITS.IVL_INT _repeatNumber;
	    [XmlElement(ElementName = "independentInd", Type = typeof(MinoTia.HL7.ITS.BL), Order = 10, IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified), EditorBrowsable(EditorBrowsableState.Advanced)]
	    [DataMember(Name = "independentInd", Order = 10)]
	    public MinoTia.HL7.ITS.BL _independentInd;
	    [XmlElement(ElementName = "quantity", Type = typeof(MinoTia.HL7.ITS.PQ), Order = 11, IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified), EditorBrowsable(EditorBrowsableState.Advanced)]
	    [DataMember(Name = "quantity", Order = 11)]
	    public MinoTia.HL7.ITS.PQ _quantity;
	    [XmlElement(ElementName = "expectedUseTime", Type = typeof(MinoTia.HL7.ITS.IVL_TS), Order = 12, IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified), EditorBrowsable(EditorBrowsableState.Advanced)]
	    [DataMember(Name = "expectedUseTime", Order = 12)]
	    public MinoTia.HL7.ITS.IVL_TS _expectedUseTime;
	    [XmlElement(ElementName = "subject", Type = typeof(global::MinoTia.HL7.CDA.Subject), Order = 13, IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified), EditorBrowsable(EditorBrowsableState.Advanced)]
	    [DataMember(Name = "subject", Order = 13)]
	    public global::MinoTia.HL7.CDA.Subject _subject;
	    /// <summary>
	    /// The field uses the SpecimenCollection class, while the attribute's Type names Specimen
	    /// as the type of each repeated specimen element at position 14.
	    /// </summary>
	    [XmlElement(ElementName = "specimen", Type = typeof(global::MinoTia.HL7.CDA.Specimen), Order = 14, IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified), EditorBrowsable(EditorBrowsableState.Advanced)]
	    [DataMember(Name = "specimen", Order = 14)]
	    public global::MinoTia.HL7.CDA.SpecimenCollection _specimenCollection = null;
	    [XmlElement(ElementName = "product", Type = typeof(global::MinoTia.HL7.CDA.Product), Order = 15, IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified), EditorBrowsable(EditorBrowsableState.Advanced)]
	    [DataMember(Name = "product", Order = 15)]
	    public global::MinoTia.HL7.CDA.Product _product;
	    [XmlElement(ElementName = "performer", Type = typeof(global::MinoTia.HL7.CDA.Performer2), Order = 16, IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified), EditorBrowsable(EditorBrowsableState.Advanced)]
	    [DataMember(Name = "performer", Order = 16)]
	    public MinoTia.Types.Collection<global::MinoTia.HL7.CDA.Performer2> _performerCollection = null;
	    [XmlElement(ElementName = "author", Type = typeof(global::MinoTia.HL7.CDA.Author), Order = 17, IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified), EditorBrowsable(EditorBrowsableState.Advanced)]
	    [DataMember(Name = "author", Order = 17)]
	    public MinoTia.Types.Collection<global::MinoTia.HL7.CDA.Author> _authorCollection = null;
	    [XmlElement(ElementName = "informant", Type = typeof(global::MinoTia.HL7.CDA.Informant12), Order = 18, IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified), EditorBrowsable(EditorBrowsableState.Advanced)]
	    [DataMember(Name = "informant", Order = 18)]
	    public MinoTia.Types.Collection<global::MinoTia.HL7.CDA.Informant12> _informantCollection = null;
	    [XmlElement(ElementName = "participant", Type = typeof(global::MinoTia.HL7.CDA.Participant2), Order = 19, IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified), EditorBrowsable(EditorBrowsableState.Advanced)]
	    [DataMember(Name = "participant", Order = 19)]
	    public global::MinoTia.HL7.CDA.Participant2Collection _participantCollection = null;
	    /// <summary>
	    /// Repeated entryRelationship elements at position 20 follow participant and precede
	    /// reference. Both DataMember Order and XmlElement Order carry the same number so the two
	    /// serializers agree on sequence.
	    /// </summary>
	    [XmlElement(ElementName = "entryRelationship", Type = typeof(global::MinoTia.HL7.CDA.EntryRelationship), Order = 20, IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified), EditorBrowsable(EditorBrowsableState.Advanced)]
	    [DataMember(Name = "entryRelationship", Order = 20)]
	    public MinoTia.Types.Collection<global::MinoTia.HL7.CDA.EntryRelationship> _entryRelationshipCollection = null;
	    [XmlElement(ElementName = "reference", Type = typeof(global::MinoTia.HL7.CDA.Reference), Order = 21, IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified), EditorBrowsable(EditorBrowsableState.Advanced)]
	    [DataMember(Name = "reference", Order = 21)]
	    public global::MinoTia.HL7.CDA.ReferenceCollection _referenceCollection = null;
	    /// <summary>
	    /// The highest Order. Any element appended to this class needs a number above 22 to be
	    /// written after precondition.
	    /// </summary>
	    [XmlElement(ElementName = "precondition", Type = typeof(global::MinoTia.HL7.CDA.Precondition), Order = 22, IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified), EditorBrowsable(EditorBrowsableState.Advanced)]
	    [DataMember(Name = "precondition", Order = 22)]
	    public global::MinoTia.HL7.CDA.PreconditionCollection _preconditionCollection = null;
	    #region nullFlavor
	    /// <summary>
	    /// XmlIgnore keeps XmlSerializer from also picking up this public property, which would
	    /// duplicate nullFlavor. Because Order is in use, an unordered extra member would also be
	    /// rejected. The property has no DataMember, so DataContractSerializer ignores it as well.
	    /// </summary>
	    [XmlIgnore]
	    public string nullFlavor {
	        get {
	            return _nullFlavor;
	        } set {
	            _nullFlavor = value;
	        }
	    }
	    #endregion
	    #region classCode
	    [XmlIgnore]
	    public MinoTia.HL7.ITS.ActClassSupply classCode {
	        get {
	            return _classCode;
	        } set {
	            _classCode = value;
	        }
	    }
	    #endregion
	    #region moodCode
	    [XmlIgnore]
	    public MinoTia.HL7.ITS.x_DocumentSubstanceMood moodCode {
	        get {
	            return _moodCode;
	        } set {
	            _moodCode = value;
	        }
	    }
	    #endregion
	    #region realmCode
	    [XmlIgnore]
	    public MinoTia.Types.Collection<MinoTia.HL7.ITS.CS> realmCodeCollection {
	        get {
	            // The getter lazily creates the collection, so a new Supply allows
	            // realmCodeCollection.Add(x) without a null check. Reading Count alone leaves an
	            // empty collection, which still yields no realmCode elements.
	            if (_realmCodeCollection == null) _realmCodeCollection = new MinoTia.Types.Collection<MinoTia.HL7.ITS.CS>(); return _realmCodeCollection;
	        } set {
	            // Assigning null is accepted. The next get replaces it with a fresh empty
	            // collection.
	            _realmCodeCollection = value;
	        }
	    }
	    #endregion
	    #region typeId
	    [XmlIgnore]
	    public MinoTia.HL7.ITS.II typeId {
	        get {
	            // Unlike the collections, reading typeId on an unset Supply stores a new empty II.
	            // XmlSerializer will then write a typeId element. To test presence without that
	            // side effect, check _typeId for null instead.
	            if (_typeId == null) _typeId = new MinoTia.HL7.ITS.II(); return _typeId;
	        } set {
	            _typeId = value;
	        }
	    }
	    #endregion
	    #region templateId
	    [XmlIgnore]
	    public MinoTia.Types.Collection<MinoTia.HL7.ITS.II> templateIdCollection {
	        get {
	            // Same lazy pattern as realmCodeCollection. The instance created here is the one
	            // the templateId field serializes.
	            if (_templateIdCollection == null) _templateIdCollection = new MinoTia.Types.Collection<MinoTia.HL7.ITS.II>(); return _templateIdCollection;
	        } set {
	            _templateIdCollection = value;
	        }
	    }
	    #endregion
	    #region id
	    [XmlIgnore]
	    public MinoTia.Types.Collection<MinoTia.HL7.ITS.II> idCollection {
	        get {
	            // The getter never returns null. Code that needs to know whether ids came in from
	            // XML must inspect _idCollection directly.
	            if (_idCollection == null) _idCollection = new MinoTia.Types.Collection<MinoTia.HL7.ITS.II>(); return _idCollection;
	        } set {
	            _idCollection = value;
	        }
	    }
	    #endregion
	    #region code
	    [XmlIgnore]
	    public MinoTia.HL7.ITS.CD code {
	        get {
	            // Reading code on an unset Supply creates an empty CD, so a code element at
	            // position 4 appears in the output.
	            if (_code == null) _code = new MinoTia.HL7.ITS.CD(); return _code;
	        } set {
	            _code = value;
	        }
	    }
	    #endregion
	    #region text
	    [XmlIgnore]
	    public MinoTia.HL7.ITS.ED text {
	        get {
	            // As with code, merely reading text creates an ED that will be serialized.
	            if (_text == null) _text = new MinoTia.HL7.ITS.ED(); return _text;
	        } set {
	            _text = value;
	        }
	    }
	    #endregion
	    #region statusCode
	    [XmlIgnore]
	    public MinoTia.HL7.ITS.CS statusCode {
	        get {
	            // The first read stores a new CS, so statusCode is written from then on.
	            if (_statusCode == null) _statusCode = new MinoTia.HL7.ITS.CS(); return _statusCode;
	        } set {
	            _statusCode = value;
	        }
	    }
	    #endregion
	    #region effectiveTime
	    [XmlIgnore]
	    public MinoTia.Types.Collection<MinoTia.HL7.ITS.SXCM_TS> effectiveTimeCollection {
	        get {
	            // effectiveTime repeats, one element per SXCM_TS of the list.
	            if (_effectiveTimeCollection == null) _effectiveTimeCollection = new MinoTia.Types.Collection<MinoTia.HL7.ITS.SXCM_TS>(); return _effectiveTimeCollection;
	        } set {
	            _effectiveTimeCollection = value;
	        }
	    }
	    #endregion
	    #region priorityCode
	    [XmlIgnore]
	    public MinoTia.Types.Collection<MinoTia.HL7.ITS.CE> priorityCodeCollection {
	        get {
	            // An empty priorityCode collection adds no elements. Items added here are written
	            // at position 8.
	            if (_priorityCodeCollection == null) _priorityCodeCollection = new MinoTia.Types.Collection<MinoTia.HL7.ITS.CE>(); return _priorityCodeCollection;
	        } set {
	            _priorityCodeCollection = value;
	        }
	    }
	    #endregion
	    #region repeatNumber
	    [XmlIgnore]
	    public MinoTia.HL7.ITS.IVL_INT repeatNumber {
	        get {
	            // Reading repeatNumber creates an empty IVL_INT that is then serialized at
	            // position 9.
	            if (_repeatNumber == null) _repeatNumber = new MinoTia.HL7.ITS.IVL_INT(); return _repeatNumber;
	        } set {
	            _repeatNumber = value;
	        }
	    }
	    #endregion
	    #region independentInd
	    [XmlIgnore]
	    public MinoTia.HL7.ITS.BL independentInd {
	        get {
	            // The first get stores a new BL, after which independentInd is no longer omitted
	            // from output.
	            if (_independentInd == null) _independentInd = new MinoTia.HL7.ITS.BL(); return _independentInd;
	        } set {
	            _independentInd = value;
	        }
	    }
	    #endregion
	    #region quantity
	    [XmlIgnore]
	    public MinoTia.HL7.ITS.PQ quantity {
	        get {
	            // Reading quantity creates an empty PQ, so a quantity element appears at position
	            // 11.
	            if (_quantity == null) _quantity = new MinoTia.HL7.ITS.PQ(); return _quantity;
	        } set {
	            _quantity = value;
	        }
	    }
	    #endregion
	    #region expectedUseTime
	    [XmlIgnore]
	    public MinoTia.HL7.ITS.IVL_TS expectedUseTime {
	        get {
	            // Reading expectedUseTime creates an empty IVL_TS, so an expectedUseTime element
	            // appears at position 12.
	            if (_expectedUseTime == null) _expectedUseTime = new MinoTia.HL7.ITS.IVL_TS(); return _expectedUseTime;
	        } set {
	            _expectedUseTime = value;
	        }
	    }
	    #endregion
	    #region subject
	    [XmlIgnore]
	    public global::MinoTia.HL7.CDA.Subject subject {
	        get {
	            // Subject is a single element, not a collection. The first read creates one, which
	            // then serializes at position 13.
	            if (_subject == null) _subject = new global::MinoTia.HL7.CDA.Subject(); return _subject;
	        } set {
	            _subject = value;
	        }
	    }
	    #endregion
	    #region specimen
	    [XmlIgnore]
	    public global::MinoTia.HL7.CDA.SpecimenCollection specimenCollection {
	        get {
	            // The getter creates a SpecimenCollection rather than the generic Collection used
	            // by the other repeating members, matching the field's declared type.
	            if (_specimenCollection == null) _specimenCollection = new global::MinoTia.HL7.CDA.SpecimenCollection(); return _specimenCollection;
	        } set {
	            _specimenCollection = value;
	        }
	    }
	    #endregion
	    #region product
	    [XmlIgnore]
	    public global::MinoTia.HL7.CDA.Product product {
	        get {
	            // Reading product creates a Product object, which is then written at position 15.
	            if (_product == null) _product = new global::MinoTia.HL7.CDA.Product(); return _product;
	        } set {
	            _product = value;
	        }
	    }
	    #endregion
	    #region performer
	    [XmlIgnore]
	    public MinoTia.Types.Collection<global::MinoTia.HL7.CDA.Performer2> performerCollection {
	        get {
	            // Items added through this getter land in _performerCollection and serialize as
	            // repeated performer elements.
	            if (_performerCollection == null) _performerCollection = new MinoTia.Types.Collection<global::MinoTia.HL7.CDA.Performer2>(); return _performerCollection;
	        } set {
	            _performerCollection = value;
	        }
	    }
	    #endregion
	    #region author
	    [XmlIgnore]
	    public MinoTia.Types.Collection<global::MinoTia.HL7.CDA.Author> authorCollection {
	        get {
	            // An empty author collection produces no author elements, so reading this getter
	            // does not by itself change output.
	            if (_authorCollection == null) _authorCollection = new MinoTia.Types.Collection<global::MinoTia.HL7.CDA.Author>(); return _authorCollection;
	        } set {
	            _authorCollection = value;
	        }
	    }
	    #endregion
	    #region informant
	    [XmlIgnore]
	    public MinoTia.Types.Collection<global::MinoTia.HL7.CDA.Informant12> informantCollection {
	        get {
	            // The lazily created collection holds Informant12 items written at position 18.
	            if (_informantCollection == null) _informantCollection = new MinoTia.Types.Collection<global::MinoTia.HL7.CDA.Informant12>(); return _informantCollection;
	        } set {
	            _informantCollection = value;
	        }
	    }
	    #endregion
	    #region participant
	    [XmlIgnore]
	    public global::MinoTia.HL7.CDA.Participant2Collection participantCollection {
	        get {
	            // Participant2Collection is created here when the field is null, and its items are
	            // written at position 19.
	            if (_participantCollection == null) _participantCollection = new global::MinoTia.HL7.CDA.Participant2Collection(); return _participantCollection;
	        } set {
	            _participantCollection = value;
	        }
	    }
	    #endregion
	    #region entryRelationship
	    [XmlIgnore]
	    public MinoTia.Types.Collection<global::MinoTia.HL7.CDA.EntryRelationship> entryRelationshipCollection {
	        get {
	            // Repeated entryRelationship elements come from the collection stored by this
	            // getter.
	            if (_entryRelationshipCollection == null) _entryRelationshipCollection = new MinoTia.Types.Collection<global::MinoTia.HL7.CDA.EntryRelationship>(); return _entryRelationshipCollection;
	        } set {
	            _entryRelationshipCollection = value;
	        }
	    }
	    #endregion
	    #region reference
	    [XmlIgnore]
	    public global::MinoTia.HL7.CDA.ReferenceCollection referenceCollection {
	        get {
	            // A ReferenceCollection is created on demand, and its items serialize at position
	            // 21.
	            if (_referenceCollection == null) _referenceCollection = new global::MinoTia.HL7.CDA.ReferenceCollection(); return _referenceCollection;
	        } set {
	            _referenceCollection = value;
	        }
	    }
	    #endregion
	    #region precondition
	    [XmlIgnore]
	    public global::MinoTia.HL7.CDA.PreconditionCollection preconditionCollection {
	        get {
	            // The last lazy getter. Its items serialize after every other element of the act.
	            if (_preconditionCollection == null) _preconditionCollection = new global::MinoTia.HL7.CDA.PreconditionCollection(); return _preconditionCollection;
	        } set {
	            _preconditionCollection = value;
	        }
	    }
	    #endregion
	}
}
