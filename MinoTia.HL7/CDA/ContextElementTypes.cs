#pragma warning disable 1591

namespace MinoTia.HL7.CDA {
	using System;
	using System.Xml.Serialization;

	/// <summary>
	/// Three XML attributes come first, then six child elements whose Order values 0 to 5 fix the
	/// element sequence for both serializers. Once any element member of a type uses Order,
	/// XmlSerializer requires every element member to have one, so a new element field here needs
	/// an Order as well.
	/// </summary>
	[System.Xml.Serialization.XmlType(TypeName = "ExternalAct")]
	[System.Runtime.Serialization.DataContract(Name = "ExternalAct", Namespace="urn:hl7-org:v3")]
	[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
	[Serializable()]
	public class ExternalAct {
    
    /// <summary>
    /// A plain string, so no value set is checked here. A null value leaves the attribute out of
    /// the XML.
    /// </summary>
    [System.Xml.Serialization.XmlAttribute(AttributeName = "nullFlavor")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataMemberAttribute(Name = "nullFlavor")]
		public string _nullFlavor;

	  /// <summary>
	  /// The initializer equals DefaultValue, so XmlSerializer omits classCode whenever it is ACT,
	  /// and input without the attribute reads back as ACT. Changing only one of the two would let
	  /// a write-then-read round trip change the value.
	  /// </summary>
	  [System.Xml.Serialization.XmlAttribute(AttributeName = "classCode")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataMemberAttribute(Name = "classCode")]
    [System.ComponentModel.DefaultValueAttribute(MinoTia.HL7.ITS.ActClassRoot.ACT)]
		public MinoTia.HL7.ITS.ActClassRoot _classCode = MinoTia.HL7.ITS.ActClassRoot.ACT;

	  /// <summary>
	  /// Same pairing as classCode, with EVN: an EVN mood is not written, and a missing moodCode
	  /// reads back as EVN.
	  /// </summary>
	  [System.Xml.Serialization.XmlAttribute(AttributeName = "moodCode")]
	  [System.Runtime.Serialization.DataMemberAttribute(Name="moodCode")]
    [System.ComponentModel.DefaultValueAttribute(MinoTia.HL7.ITS.ActMood.EVN)]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public MinoTia.HL7.ITS.ActMood _moodCode = MinoTia.HL7.ITS.ActMood.EVN;

	  /// <summary>
	  /// XmlElement on a collection writes each CS item as its own repeated realmCode element with
	  /// no wrapper, and Type names the item type. A null or empty collection writes nothing.
	  /// </summary>
	  [System.Xml.Serialization.XmlElement(ElementName = "realmCode", Order = 0, Type=typeof(MinoTia.HL7.ITS.CS))]
	  [System.Runtime.Serialization.DataMemberAttribute(Name = "realmCode", Order= 0)]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public MinoTia.Types.Collection<MinoTia.HL7.ITS.CS> _realmCodeCollection;

	  /// <summary>
	  /// A single optional II element at position 1. When null it is omitted, but reading the
	  /// typeId property first makes it non-null, and an empty typeId element is then written.
	  /// </summary>
	  [System.Xml.Serialization.XmlElement(ElementName = "typeId", Order = 1)]
		[System.Runtime.Serialization.DataMemberAttribute(Name = "typeId", Order= 1)]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public MinoTia.HL7.ITS.II _typeId;

	  /// <summary>
	  /// Repeats once per II in the collection and sits between typeId and id in the output.
	  /// </summary>
	  [System.Xml.Serialization.XmlElement(ElementName = "templateId", Order = 2, Type=typeof(MinoTia.HL7.ITS.II))]
    [System.Runtime.Serialization.DataMemberAttribute(Name = "templateId", Order= 2)]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public MinoTia.Types.Collection<MinoTia.HL7.ITS.II> _templateIdCollection;

	  /// <summary>
	  /// IsNullable=false makes XmlSerializer skip a null field instead of writing it with xsi:nil.
	  /// Qualified places each id element in the type's namespace rather than leaving it
	  /// unqualified.
	  /// </summary>
	  [System.Xml.Serialization.XmlElement(ElementName = "id", Order = 3, Type = typeof(MinoTia.HL7.ITS.II), Form = System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable = false)]
	  [System.Runtime.Serialization.DataMemberAttribute(Name = "id", Order= 3)]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public MinoTia.Types.Collection<MinoTia.HL7.ITS.II> _idCollection;

	  /// <summary>
	  /// One CD element at position 4, omitted while the field is null.
	  /// </summary>
	  [System.Xml.Serialization.XmlElement(ElementName = "code", Order = 4, Type = typeof(MinoTia.HL7.ITS.CD), Form = System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable = false)]
		[System.Runtime.Serialization.DataMemberAttribute(Name = "code", Order= 4)]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public MinoTia.HL7.ITS.CD _code;

	  /// <summary>
	  /// Last element of ExternalAct. An ED that was created only by reading the text property is
	  /// still written out.
	  /// </summary>
	  [System.Xml.Serialization.XmlElement(ElementName = "text", Order = 5, Type = typeof(MinoTia.HL7.ITS.ED), Form = System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable = false)]
	  [System.Runtime.Serialization.DataMemberAttribute(Name = "text", Order= 5)]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public MinoTia.HL7.ITS.ED _text;
    
    /// <summary>
    /// XmlIgnore keeps XmlSerializer from mapping the property as a member of its own next to the
    /// field it wraps. The same applies to every wrapper property below.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore()]
    public string nullFlavor { get { return _nullFlavor; } set { _nullFlavor = value; } }

    [System.Xml.Serialization.XmlIgnore()]
    public MinoTia.HL7.ITS.ActClassRoot classCode { get { return _classCode; } set { _classCode = value; } }

    [System.Xml.Serialization.XmlIgnore()]
    public MinoTia.HL7.ITS.ActMood moodCode { get { return _moodCode; } set { _moodCode = value; } }

    /// <summary>
    /// The getter stores a new empty collection on first read so callers can Add without a null
    /// check. The setter accepts null, and the next get then creates a fresh collection.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore()]
    public MinoTia.Types.Collection<MinoTia.HL7.ITS.CS> realmCodeCollection {
      get {
        if (_realmCodeCollection == null) _realmCodeCollection = new MinoTia.Types.Collection<MinoTia.HL7.ITS.CS>();
        return _realmCodeCollection;
      }
			set { _realmCodeCollection = value; }
    }

    [System.Xml.Serialization.XmlIgnore()]
    public MinoTia.HL7.ITS.II typeId {
			get { 
        // Assigns a new II the first time the property is read, so the returned object is the same
        // one that will be serialized. Changes made to it are kept.
        if (_typeId == null) _typeId = new MinoTia.HL7.ITS.II();
        return _typeId; 
      }
      set { _typeId = value; }
		}

    [System.Xml.Serialization.XmlIgnore()]
    public MinoTia.Types.Collection<MinoTia.HL7.ITS.II> templateIdCollection {
			get {
        // An empty collection created here adds nothing to the XML until items are added to it.
        if (_templateIdCollection == null) _templateIdCollection = new MinoTia.Types.Collection<MinoTia.HL7.ITS.II>();
        return _templateIdCollection;
      }
      set { _templateIdCollection = value; }
    }

    [System.Xml.Serialization.XmlIgnore()]
    public MinoTia.Types.Collection<MinoTia.HL7.ITS.II> idCollection {
			get {
        if (_idCollection == null) _idCollection = new MinoTia.Types.Collection<MinoTia.HL7.ITS.II>();
        return _idCollection;
      }
      set { _idCollection = value; }
    }

    [System.Xml.Serialization.XmlIgnore()]
    public MinoTia.HL7.ITS.CD code {
			get {
        // Test _code rather than this property when checking presence, because the property is
        // never null after a read.
        if (_code == null) _code = new MinoTia.HL7.ITS.CD();
        return _code;
      }
      set { _code = value; }
		}

    [System.Xml.Serialization.XmlIgnore()]
    public MinoTia.HL7.ITS.ED text {
      get {
        // As with code, the first read makes _text non-null, and it is then serialized.
        if (_text == null) _text = new MinoTia.HL7.ITS.ED();
        return _text;
      }
      set { _text = value; }
    }
}

/// <summary>
/// These XmlInclude entries make the listed types known to XmlSerializer for Criterion's members.
/// When one of them is assigned to the ANY-typed _value, it is written with an xsi:type naming it
/// and read back as that type. A runtime type that XmlSerializer was not told about makes
/// serialization throw.
/// </summary>
[System.Xml.Serialization.XmlInclude(typeof(MinoTia.HL7.ITS.EN))]
[System.Xml.Serialization.XmlInclude(typeof(MinoTia.HL7.ITS.II))]
[System.Xml.Serialization.XmlInclude(typeof(MinoTia.HL7.ITS.AD))]
[System.Xml.Serialization.XmlInclude(typeof(MinoTia.HL7.ITS.RTO_PQ_PQ))]
[System.Xml.Serialization.XmlInclude(typeof(MinoTia.HL7.ITS.QTY))]
[System.Xml.Serialization.XmlInclude(typeof(MinoTia.HL7.ITS.BIN))]
[System.Xml.Serialization.XmlInclude(typeof(MinoTia.HL7.ITS.URL))]
[System.Xml.Serialization.XmlInclude(typeof(MinoTia.HL7.ITS.CD))]
[System.Xml.Serialization.XmlInclude(typeof(MinoTia.HL7.ITS.BL))]
	[System.Xml.Serialization.XmlType(TypeName = "Criterion")]
	[System.Runtime.Serialization.DataContract(Name = "Criterion", Namespace="urn:hl7-org:v3")]
	[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
	[Serializable()]
	public class Criterion {
    
    [System.Xml.Serialization.XmlAttribute(AttributeName = "nullFlavor")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
	  [System.Runtime.Serialization.DataMemberAttribute(Name = "nullFlavor")]
		public string _nullFlavor;

	  /// <summary>
	  /// Initializer and DefaultValue are both OBS, so an OBS class code is not written, and a
	  /// missing one reads back as OBS.
	  /// </summary>
	  [System.Xml.Serialization.XmlAttribute(AttributeName = "classCode")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
	  [System.Runtime.Serialization.DataMemberAttribute(Name = "classCode")]
    [System.ComponentModel.DefaultValueAttribute(MinoTia.HL7.ITS.ActClassObservation.OBS)]
		public MinoTia.HL7.ITS.ActClassObservation _classCode = MinoTia.HL7.ITS.ActClassObservation.OBS;

	  /// <summary>
	  /// Mood defaults to CRT on both sides of the round trip. Unlike ExternalAct, whose default is
	  /// EVN, an explicit CRT is omitted from the output.
	  /// </summary>
	  [System.Xml.Serialization.XmlAttribute(AttributeName = "moodCode")]
	  [System.Runtime.Serialization.DataMemberAttribute(Name = "moodCode")]
    [System.ComponentModel.DefaultValueAttribute(MinoTia.HL7.ITS.ActMood.CRT)]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public MinoTia.HL7.ITS.ActMood _moodCode = MinoTia.HL7.ITS.ActMood.CRT;


	  /// <summary>
	  /// Same repeated realmCode mapping as in ExternalAct. Criterion has no id element, so code
	  /// and text move up to positions 3 and 4.
	  /// </summary>
	  [System.Xml.Serialization.XmlElement(ElementName = "realmCode", Order = 0, Type=typeof(MinoTia.HL7.ITS.CS))]
	  [System.Runtime.Serialization.DataMemberAttribute(Name = "realmCode", Order= 0)]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public MinoTia.Types.Collection<MinoTia.HL7.ITS.CS> _realmCodeCollection;

	  /// <summary>
	  /// Omitted while null, like the other single elements.
	  /// </summary>
	  [System.Xml.Serialization.XmlElement(ElementName = "typeId", Order = 1)]
	  [System.Runtime.Serialization.DataMemberAttribute(Name = "typeId", Order= 1)]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public MinoTia.HL7.ITS.II _typeId;

	  [System.Xml.Serialization.XmlElement(ElementName = "templateId", Order = 2, Type=typeof(MinoTia.HL7.ITS.II))]
	  [System.Runtime.Serialization.DataMemberAttribute(Name = "templateId", Order= 2)]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public MinoTia.Types.Collection<MinoTia.HL7.ITS.II> _templateIdCollection;

	  /// <summary>
	  /// The CD code element comes before text and value.
	  /// </summary>
	  [System.Xml.Serialization.XmlElement(ElementName = "code", Order = 3, Type = typeof(MinoTia.HL7.ITS.CD), Form = System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable = false)]
		[System.Runtime.Serialization.DataMemberAttribute(Name = "code", Order= 3)]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public MinoTia.HL7.ITS.CD _code;

	  [System.Xml.Serialization.XmlElement(ElementName = "text", Order = 4, Type = typeof(MinoTia.HL7.ITS.ED), Form = System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable = false)]
	  [System.Runtime.Serialization.DataMemberAttribute(Name = "text", Order= 4)]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public MinoTia.HL7.ITS.ED _text;

	  /// <summary>
	  /// The field is declared as ANY, so the concrete type travels in xsi:type using the
	  /// registrations above the class. Order 5 makes value the last child element.
	  /// </summary>
	  [System.Xml.Serialization.XmlElement(ElementName = "value", Order = 5, Type = typeof(MinoTia.HL7.ITS.ANY), Form = System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable = false)]
	  [System.Runtime.Serialization.DataMemberAttribute(Name = "value", Order= 5)]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public MinoTia.HL7.ITS.ANY _value;
    
    /// <summary>
    /// Pass-through to the attribute field, with no lazy creation because a null string simply
    /// omits the attribute.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore()]
    public string nullFlavor { get { return _nullFlavor; } set { _nullFlavor = value; } }

    [System.Xml.Serialization.XmlIgnore()]
    public MinoTia.HL7.ITS.ActClassObservation classCode { get { return _classCode; } set { _classCode = value; } }

    [System.Xml.Serialization.XmlIgnore()]
    public MinoTia.HL7.ITS.ActMood moodCode { get { return _moodCode; } set { _moodCode = value; } }

    [System.Xml.Serialization.XmlIgnore()]
    public MinoTia.Types.Collection<MinoTia.HL7.ITS.CS> realmCodeCollection {
      get {
        // Lazy creation as in ExternalAct: read access alone makes the collection non-null but
        // still writes no elements.
        if (_realmCodeCollection == null) _realmCodeCollection = new MinoTia.Types.Collection<MinoTia.HL7.ITS.CS>();
        return _realmCodeCollection;
      }
      set { _realmCodeCollection = value; }
    }

    [System.Xml.Serialization.XmlIgnore()]
    public MinoTia.HL7.ITS.II typeId {
			get { 
        // A typeId created here is written as an element on the next serialization even if it
        // stays empty.
        if (_typeId == null) _typeId = new MinoTia.HL7.ITS.II(); 
        return _typeId; 
      }
      set { _typeId = value; }
		}

    [System.Xml.Serialization.XmlIgnore()]
    public MinoTia.Types.Collection<MinoTia.HL7.ITS.II> templateIdCollection {
			get {
        if (_templateIdCollection == null) _templateIdCollection = new MinoTia.Types.Collection<MinoTia.HL7.ITS.II>();
        return _templateIdCollection;
      }
      set { _templateIdCollection = value; }
    }

    [System.Xml.Serialization.XmlIgnore()]
    public MinoTia.HL7.ITS.CD code {
			get {
        // The first read stores a new CD in _code.
        if (_code == null) _code = new MinoTia.HL7.ITS.CD(); 
        return _code; 
      }
      set { _code = value; }
		}

    [System.Xml.Serialization.XmlIgnore()]
    public MinoTia.HL7.ITS.ED text {
      get {
        if (_text == null) _text = new MinoTia.HL7.ITS.ED(); 
        return _text;
      }
      set { _text = value; }
    }

    /// <summary>
    /// Unlike the other object properties, this one creates nothing when empty and returns null
    /// until a value is set. Callers choose the concrete subtype themselves.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore()]
    public MinoTia.HL7.ITS.ANY value { get { return _value; } set { _value = value; } }
}

/// <summary>
/// Unlike ExternalAct and Criterion, RelatedSubject tracks whether classCode was set, through a
/// companion flag. It also adds repeated addr and telecom elements and a documentSubject element.
/// </summary>
[Serializable()]
[System.Xml.Serialization.XmlType(TypeName = "RelatedSubject")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.Runtime.Serialization.DataContract(Name = "RelatedSubject", Namespace="urn:hl7-org:v3")]
public class RelatedSubject {
	/// <summary>
	/// Optional string attribute, written only when non-null.
	/// </summary>
	[System.Xml.Serialization.XmlAttribute(AttributeName = "nullFlavor")]
	[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
	[System.Runtime.Serialization.DataMemberAttribute(Name = "nullFlavor")]
	public string _nullFlavor;
    
	/// <summary>
	/// The initializer must stay equal to DefaultValue (PRS), so that an omitted attribute reads
	/// back as PRS. Whether the attribute is written depends on _classCodeSpecified.
	/// </summary>
	[System.Xml.Serialization.XmlAttribute(AttributeName = "classCode")]
	[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
	[System.Runtime.Serialization.DataMemberAttribute(Name = "classCode")]
	[System.ComponentModel.DefaultValueAttribute(MinoTia.HL7.ITS.x_DocumentSubject.PRS)]
	public MinoTia.HL7.ITS.x_DocumentSubject _classCode = MinoTia.HL7.ITS.x_DocumentSubject.PRS;
    
	/// <summary>
	/// XmlSerializer links this flag to _classCode by the member name plus Specified. It writes
	/// classCode only while the flag is true and sets the flag when it reads the attribute.
	/// XmlIgnore keeps the flag itself out of the XML, and without a DataMember it is not part of
	/// the data contract either.
	/// </summary>
	[System.Xml.Serialization.XmlIgnoreAttribute()]
	[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
	public bool _classCodeSpecified;

	/// <summary>
	/// Repeated realmCode elements come first, at order 0.
	/// </summary>
	[System.Xml.Serialization.XmlElement(ElementName = "realmCode", Order = 0, Type=typeof(MinoTia.HL7.ITS.CS))]
	[System.Runtime.Serialization.DataMemberAttribute(Name = "realmCode", Order= 0)]
	[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
	public MinoTia.Types.Collection<MinoTia.HL7.ITS.CS> _realmCodeCollection;
    
	[System.Xml.Serialization.XmlElement(ElementName = "typeId", Order = 1)]
	[System.Runtime.Serialization.DataMemberAttribute(Name = "typeId", Order= 1)]
	[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
	public MinoTia.HL7.ITS.II _typeId;
    
	[System.Xml.Serialization.XmlElement(ElementName = "templateId", Order = 2, Type=typeof(MinoTia.HL7.ITS.II))]
	[System.Runtime.Serialization.DataMemberAttribute(Name = "templateId", Order= 2)]
	[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
	public MinoTia.Types.Collection<MinoTia.HL7.ITS.II> _templateIdCollection;

	[System.Xml.Serialization.XmlElement(ElementName = "code", Order = 3, Type = typeof(MinoTia.HL7.ITS.CD), Form = System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable = false)]
	[System.Runtime.Serialization.DataMemberAttribute(Name = "code", Order= 3)]
	[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
	public MinoTia.HL7.ITS.CD _code;

	/// <summary>
	/// Each AD becomes its own addr element at position 4. None is written when the collection is
	/// null or empty.
	/// </summary>
	[System.Xml.Serialization.XmlElement(ElementName = "addr", Order = 4, Type = typeof(MinoTia.HL7.ITS.AD), Form = System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable = false)]
	[System.Runtime.Serialization.DataMemberAttribute(Name = "addr", Order= 4)]
	[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
	public MinoTia.Types.Collection<MinoTia.HL7.ITS.AD> _addrCollection;

	/// <summary>
	/// Each TEL becomes its own telecom element after the addresses.
	/// </summary>
	[System.Xml.Serialization.XmlElement(ElementName = "telecom", Order = 5, Type = typeof(MinoTia.HL7.ITS.TEL), Form = System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable = false)]
	[System.Runtime.Serialization.DataMemberAttribute(Name = "telecom", Order= 5)]
	[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
	public MinoTia.Types.Collection<MinoTia.HL7.ITS.TEL> _telecomCollection;

	/// <summary>
	/// The XML name is documentSubject while the field and property are named subject. Both the
	/// element name and the SubjectPerson type come only from this attribute.
	/// </summary>
	[System.Xml.Serialization.XmlElement(ElementName = "documentSubject", Order = 6, Type = typeof(SubjectPerson), Form = System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable = false)]
	[System.Runtime.Serialization.DataMemberAttribute(Name = "documentSubject", Order= 6)]
	[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
	public SubjectPerson _subject;
    
	[System.Xml.Serialization.XmlIgnore()]
	public string nullFlavor { get { return _nullFlavor; } set { _nullFlavor = value; } }
    
	[System.Xml.Serialization.XmlIgnore()]
	public MinoTia.HL7.ITS.x_DocumentSubject classCode { 
		// Returns PRS when classCode was never set, because of the field initializer.
		get { return _classCode; } 
		// Setting the value through the property also sets _classCodeSpecified, so classCode
		// becomes eligible for output. Assigning _classCode directly leaves the flag false, and
		// XmlSerializer then leaves classCode out of the XML.
		set { _classCode = value; _classCodeSpecified = true; }
	}

	[System.Xml.Serialization.XmlIgnore()]
	public MinoTia.Types.Collection<MinoTia.HL7.ITS.CS> realmCodeCollection {
		get {
			// Creates the collection on first read so callers can add to it directly.
			if (_realmCodeCollection == null) _realmCodeCollection = new MinoTia.Types.Collection<MinoTia.HL7.ITS.CS>();
			return _realmCodeCollection;
		}
		set { _realmCodeCollection = value; }
	}
    
	[System.Xml.Serialization.XmlIgnore()]
	public MinoTia.HL7.ITS.II typeId {
		get { 
			// After this read _typeId is non-null, and an empty typeId element is written.
			if (_typeId == null) _typeId = new MinoTia.HL7.ITS.II(); 
			return _typeId; 
		}
		set { _typeId = value; }
	}
    
	[System.Xml.Serialization.XmlIgnore()]
	public MinoTia.Types.Collection<MinoTia.HL7.ITS.II> templateIdCollection {
		get {
			if (_templateIdCollection == null) _templateIdCollection = new MinoTia.Types.Collection<MinoTia.HL7.ITS.II>();
			return _templateIdCollection;
		}
		set { _templateIdCollection = value; }
	}

	[System.Xml.Serialization.XmlIgnore()]
	public MinoTia.HL7.ITS.CD code {
		get {
			// First read stores a new CD, which is then serialized.
			if (_code == null) _code = new MinoTia.HL7.ITS.CD();
			return _code;
		}
		set { _code = value; }
	}

	[System.Xml.Serialization.XmlIgnore()]
	public MinoTia.Types.Collection<MinoTia.HL7.ITS.AD> addrCollection {
		get {
			// Lazy creation, so addrCollection is never null when read.
			if (_addrCollection == null) _addrCollection = new MinoTia.Types.Collection<MinoTia.HL7.ITS.AD>();
			return _addrCollection;
		}
		set { _addrCollection = value; }
	}

	[System.Xml.Serialization.XmlIgnore()]
	public MinoTia.Types.Collection<MinoTia.HL7.ITS.TEL> telecomCollection {
		get {
			// Same lazy pattern for telecom entries.
			if (_telecomCollection == null) _telecomCollection = new MinoTia.Types.Collection<MinoTia.HL7.ITS.TEL>();
			return _telecomCollection;
		}
		set { _telecomCollection = value; }
	}

	[System.Xml.Serialization.XmlIgnore()]
	public SubjectPerson subject {
		get {
			// Reading subject creates an empty SubjectPerson, which is then serialized as a
			// documentSubject element. Check _subject when testing whether a subject is present.
			if (_subject == null) _subject = new SubjectPerson();
			return _subject;
		}
		set { _subject = value; }
	}
}

	/// <summary>
	/// AssociatedEntity maps differently from the classes above. templateId, typeIdRoot,
	/// typeIdExtension and realmCode are plain string attributes rather than II or CS elements, and
	/// no element or DataMember has an Order. DataContractSerializer therefore sorts its members
	/// alphabetically.
	/// </summary>
	[System.Xml.Serialization.XmlTypeAttribute(TypeName="AssociatedEntity")]
	[System.Runtime.Serialization.DataContract(Name = "AssociatedEntity", Namespace="urn:hl7-org:v3")]
	[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
	[System.SerializableAttribute()]
	public class AssociatedEntity {
    /// <summary>
    /// A single string attribute, so only one template identifier can be carried, unlike the
    /// repeated templateId elements of the other classes.
    /// </summary>
    [System.Xml.Serialization.XmlAttribute(AttributeName="templateId")]
		[System.Runtime.Serialization.DataMemberAttribute(Name = "templateId")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public string _templateId;

    
    /// <summary>
    /// DataType string maps the attribute to xs:string, and null omits it.
    /// </summary>
    [System.Xml.Serialization.XmlAttribute(AttributeName="typeIdRoot", DataType="string")]
    [System.Runtime.Serialization.DataMemberAttribute(Name = "typeIdRoot")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public string _typeIdRoot;
    
    /// <summary>
    /// Paired with typeIdRoot, with both held as separate plain strings rather than one II.
    /// </summary>
    [System.Xml.Serialization.XmlAttribute(AttributeName="typeIdExtension", DataType="string")]
    [System.Runtime.Serialization.DataMemberAttribute(Name = "typeIdExtension")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public string _typeIdExtension;
    
    /// <summary>
    /// There is no DefaultValue here, so XmlSerializer writes classCode on every output, ASSIGNED
    /// included. Input lacking the attribute keeps ASSIGNED from the initializer.
    /// </summary>
    [System.Xml.Serialization.XmlAttribute(AttributeName="classCode")]
    [System.Runtime.Serialization.DataMemberAttribute(Name = "classCode")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public MinoTia.HL7.ITS.RoleClassAssociative _classCode = MinoTia.HL7.ITS.RoleClassAssociative.ASSIGNED;

    /// <summary>
    /// One string attribute, in contrast to the repeated realmCode elements of the other three
    /// classes.
    /// </summary>
    [System.Xml.Serialization.XmlAttribute(AttributeName="realmCode")]
    [System.Runtime.Serialization.DataMemberAttribute(Name = "realmCode")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public string _realmCode;

    [System.Xml.Serialization.XmlAttribute(AttributeName="nullFlavor")]
    [System.Runtime.Serialization.DataMemberAttribute(Name = "nullFlavor")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public string _nullFlavor;
    
    /// <summary>
    /// Each II in the collection becomes its own id element, and a null collection writes nothing.
    /// </summary>
    [System.Xml.Serialization.XmlElement("id", Type = typeof(MinoTia.HL7.ITS.II), Form=System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable=false)]
    [System.Runtime.Serialization.DataMemberAttribute(Name = "id")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public MinoTia.Types.Collection<MinoTia.HL7.ITS.II> _idCollection;

    /// <summary>
    /// Typed CE here, where the other classes use CD for code.
    /// </summary>
    [System.Xml.Serialization.XmlElement("code", Type = typeof(MinoTia.HL7.ITS.CE), Form=System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable=false)]
		[System.Runtime.Serialization.DataMemberAttribute(Name = "code")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public MinoTia.HL7.ITS.CE _code;
    
    /// <summary>
    /// Each AD becomes a separate addr element.
    /// </summary>
    [System.Xml.Serialization.XmlElement("addr", Type = typeof(MinoTia.HL7.ITS.AD), Form = System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable=false)]
    [System.Runtime.Serialization.DataMemberAttribute(Name = "addr")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public MinoTia.Types.Collection<MinoTia.HL7.ITS.AD> _addrCollection;
    
    /// <summary>
    /// Each TEL becomes a separate telecom element.
    /// </summary>
    [System.Xml.Serialization.XmlElement("telecom", Type = typeof(MinoTia.HL7.ITS.TEL), Form = System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable=false)]
    [System.Runtime.Serialization.DataMemberAttribute(Name = "telecom")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public MinoTia.Types.Collection<MinoTia.HL7.ITS.TEL> _telecomCollection;
    
    /// <summary>
    /// Optional Person element, omitted while null.
    /// </summary>
    [System.Xml.Serialization.XmlElement("associatedPerson", Type = typeof(MinoTia.HL7.RIM.Person), Form=System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable=false)]
    [System.Runtime.Serialization.DataMemberAttribute(Name = "associatedPerson")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public MinoTia.HL7.RIM.Person _associatedPerson;
    
    /// <summary>
    /// Optional Organization element, omitted while null.
    /// </summary>
    [System.Xml.Serialization.XmlElement("scopingOrganization", Type = typeof(MinoTia.HL7.RIM.Organization), Form=System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable=false)]
    [System.Runtime.Serialization.DataMemberAttribute(Name = "scopingOrganization")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public MinoTia.HL7.RIM.Organization _scopingOrganization;

    /// <summary>
    /// Pass-through with no Specified flag, so the value is written on every output.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore()]
    public MinoTia.HL7.ITS.RoleClassAssociative classCode { get { return _classCode; } set { _classCode = value; } }

    [System.Xml.Serialization.XmlIgnore()]
    public string templateId { get { return _templateId; } set { _templateId = value; } }
    
    [System.Xml.Serialization.XmlIgnore()]
    public string typeIdRoot { get { return _typeIdRoot; } set { _typeIdRoot = value; } }
    
    [System.Xml.Serialization.XmlIgnore()]
    public string typeIdExtension { get { return _typeIdExtension; } set { _typeIdExtension = value; } }
    
    [System.Xml.Serialization.XmlIgnore()]
    public string realmCode { get { return _realmCode; } set { _realmCode = value; } }

    [System.Xml.Serialization.XmlIgnore()]
    public string nullFlavor { get { return _nullFlavor; } set { _nullFlavor = value; } }
    
    /// <summary>
    /// Lazy creation lets callers add identifiers without a null check.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore()]
    public MinoTia.Types.Collection<MinoTia.HL7.ITS.II> idCollection {
			get {
        if (_idCollection == null) _idCollection = new MinoTia.Types.Collection<MinoTia.HL7.ITS.II>();
        return _idCollection;
      }
      set { _idCollection = value; }
    }

    [System.Xml.Serialization.XmlIgnore()]
    public MinoTia.HL7.ITS.CE code {
			get {
        // Reading code creates an empty CE, which then appears as a code element in the output.
        if (_code == null) _code = new MinoTia.HL7.ITS.CE();
        return _code;
      }
      set { _code = value; }
		}
    
    [System.Xml.Serialization.XmlIgnore()]
    public MinoTia.Types.Collection<MinoTia.HL7.ITS.AD> addrCollection {
			get {
        // Address collection created on first read.
        if (_addrCollection == null) _addrCollection = new MinoTia.Types.Collection<MinoTia.HL7.ITS.AD>();
        return _addrCollection;
      }
      set { _addrCollection = value; }
    }
    
    [System.Xml.Serialization.XmlIgnore()]
    public MinoTia.Types.Collection<MinoTia.HL7.ITS.TEL> telecomCollection {
			get {
        // Telecom collection created on first read.
        if (_telecomCollection == null) _telecomCollection = new MinoTia.Types.Collection<MinoTia.HL7.ITS.TEL>();
        return _telecomCollection;
      }
      set { _telecomCollection = value; }
    }
    
    [System.Xml.Serialization.XmlIgnore()]
    public MinoTia.HL7.RIM.Person associatedPerson {
			get {
        // Reading associatedPerson creates an empty Person that will be serialized. Test
        // _associatedPerson instead when checking whether a person is present.
        if (_associatedPerson == null) _associatedPerson = new MinoTia.HL7.RIM.Person();
        return _associatedPerson;
      }
      set { _associatedPerson = value; }
    }
    
    [System.Xml.Serialization.XmlIgnore()]
    public MinoTia.HL7.RIM.Organization scopingOrganization {
			get {
        // Same behavior as associatedPerson: the first read leaves an empty Organization in the
        // field, and it becomes a scopingOrganization element.
        if (_scopingOrganization == null) _scopingOrganization = new MinoTia.HL7.RIM.Organization();
        return _scopingOrganization;
      }
      set { _scopingOrganization = value; }
    }
}
}
