/*
 * Models an HL7 CDA ClinicalDocument as a mutable object graph that XmlSerializer and
 * DataContractSerializer map to and from the urn:hl7-org:v3 namespace. Each public
 * underscore-prefixed field carries the serialization attributes, and a matching XmlIgnore
 * property wraps it for use from code. Most element properties create an empty child on first
 * read, so reading one is enough to make that element appear in output. Child elements are written
 * in the sequence set by their Order values, which differs from the declaration order. The
 * constructor fills in a fixed typeId, so every document built through it starts with one.
 */
using System;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Runtime.Serialization;
using MinoTia.HL7.ITS;
using MinoTia.Types;

#pragma warning restore 1591 
namespace MinoTia.HL7.CDA {
    /// <summary>
    /// With no ElementName given, XmlSerializer names the root element after the class,
    /// ClinicalDocument, in the urn:hl7-org:v3 namespace. XmlType gives the same name and namespace
    /// when the type is used nested inside another type.
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute(Namespace="urn:hl7-org:v3")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName = "ClinicalDocument", Namespace="urn:hl7-org:v3")]
    [Serializable]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [DataContract(Namespace="urn:hl7-org:v3",Name="ClinicalDocument")]
    public class ClinicalDocument {
        
        /// <summary>
        /// Written as the type attribute. DefaultValue makes XmlSerializer skip the attribute when
        /// it equals "Document"; it does not set the field, which starts null, and a null string
        /// attribute is also left out.
        /// </summary>
        [XmlIgnore] public string type { get { return _type; } set { _type = value; } }
        [XmlAttribute("type"), DataMember(Name="type"), DefaultValueAttribute("Document"), EditorBrowsable(EditorBrowsableState.Advanced)]
        public string _type;

        /// <summary>
        /// Plain string attributes with no lazy creation: while the field is null, XmlSerializer
        /// writes no classCode attribute, and the same holds for moodCode and nullFlavor below.
        /// </summary>
        [XmlIgnore] public string classCode { get { return _classCode; } set { _classCode = value; } }
        [XmlAttribute("classCode"), DataMember(Name="classCode"), EditorBrowsable(EditorBrowsableState.Advanced)]
        public string _classCode;
        
        [XmlIgnore] public string moodCode { get { return _moodCode; } set { _moodCode = value; } }
        [XmlAttribute("moodCode"), DataMember(Name="moodCode"),  EditorBrowsable(EditorBrowsableState.Advanced)]
        public string _moodCode;
        
        /// <summary>
        /// The templateId, typeIdRoot and realmCode getters return the field as it is, unlike the
        /// lazy ones below. A null value simply leaves the element out, and reading the property
        /// never adds one.
        /// </summary>
        [XmlIgnore]
        public II templateId { get { return _templateId; } set { _templateId = value; } }
        /// <summary>
        /// Order fixes the element sequence under XmlSerializer: realmCode (0), typeId (1),
        /// templateId (2), then id (3) onward, whatever the field's position in the class. Any new
        /// element member also needs an Order, because XmlSerializer rejects a type that mixes
        /// ordered and unordered elements.
        /// </summary>
        [XmlElement("templateId", Order=2),  EditorBrowsable(EditorBrowsableState.Advanced)]
        [DataMember(Order=2, Name="templateId")]
        public II _templateId;

        [XmlIgnore]
        public II typeIdRoot { get { return _typeIdRoot; } set { _typeIdRoot = value; } }
        /// <summary>
        /// Only XmlSerializer maps this field, as typeId; it has no DataMember, so
        /// DataContractSerializer leaves it out. The constructor sets it, so a new instance writes
        /// typeId unless a caller assigns null.
        /// </summary>
        [XmlElement("typeId", Order=1, Namespace="urn:hl7-org:v3"),  EditorBrowsable(EditorBrowsableState.Advanced)]
        public II _typeIdRoot;
        
        [XmlIgnore]
        public CS realmCode { get { return _realmCode; } set { _realmCode = value; } }
        [XmlElement("realmCode", Order=0),  EditorBrowsable(EditorBrowsableState.Advanced)]
        [DataMember(Order=0, Name="realmCode")]
        public CS _realmCode;

        [XmlIgnore]
        public string nullFlavor { get { return _nullFlavor; } set { _nullFlavor = value; } }
        [XmlAttribute("nullFlavor"),  EditorBrowsable(EditorBrowsableState.Advanced)]
        [DataMember(Name="nullFlavor")]
        public string _nullFlavor;
        
        /// <summary>
        /// Reading id creates and stores an empty II when the field is null, so later serialization
        /// writes an id element even if nothing was set on it. Setting null removes it only until
        /// the property is read again. The code, title, effectiveTime, confidentialityCode,
        /// languageCode, setId, versionNumber and copyTime properties follow the same pattern.
        /// </summary>
        [XmlIgnore] public II id { get { if (_id == null) _id = new II(); return _id; } set { _id = value; } }
        /// <summary>
        /// Form=Qualified puts the element in the root's urn:hl7-org:v3 namespace instead of
        /// writing it unqualified. Type=typeof(II) matches the field type, so no derived-type
        /// mapping is involved.
        /// </summary>
        [XmlElement("id", Type=typeof(II), Order=3, Form=System.Xml.Schema.XmlSchemaForm.Qualified), EditorBrowsable(EditorBrowsableState.Advanced)]
        [DataMember(Order=3, Name="id")]
        public II _id;
        
        [XmlIgnore] public CE code { get { if (_code == null) _code = new CE(); return _code; } set { _code = value; } }
        [XmlElement("code", Type=typeof(CE), Order=4, Form=System.Xml.Schema.XmlSchemaForm.Qualified), EditorBrowsable(EditorBrowsableState.Advanced)]
        [DataMember(Order=4, Name="code")]
        public CE _code;
        
        [XmlIgnore] public ST title { get { if (_title == null) _title = new ST(); return _title; } set { _title = value; } }
        [XmlElement("title", Type=typeof(ST), Order=5, Form=System.Xml.Schema.XmlSchemaForm.Qualified), EditorBrowsable(EditorBrowsableState.Advanced)]
        [DataMember(Order=5, Name="title")]
        public ST _title;
        
        [XmlIgnore] public TS effectiveTime { get { if (_effectiveTime == null) _effectiveTime = new TS(); return _effectiveTime; } set { _effectiveTime = value; } }
        [XmlElement("effectiveTime", Type=typeof(TS), Order=6, Form=System.Xml.Schema.XmlSchemaForm.Qualified), EditorBrowsable(EditorBrowsableState.Advanced)]
        [DataMember(Order=6, Name="effectiveTime")]
        public TS _effectiveTime;
        
        [XmlIgnore] public CE confidentialityCode { get { if (_confidentialityCode == null) _confidentialityCode = new CE(); return _confidentialityCode; } set { _confidentialityCode = value; } }
        [XmlElement("confidentialityCode", Type=typeof(CE), Order=7, Form=System.Xml.Schema.XmlSchemaForm.Qualified), EditorBrowsable(EditorBrowsableState.Advanced)]
        [DataMember(Order=7, Name="confidentialityCode")]
        public CE _confidentialityCode;
        
        [XmlIgnore] public CS languageCode { get { if (_languageCode == null) _languageCode = new CS(); return _languageCode; } set { _languageCode = value; } }
        [XmlElement("languageCode", Type=typeof(CS), Order=8, Form=System.Xml.Schema.XmlSchemaForm.Qualified), EditorBrowsable(EditorBrowsableState.Advanced)]
        [DataMember(Order=8, Name="languageCode")]
        public CS _languageCode;
        
        [XmlIgnore] public II setId { get { if (_setId == null) _setId = new II(); return _setId; } set { _setId = value; } }
        [XmlElement("setId", Type=typeof(II), Order=9, Form=System.Xml.Schema.XmlSchemaForm.Qualified), EditorBrowsable(EditorBrowsableState.Advanced)]
        [DataMember(Order=9, Name="setId")]
        public II _setId;
        
        [XmlIgnore] public INT versionNumber { get { if (_versionNumber == null) _versionNumber = new INT(); return _versionNumber; } set { _versionNumber = value; } }
        [XmlElement("versionNumber", Type=typeof(INT), Order=10, Form=System.Xml.Schema.XmlSchemaForm.Qualified), EditorBrowsable(EditorBrowsableState.Advanced)]
        [DataMember(Order=10, Name="versionNumber")]
        public INT _versionNumber;
        
        [XmlIgnore] public TS copyTime { get { if (_copyTime == null) _copyTime = new TS(); return _copyTime; } set { _copyTime = value; } }
        [XmlElement("copyTime", Type=typeof(TS), Order=11, Form=System.Xml.Schema.XmlSchemaForm.Qualified), EditorBrowsable(EditorBrowsableState.Advanced)]
        [DataMember(Order=11, Name="copyTime")]
        public TS _copyTime;
        
        /// <summary>
        /// Collection properties are lazy too: the first read returns a new empty collection, so
        /// callers can add items without a null check. Because XmlElement sits on a collection
        /// field, each item is written as its own authenticator element with no wrapper, and an
        /// empty collection writes nothing.
        /// </summary>
        [XmlIgnore]
        public AuthenticatorCollection authenticatorCollection { get { if (_authenticatorCollection == null) _authenticatorCollection = new AuthenticatorCollection(); return _authenticatorCollection; } set { _authenticatorCollection = value; } }
        /// <summary>
        /// Order=19 places authenticators after legalAuthenticator (18) in output, even though they
        /// are declared before it.
        /// </summary>
        [XmlElement("authenticator", Type=typeof(Authenticator), Order=19, Form=System.Xml.Schema.XmlSchemaForm.Qualified),  EditorBrowsable(EditorBrowsableState.Advanced)]
        [DataMember(Order=19, Name="authenticator")]
        public AuthenticatorCollection _authenticatorCollection;
        
        /// <summary>
        /// XmlSerializer writes _legalAuthenticator only while this flag is true, and it sets the
        /// flag to true when it reads the element. The legalAuthenticator setter sets the flag to
        /// whether the value is non-null. An instance created by the getter sets it to true, so
        /// that instance is written to XML.
        /// </summary>
        [XmlIgnore]
        public bool _legalAuthenticatorSpecified=false;
        
        [XmlIgnore] public LegalAuthenticator legalAuthenticator { get { if (_legalAuthenticator == null) { _legalAuthenticator = new LegalAuthenticator(); _legalAuthenticatorSpecified = true; } return _legalAuthenticator; } set { _legalAuthenticatorSpecified = (value != null); _legalAuthenticator = value; } }
        /// <summary>
        /// XmlSerializer links this field to _legalAuthenticatorSpecified through the
        /// MemberNameSpecified naming rule, so renaming either one breaks that link. The element is
        /// then written whenever the flag is true.
        /// </summary>
        [XmlElement("legalAuthenticator", Type=typeof(LegalAuthenticator), Order=18, Form=System.Xml.Schema.XmlSchemaForm.Qualified), EditorBrowsable(EditorBrowsableState.Advanced)]
        [DataMember(Order=18, Name="legalAuthenticator")]
        public LegalAuthenticator _legalAuthenticator;
        
        [XmlIgnore]
        public InformationRecipientCollection informationRecipientCollection { get { if (_informationRecipientCollection == null) _informationRecipientCollection = new InformationRecipientCollection(); return _informationRecipientCollection; } set { _informationRecipientCollection = value; } }
        [XmlElement("informationRecipient", Type=typeof(InformationRecipient), Order=17, Form=System.Xml.Schema.XmlSchemaForm.Qualified), EditorBrowsable(EditorBrowsableState.Advanced)]
        [DataMember(Order=17, Name="informationRecipient")]
        public InformationRecipientCollection _informationRecipientCollection;
        
        /// <summary>
        /// Holds Author items written as repeated author elements at Order 13, right after the
        /// recordTarget elements.
        /// </summary>
        [XmlIgnore]
        public Collection<Author> authorCollection { get { if (_authorCollection == null) _authorCollection = new Collection<Author>(); return _authorCollection; } set { _authorCollection = value; } }
        [XmlElement("author", Type=typeof(Author), Order=13, Form=System.Xml.Schema.XmlSchemaForm.Qualified), EditorBrowsable(EditorBrowsableState.Advanced)]
        [DataMember(Order=13, Name="author")]
        public Collection<Author> _authorCollection;
        
        /// <summary>
        /// Single-valued children such as custodian and dataEnterer use the same lazy getter as the
        /// simple elements, so reading one adds an empty element to the output.
        /// </summary>
        [XmlIgnore] public Custodian custodian { get { if (_custodian == null) _custodian = new Custodian(); return _custodian; } set { _custodian = value; } }
        [XmlElement("custodian", Type=typeof(Custodian), Order=16, Form=System.Xml.Schema.XmlSchemaForm.Qualified), EditorBrowsable(EditorBrowsableState.Advanced)]
        [DataMember(Order=16, Name="custodian")]
        public Custodian _custodian;
        
        [XmlIgnore] public DataEnterer dataEnterer { get { if (_dataEnterer == null) _dataEnterer = new DataEnterer(); return _dataEnterer; } set { _dataEnterer = value; } }
        [XmlElement("dataEnterer", Type=typeof(DataEnterer), Order=14, Form=System.Xml.Schema.XmlSchemaForm.Qualified), EditorBrowsable(EditorBrowsableState.Advanced)]
        [DataMember(Order=14, Name="dataEnterer")]
        public DataEnterer _dataEnterer;
        
        [XmlIgnore]
        public RecordTargetCollection recordTargetCollection { get { if (_recordTargetCollection == null) _recordTargetCollection = new RecordTargetCollection(); return _recordTargetCollection; } set { _recordTargetCollection = value; } }
        /// <summary>
        /// recordTarget is the first participation written (Order 12), directly after copyTime
        /// (11). The following Orders run author 13, dataEnterer 14, informant 15, custodian 16,
        /// informationRecipient 17, legalAuthenticator 18, authenticator 19.
        /// </summary>
        [XmlElement("recordTarget", Type=typeof(RecordTarget), Order=12, Form=System.Xml.Schema.XmlSchemaForm.Qualified), EditorBrowsable(EditorBrowsableState.Advanced)]
        [DataMember(Order=12, Name="recordTarget")]
        public RecordTargetCollection _recordTargetCollection;
        
        [XmlIgnore]
        public Collection<Informant12> informantCollection { get { if (_informantCollection == null) _informantCollection = new Collection<Informant12>(); return _informantCollection; } set { _informantCollection = value; } }
        /// <summary>
        /// The collection holds Informant12 items, and each one is written under the element name
        /// informant, not under its type name.
        /// </summary>
        [XmlElement("informant", Type=typeof(Informant12), Order=15, Form=System.Xml.Schema.XmlSchemaForm.Qualified), EditorBrowsable(EditorBrowsableState.Advanced)]
        [DataMember(Order=15, Name="informant")]
        public Collection<Informant12> _informantCollection;
        
        [XmlIgnore]
        public Participant1Collection participantCollection { get { if (_participantCollection == null) _participantCollection = new Participant1Collection(); return _participantCollection; } set { _participantCollection = value; } }
        /// <summary>
        /// Participants follow the authenticators at Order 20. Items are Participant1 objects
        /// written as repeated participant elements.
        /// </summary>
        [XmlElement("participant", Type=typeof(Participant1), Order=20, Form=System.Xml.Schema.XmlSchemaForm.Qualified), EditorBrowsable(EditorBrowsableState.Advanced)]
        [DataMember(Order=20, Name="participant")]
        public Participant1Collection _participantCollection;
        
        [XmlIgnore]
        public RelatedDocumentCollection relatedDocumentCollection { get { if (_relatedDocumentCollection == null) _relatedDocumentCollection = new RelatedDocumentCollection(); return _relatedDocumentCollection; } set { _relatedDocumentCollection = value; } }
        /// <summary>
        /// Declared before documentationOf and inFulfillmentOf but written after them. The sequence
        /// is inFulfillmentOf 21, documentationOf 22, relatedDocument 23, authorization 24.
        /// </summary>
        [XmlElement("relatedDocument", Type=typeof(RelatedDocument), Order=23, Form=System.Xml.Schema.XmlSchemaForm.Qualified), EditorBrowsable(EditorBrowsableState.Advanced)]
        [DataMember(Order=23, Name="relatedDocument")]
        public RelatedDocumentCollection _relatedDocumentCollection;
        
        [XmlIgnore]
        public Collection<DocumentationOf> documentationOfCollection { get { if (_documentationOfCollection == null) _documentationOfCollection = new Collection<DocumentationOf>(); return _documentationOfCollection; } set { _documentationOfCollection = value; } }
        [XmlElement("documentationOf", Type=typeof(DocumentationOf), Order=22, Form=System.Xml.Schema.XmlSchemaForm.Qualified), EditorBrowsable(EditorBrowsableState.Advanced)]
        [DataMember(Order=22, Name="documentationOf")]
        public Collection<DocumentationOf> _documentationOfCollection;
        
        [XmlIgnore]
        public Collection<InFulfillmentOf> inFulfillmentOfCollection { get { if (_inFulfillmentOfCollection == null) _inFulfillmentOfCollection = new Collection<InFulfillmentOf>(); return _inFulfillmentOfCollection; } set { _inFulfillmentOfCollection = value; } }
        [XmlElement("inFulfillmentOf", Type=typeof(InFulfillmentOf), Order=21, Form=System.Xml.Schema.XmlSchemaForm.Qualified), EditorBrowsable(EditorBrowsableState.Advanced)]
        [DataMember(Order=21, Name="inFulfillmentOf")]
        public Collection<InFulfillmentOf> _inFulfillmentOfCollection;
        
        [XmlIgnore]
        public Collection<Authorization> authorizationCollection { get { if (_authorizationCollection == null) _authorizationCollection = new Collection<Authorization>(); return _authorizationCollection; } set { _authorizationCollection = value; } }
        [XmlElement("authorization", Type=typeof(Authorization), Order=24, Form=System.Xml.Schema.XmlSchemaForm.Qualified), EditorBrowsable(EditorBrowsableState.Advanced)]
        [DataMember(Order=24, Name="authorization")]
        public Collection<Authorization> _authorizationCollection;
        
        [XmlIgnore]
        public Component1 componentOf { get { if (_componentOf == null) _componentOf = new Component1(); return _componentOf; } set { _componentOf = value; } }
        /// <summary>
        /// componentOf comes second to last (Order 25). Its getter creates an empty Component1 on
        /// first read, which then appears in output.
        /// </summary>
        [XmlElement("componentOf", Type=typeof(Component1), Order=25, Form=System.Xml.Schema.XmlSchemaForm.Qualified), EditorBrowsable(EditorBrowsableState.Advanced)]
        [DataMember(Order=25, Name="componentOf")]
        public Component1 _componentOf;
        
        [XmlIgnore]
        public Component2 component { get { if (_component == null) _component = new Component2(); return _component; } set { _component = value; } }
        /// <summary>
        /// The last element in the sequence (Order 26). Like the others, the getter stores a new
        /// Component2 the first time it finds the field null.
        /// </summary>
        [XmlElement("component", Type=typeof(Component2), Order=26, Form=System.Xml.Schema.XmlSchemaForm.Qualified), EditorBrowsable(EditorBrowsableState.Advanced)]
        [DataMember(Order=26, Name="component")]
        public Component2 _component;

        /// <summary>
        /// XmlSerializer needs this public parameterless constructor and runs it before reading, so
        /// the fixed typeId is already in place. It is replaced only if the input carries its own
        /// typeId element.
        /// </summary>
        public ClinicalDocument() {
            // Builds a new II for each instance instead of sharing one object, so changing one
            // document's typeId leaves every other document's untouched.
            II typeId = new II();
            typeId.root = "2.16.840.1.113883.1.3";
            typeId.extension = "POCD_HD000040";
            // Assigned through the property, which writes straight to _typeIdRoot with no lazy
            // logic.
            this.typeIdRoot = typeId;
        }
    }
}
