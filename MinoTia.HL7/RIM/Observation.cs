using System;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using MinoTia.Types;
using MinoTia.HL7.CDA;
using MinoTia.HL7.ITS;
namespace MinoTia.HL7.RIM
{
        /// <summary>
    /// A diagnostically relevant statement about a subject of some kind. The basic clinical statement that conveys the
    /// individual observation result.  When it is known in the message that was communicated is not a complete 
    /// statement. Observation can also be used within a header as a classifier for the kind of document, as a 
    /// classifier for the purposes of care, or as a classifier of healthcare client's personal characteristics. In this 
    /// case, the usage SHOULD be consistently applied so that identical codes appear in every instance of the same 
    /// kind of document.
    /// </summary>
    [Serializable]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [XmlType(TypeName = "Observation")]
    [DataContract(Name = "Observation", Namespace = "urn:hl7-org:v3")]
    [System.Xml.Serialization.XmlInclude(typeof(URL))]
    [System.Xml.Serialization.XmlInclude(typeof(BL))]
    [System.Xml.Serialization.XmlInclude(typeof(BIN))]
    [System.Xml.Serialization.XmlInclude(typeof(RTO_PQ_PQ))]
    [System.Xml.Serialization.XmlInclude(typeof(II))]
    [System.Xml.Serialization.XmlInclude(typeof(CD))]
    [System.Xml.Serialization.XmlInclude(typeof(QTY))]
    [System.Xml.Serialization.XmlInclude(typeof(AD))]
    [System.Xml.Serialization.XmlInclude(typeof(EN))]
    public class Observation
    {
    
       
        /// <summary>
        /// No information whatsoever can be derived from this value. Though it may still have a datatype.
        ///            <span>Attribute Information</span>
        ///            <table class="bare">
        ///                <tr>
        ///                    <th>Name: </th>
        ///                    <td>nullFlavor</td>
        ///                </tr>
        ///                <tr>
        ///                    <th>Card.: </th>
        ///                    <td>0..1</td>
        ///                </tr>
        ///                <tr>
        ///                    <th>Data Type: </th>
        ///                    <td>
        ///                        <span class="codelink">NullFlavor</span>
        ///                        <br />Values: See description in NullFlavor code system 
        ///(<span class="artifactLink">2.16.840.1.113883.5.1008</span>)
        ///: OTH, NA, UNC, MSK, NP, NI, NAV, UNK, NASK
        ///                    </td>
        ///                </tr>
        ///            </table>
        /// </summary>        
        [XmlAttribute(AttributeName = "nullFlavor")]
        [DataMember(Name = "nullFlavor")]
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public string _nullFlavor;

        /// <summary>
        /// No information whatsoever can be derived from this value. Though it may still have a datatype.
        /// </summary>
        [XmlIgnore]
        public string nullFlavor { get { return _nullFlavor; } set { _nullFlavor = value; } }
        /// <summary>
        /// Indicates the kind of thing that is being observed.
        ///  *diagnosticImage*: An image generated for diagnostic purposes. The semantic is contained within the id element and referenced sub-structure of the Observation.[<a href="http://www.hl7.org/v3ballot/html/help/codesystems/ActClass/index.htm">More...</a>]
        ///  *diagnosticLink*: A diagnostically relevant interpretation with associated pointers to the object data.[<a href="http://www.hl7.org/v3ballot/html/help/codesystems/ActClass/index.htm">More...</a>]
        ///  *diagnosticScreen*: A user interface screen designed to communicate a diagnostically relevant interpretation to the user.[<a href="http://www.hl7.org/v3ballot/html/help/codesystems/ActClass/index.htm">More...</a>]
        ///  *diagnosticSignal*: A tone or other sound like voice or respiration generated for diagnostic purpose. The semantic is contained within the id element and referenced sub-structure of the Observation.[<a href="http://www.hl7.org/v3ballot/html/help/codesystems/ActClass/index.htm">More...</a>]
        ///  *diagnosticVideo*: A video sequence generated for diagnostic purpose (e.g., ultrasound). The semantic is contained within the id element and referenced sub-structure of the Observation.[<a href="http://www.hl7.org/v3ballot/html/help/codesystems/ActClass/index.htm">More...</a>]
        ///  *observation*: An observation is an action that is performed by a healthcare provider or other party to come to a conclusion about a subject. The types of conclusions drawn from observations are multi-faceted and can be conveyed with the use of the Observation class.[<a href="http://www.hl7.org/v3ballot/html/help/codesystems/ActClass/index.htm">More...</a>]
        ///  *observationChallenge*: An observation challenge is an action in which a challenge agent presents a challenge substance to a patient or a specimen originating from a patient under circumstances that dispose a test object to respond with the event under observation if and only if the subject of the challenge has a fundamental capability to respond.[<a href="http://www.hl7.org/v3ballot/html/help/codesystems/ActClass/index.htm">More...</a>]
        /// </summary> 
        [XmlAttribute(AttributeName = "classCode")]
        [DataMember(Name = "classCode")]
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public ActClassObservation _classCode = ActClassObservation.OBS;

        /// <summary> 
        /// Indicates the kind of thing that is being observed.
        /// </summary>
        [XmlIgnore]
        public ActClassObservation classCode { get { return _classCode; } set { _classCode = value; } }
        /// <summary> 
        /// Either Event or Goal depending on whether the observation is intended to document a fact (that has happened) or 
        /// a goal (that is intended to occur).
        /// </summary>
        [XmlAttribute(AttributeName = "moodCode")]
        [DataMember(Name = "moodCode")]
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public x_ActMoodDocumentObservation _moodCode = x_ActMoodDocumentObservation.EVN;

        /// <summary> 
        /// Either Event or Goal depending on whether the observation is intended to document a fact (that has happened) or 
        /// a goal (that is intended to occur).
        /// </summary>
        [XmlIgnore]
        public x_ActMoodDocumentObservation moodCode { get { return _moodCode; } set { _moodCode = value; } }
        /// <summary>
        /// The negationInd indicates in a reliable fashion whether the Observation is being negated(true) or not (false). 
        /// Example: Observing the lack of certain conditions, or the absence of drug allergies. Note that: while 
        /// preceptor=false indicates that the act is not negated, having a separate precceptor invalidates this 
        /// assumption. Also this is semantically distinct from actionNegationInd as that indicates whether the 
        /// original action was not performed. In this case, the observation was performed, but indicated the 
        /// absence of a condition.
        ///            <span>Attribute Information</span>
        ///            <table class="bare">
        ///                <tr>
        ///                    <th>Name: </th>
        ///                    <td>negationInd</td>
        ///                </tr>
        ///                <tr>
        ///                    <th>Code: </th>
        ///                    <td>false - false</td>
        ///                </tr>
        ///                <tr>
        ///                    <th>Card.: </th>
        ///                    <td>0..1</td>
        ///                </tr>
        ///                <tr>
        ///                    <th>Data Type: </th>
        ///                    <td>
        ///                        <span class="codelink">true-false</span>
        ///                        <br />Values: TRUE, FALSE
        ///                    </td>
        ///                </tr>
        ///            </table>
        /// </summary>        
        [XmlAttribute(AttributeName = "negationInd", DataType = "boolean")]
        [DataMember(Name = "negationInd")]
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public bool _negationInd;

        /// <summary>
        /// The negationInd indicates in a reliable fashion whether the Observation is being negated(true) or not (false). 
        /// Example: Observing the lack of certain conditions, or the absence of drug allergies. Note that: while 
        /// preceptor=false indicates that the act is not negated, having a separate precceptor invalidates this 
        /// assumption. Also this is semantically distinct from actionNegationInd as that indicates whether the 
        /// original action was not performed. In this case, the observation was performed, but indicated the 
        /// absence of a condition.
        /// </summary>
        [XmlIgnore]
        public bool negationInd { get { return _negationInd; } set { _negationInd = value; _negationIndSpecified = true; } }
        /// <summary>
        /// A flag that if false (default) indicates that this property (attribute or relationship) has been explicitly 
        /// assigned the default value.
        ///            <span>Attribute Information</span>
        ///            <table class="bare">
        ///                <tr>
        ///                    <th>Name: </th>
        ///                    <td>negationInd</td>
        ///                </tr>
        ///                <tr>
        ///                    <th>Code: </th>
        ///                    <td>default - default</td>
        ///                </tr>
        ///                <tr>
        ///                    <th>Card.: </th>
        ///                    <td>0..1</td>
        ///                </tr>
        ///                <tr>
        ///                    <th>Data Type: </th>
        ///                    <td>
        ///                        <span class="codelink">true-false</span>
        ///                        <br />Values: TRUE, FALSE
        ///                    </td>
        ///                </tr>
        ///            </table>
        /// </summary>       
        [XmlIgnore]
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public bool _negationIndSpecified;

        /// <summary>
        /// A coded element is a concept descriptor (CD) that also contains translations in other code systems (possibly containing
        ///   codes with more or less clarity than the primary code), or possibly an original text that pre-dates the
        ///   structuring of the field (e.g. when translating a record to a coded language like SNOMED, one may also retain the
        ///   original term that was entered by the author of the entry).
        ///            <span>Attribute Information</span>
        ///            <table class="bare">
        ///                <tr>
        ///                    <th>Name: </th>
        ///                    <td>realmCode</td>
        ///                </tr>
        ///                <tr>
        ///                    <th>Card.: </th>
        ///                    <td>0..*</td>
        ///                </tr>
        ///                <tr>
        ///                    <th>typeId:  </th>
        ///                    <td>CS (CONF)</td>
        ///                </tr>
        ///            </table>
        /// </summary>        
        [DataMember(Name = "realmCode", Order = 0)]
        [XmlElement(Type = typeof(CS), ElementName = "realmCode", Order = 0)]
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public Collection<CS> _realmCodeCollection;

        /// <summary>
        /// A coded element is a concept descriptor (CD) that also contains translations in other code systems (possibly containing
        ///   codes with more or less clarity than the primary code), or possibly an original text that pre-dates the
        ///   structuring of the field (e.g. when translating a record to a coded language like SNOMED, one may also retain the
        ///   original term that was entered by the author of the entry).
        /// </summary>
        [XmlIgnore]
        public Collection<CS> realmCodeCollection { get { if (_realmCodeCollection == null) _realmCodeCollection = new Collection<CS>(); return _realmCodeCollection; } set { _realmCodeCollection = value; } }
        /// <summary>
        /// InstanceIdentifier is used to uniquely identify a specific act (e.g. Observation, Procedure, SubstanceAdministration, 
        /// Encounter, SupplyOrEquipmentRequisition, oo with a specific ID via a root, either with or without an assigning 
        /// authority via an extension. For example, an Immunization record might have an id as root with a UUID, but no 
        /// extension. An order for vaccine on the other hand, might have the id root with a UUID as well, but an extension 
        /// to uniquely identify it within the scope of the UUID for all requisitions for vaccine supply.
        ///            <span>Attribute Information</span>
        ///            <table class="bare">
        ///                <tr>
        ///                    <th>Name: </th>
        ///                    <td>typeId</td>
        ///                </tr>
        ///                <tr>
        ///                    <th>Fixed: </th>
        ///                    <td>COCT_RM000040UV01</td>
        ///                </tr>
        ///                <tr>
        ///                    <th>Card.: </th>
        ///                    <td>1..1</td>
        ///                </tr>
        ///                <tr>
        ///                    <th>Data Type: </th>
        ///                    <td>
        ///                        <span class="codelink">II</span>
        ///                        <br />Values: 
        ///                    </td>
        ///                </tr>
        ///                <tr>
        ///                    <th>Description: </th>
        ///                    <td>Identifies the RIM class of the instance. It is primarily used when instances of several 
        ///classes could potentially share the same instance identifier. Note that this is not a model construct nor a 
        ///schema artifact but just an attribute that is extremely useful in exchange effectively providing a kind of 
        ///discriminator. The attribute is defined as having the fixed value attribute of "COCT_RM000040UV01" so that 
        ///it can easily be ignored when a receiving actor does not need that particular type of discriminator.</td>
        ///                </tr>
        ///            </table>
        /// </summary>        
        [DataMember(Name = "typeId", Order = 1)]
        [XmlElement(ElementName = "typeId", Order = 1)]
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public II _typeId;

        /// <summary>
        /// InstanceIdentifier is used to uniquely identify a specific act (e.g. Observation, Procedure, SubstanceAdministration, 
        /// Encounter, SupplyOrEquipmentRequisition, oo with a specific ID via a root, either with or without an assigning 
        /// authority via an extension. For example, an Immunization record might have an id as root with a UUID, but no 
        /// extension. An order for vaccine on the other hand, might have the id root with a UUID as well, but an extension 
        /// to uniquely identify it within the scope of the UUID for all requisitions for vaccine supply.
        /// </summary>
        [XmlIgnore]
        public II typeId { get { if ((object)_typeId == null) _typeId = new II(); return _typeId; } set { _typeId = value; } }
        /// <summary>
        /// A placeholder element for a set of identifiers that identify the kind of Observation or Procedure (the 
        /// templateId root/extension).
        ///            <span>Attribute Information</span>
        ///            <table class="bare">
        ///                <tr>
        ///                    <th>Name: </th>
        ///                    <td>templateId</td>
        ///                </tr>
        ///                <tr>
        ///                    <th>Card.: </th>
        ///                    <td>0..*</td>
        ///                </tr>
        ///                <tr>
        ///                    <th>typeId:  </th>
        ///                    <td>II</td>
        ///                </tr>
        ///            </table>
        /// </summary>        
        [DataMember(Name = "templateId", Order = 2)]
        [XmlElement(Type = typeof(II), ElementName = "templateId", Order = 2)]
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public Collection<II> _templateIdCollection;

        /// <summary>
        /// A placeholder element for a set of identifiers that identify the kind of Observation or Procedure (the 
        /// templateId root/extension).
        /// </summary>
        [XmlIgnore]
        public Collection<II> templateIdCollection { get { if (_templateIdCollection == null) _templateIdCollection = new Collection<II>(); return _templateIdCollection; } set { _templateIdCollection = value; } }
        /// <summary>
        /// The Identifier (OID) for the Act. If missing indicates that the creator of the instance does not provide an OID for it.
        ///            <span>Attribute Information</span>
        ///            <table class="bare">
        ///                <tr>
        ///                    <th>Name: </th>
        ///                    <td>id</td>
        ///                </tr>
        ///                <tr>
        ///                    <th>Card.: </th>
        ///                    <td>*</td>
        ///                </tr>
        ///                <tr>
        ///                    <th>typeId:  </th>
        ///                    <td>II</td>
        ///                </tr>
        ///            </table>
        /// </summary>        
        [DataMember(Name = "id", Order = 3)]
        [XmlElement(Type = typeof(II), ElementName = "id", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, Order = 3)]
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public Collection<II> _idCollection;

        /// <summary>
        /// The Identifier (OID) for the Act. If missing indicates that the creator of the instance does not provide an OID for it.
        /// </summary>
        [XmlIgnore]
        public Collection<II> idCollection { get { if (_idCollection == null) _idCollection = new Collection<II>(); return _idCollection; } set { _idCollection = value; } }

        /// <summary>
        /// A concept directly related to the technical nature of the observation or measurement (observable agent), such as blood 
        /// pressure, glucose, heart rate. This may be an instance of ActCode or a coded element, such as an LOINC Glucose 
        /// observation (LP64168-6), for which there may be associated instances of ObservationItem or ObservationValue 
        /// that provide standard attributes for a quantified glucose observation.
        ///            <span>Attribute Information</span>
        ///            <table class="bare">
        ///                <tr>
        ///                    <th>Name: </th>
        ///                    <td>code</td>
        ///                </tr>
        ///                <tr>
        ///                    <th>Card.: </th>
        ///                    <td>*</td>
        ///                </tr>
        ///                <tr>
        ///                    <th>typeId:  </th>
        ///                    <td>CD</td>
        ///                </tr>
        ///            </table>
        /// </summary>        
        [DataMember(Name = "code", Order = 4)]
        [XmlElement(Type = typeof(CD), ElementName = "code", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, Order = 4)]
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public CD _code;

        /// <summary>
        /// A concept directly related to the technical nature of the observation or measurement (observable agent), such as blood 
        /// pressure, glucose, heart rate. This may be an instance of ActCode or a coded element, such as an LOINC Glucose 
        /// observation (LP64168-6), for which there may be associated instances of ObservationItem or ObservationValue 
        /// that provide standard attributes for a quantified glucose observation.
        /// </summary>
        [XmlIgnore]
        public CD code { get { if ((object)_code == null) _code = new CD(); return _code; } set { _code = value; } }
        /// <summary>
        /// Any information expressed for analysis in an expression language (e.g., MIF [HL7 V3 Model Interchange Format]).
        ///            <span>Attribute Information</span>
        ///            <table class="bare">
        ///                <tr>
        ///                    <th>Name: </th>
        ///                    <td>derivationExpr</td>
        ///                </tr>
        ///                <tr>
        ///                    <th>Card.: </th>
        ///                    <td>*</td>
        ///                </tr>
        ///                <tr>
        ///                    <th>typeId:  </th>
        ///                    <td>ST</td>
        ///                </tr>
        ///            </table>
        /// </summary>        
        [DataMember(Name = "derivationExpr", Order = 5)]
        [XmlElement(Type = typeof(ST), ElementName = "derivationExpr", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, Order = 5)]
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public ST _derivationExpr;

        /// <summary>
        /// Any information expressed for analysis in an expression language (e.g., MIF [HL7 V3 Model Interchange Format]).
        /// </summary>
        [XmlIgnore]
        public ST derivationExpr { get { if ((object)_derivationExpr == null) _derivationExpr = new ST(); return _derivationExpr; } set { _derivationExpr = value; } }
        /// <summary>
        /// The same as .value, but expressed as text in a human language; used when redundant expression of the value is required 
        /// in order to ensure consistent presentation, even though this redundancy can result in clinically unsafe 
        /// inconsistencies that must be reconciled by users of the data. For example, an interface surface will provide a 
        /// textual rendering of the coded value along with a graphical date line. The date line is based on the point in 
        /// time, period, or set value of the source data whereas the textual result comes from a different field. Inevitable 
        /// harmonization processed can overlook or potentially introduce errors. The element is provided for historical 
        /// reasons and SHOULD be used sparingly. Note: the Observation.value is a representation designed for machine 
        /// processing, not for human display.
        ///            <span>Attribute Information</span>
        ///            <table class="bare">
        ///                <tr>
        ///                    <th>Name: </th>
        ///                    <td>text</td>
        ///                </tr>
        ///                <tr>
        ///                    <th>Card.: </th>
        ///                    <td>*</td>
        ///                </tr>
        ///                <tr>
        ///                    <th>typeId:  </th>
        ///                    <td>ED (SYN)</td>
        ///                </tr>
        ///                <tr>
        ///                    <th>Description: </th>
        ///                    <td>For a document, the purpose of the display is to render the original context that the document was 
        ///created in. Subject to implementer's judgment based on the intended purpose of the exchange(s), the following 
        ///rules apply to the appropriateness of information (including markup such as images or color).
        ///ED.data should only be included when this attribute is not populated.
        ///ED.reference should only be included when neither of the other attributes are not populated.
        ///It is possible, and perfectly acceptable to populate more than one of these attributes with varying forms of 
        ///the information. This is useful, for example, when a thumbnail image is included in ED.data as well as a URI 
        ///pointer for the high resolution original; or, an ASCII human-readable version might be included for a 
        ///sophisticated MIME typed structured document.</td>
        ///                </tr>
        ///            </table>
        /// </summary>        
        [DataMember(Name = "text", Order = 6)]
        [XmlElement(Type = typeof(ED), ElementName = "text", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, Order = 6)]
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public ED _text;

        /// <summary>
        /// The same as .value, but expressed as text in a human language; used when redundant expression of the value is required 
        /// in order to ensure consistent presentation, even though this redundancy can result in clinically unsafe 
        /// inconsistencies that must be reconciled by users of the data. For example, an interface surface will provide a 
        /// textual rendering of the coded value along with a graphical date line. The date line is based on the point in 
        /// time, period, or set value of the source data whereas the textual result comes from a different field. Inevitable 
        /// harmonization processed can overlook or potentially introduce errors. The element is provided for historical 
        /// reasons and SHOULD be used sparingly. Note: the Observation.value is a representation designed for machine 
        /// processing, not for human display.
        /// </summary>
        [XmlIgnore]
        public ED text { get { if ((object)_text == null) _text = new ED(); return _text; } set { _text = value; } }
        /// <summary>
        /// This data element is used provide status from the context of a particular Observation (e.g. aborted, active, active-
        /// pending, complete, new, normal, obsolete, ordered, suspended).
        ///            <span>Attribute Information</span>
        ///            <table class="bare">
        ///                <tr>
        ///                    <th>Name: </th>
        ///                    <td>statusCode</td>
        ///                </tr>
        ///                <tr>
        ///                    <th>Fixed: </th>
        ///                    <td>completed</td>
        ///                </tr>
        ///                <tr>
        ///                    <th>Card.: </th>
        ///                    <td>1..1</td>
        ///                </tr>
        ///                <tr>
        ///                    <th>typeId:  </th>
        ///                    <td>CS (CONF)</td>
        ///                </tr>
        ///            </table>
        /// </summary>        
        [DataMember(Name = "statusCode", Order = 7)]
        [XmlElement(Type = typeof(CS), ElementName = "statusCode", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, Order = 7)]
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public CS _statusCode;

        /// <summary>
        /// This data element is used provide status from the context of a particular Observation (e.g. aborted, active, active-
        /// pending, complete, new, normal, obsolete, ordered, suspended).
        /// </summary>
        [XmlIgnore]
        public CS statusCode { get { if ((object)_statusCode == null) _statusCode = new CS(); return _statusCode; } set { _statusCode = value; } }
        /// <summary>
        /// The range of time over which the Observation was recorded. Missing elements may imply any degree of precision.
        ///            <span>Attribute Information</span>
        ///            <table class="bare">
        ///                <tr>
        ///                    <th>Name: </th>
        ///                    <td>effectiveTime</td>
        ///                </tr>
        ///                <tr>
        ///                    <th>Card.: </th>
        ///                    <td>0..1</td>
        ///                </tr>
        ///                <tr>
        ///                    <th>typeId:  </th>
        ///                    <td>IVL_TS</td>
        ///                </tr>
        ///            </table>
        /// </summary>        
        [DataMember(Name = "effectiveTime", Order = 8)]
        [XmlElement(Type = typeof(IVL_TS), ElementName = "effectiveTime", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, Order = 8)]
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public IVL_TS _effectiveTime;

        /// <summary>
        /// The range of time over which the Observation was recorded. Missing elements may imply any degree of precision.
        /// </summary>
        [XmlIgnore]
        public IVL_TS effectiveTime { get { if ((object)_effectiveTime == null) _effectiveTime = new IVL_TS(); return _effectiveTime; } set { _effectiveTime = value; } }
        /// <summary>
        /// An indication of how quickly an Act (e.g., Observation, Procedure, SubstanceAdministration) or act-relationship (e.g., 
        /// ControlVariableInstance) has to be acted upon.
        ///            <span>Attribute Information</span>
        ///            <table class="bare">
        ///                <tr>
        ///                    <th>Name: </th>
        ///                    <td>priorityCode</td>
        ///                </tr>
        ///                <tr>
        ///                    <th>Card.: </th>
        ///                    <td>0..*</td>
        ///                </tr>
        ///                <tr>
        ///                    <th>typeId:  </th>
        ///                    <td>CE</td>
        ///                </tr>
        ///            </table>
        /// </summary>        
        [DataMember(Name = "priorityCode", Order = 9)]
        [XmlElement(Type = typeof(CE), ElementName = "priorityCode", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, Order = 9)]
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public CE _priorityCode;

        /// <summary>
        /// An indication of how quickly an Act (e.g., Observation, Procedure, SubstanceAdministration) or act-relationship (e.g., 
        /// ControlVariableInstance) has to be acted upon.
        /// </summary>
        [XmlIgnore]
        public CE priorityCode { get { if ((object)_priorityCode == null) _priorityCode = new CE(); return _priorityCode; } set { _priorityCode = value; } }
        /// <summary>
        /// The number of times the Observation has been repeated. This attribute is primarily intended for repeating events that 
        /// can be considered the same occurrence (same classCode, moodCode, code and participations, e.g., if a test has 
        /// to be repeated because of hemolysis, or if an Observation is repeated every day over a period of time, for example 
        /// an Observation cycle for assessing the value of continuous diastolic blood pressure measurements which consists 
        /// of alternative cuff inflations and deflations over a 24-hour period). View Issue Raised
        ///            <span>Attribute Information</span>
        ///            <table class="bare">
        ///                <tr>
        ///                    <th>Name: </th>
        ///                    <td>repeatNumber</td>
        ///                </tr>
        ///                <tr>
        ///                    <th>Card.: </th>
        ///                    <td>0..1</td>
        ///                </tr>
        ///                <tr>
        ///                    <th>typeId:  </th>
        ///                    <td>IVL_INT</td>
        ///                </tr>
        ///            </table>
        /// </summary>        
        [DataMember(Name = "repeatNumber", Order = 10)]
        [XmlElement(Type = typeof(IVL_INT), ElementName = "repeatNumber", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, Order = 10)]
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public IVL_INT _repeatNumber;

        /// <summary>
        /// The number of times the Observation has been repeated. This attribute is primarily intended for repeating events that 
        /// can be considered the same occurrence (same classCode, moodCode, code and participations, e.g., if a test has 
        /// to be repeated because of hemolysis, or if an Observation is repeated every day over a period of time, for example 
        /// an Observation cycle for assessing the value of continuous diastolic blood pressure measurements which consists 
        /// of alternative cuff inflations and deflations over a 24-hour period). View Issue Raised
        /// </summary>
        [XmlIgnore]
        public IVL_INT repeatNumber { get { if ((object)_repeatNumber == null) _repeatNumber = new IVL_INT(); return _repeatNumber; } set { _repeatNumber = value; } }
        /// <summary>
        /// Specifies the language in which the content in the Observation is expressed.
        ///            <span>Attribute Information</span>
        ///            <table class="bare">
        ///                <tr>
        ///                    <th>Name: </th>
        ///                    <td>languageCode</td>
        ///                </tr>
        ///                <tr>
        ///                    <th>Card.: </th>
        ///                    <td>0..1</td>
        ///                </tr>
        ///                <tr>
        ///                    <th>typeId:  </th>
        ///                    <td>CS (CONF)</td>
        ///                </tr>
        ///            </table>
        /// </summary>        
        [DataMember(Name = "languageCode", Order = 11)]
        [XmlElement(Type = typeof(CS), ElementName = "languageCode", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, Order = 11)]
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public CS _languageCode;

        /// <summary>
        /// Specifies the language in which the content in the Observation is expressed.
        /// </summary>
        [XmlIgnore]
        public CS languageCode { get { if ((object)_languageCode == null) _languageCode = new CS(); return _languageCode; } set { _languageCode = value; } }
        /// <summary>
        /// The result of the observation.
        ///            <span>Attribute Information</span>
        ///            <table class="bare">
        ///                <tr>
        ///                    <th>Name: </th>
        ///                    <td>value</td>
        ///                </tr>
        ///                <tr>
        ///                    <th>Card.: </th>
        ///                    <td>*</td>
        ///                </tr>
        ///                <tr>
        ///                    <th>typeId:  </th>
        ///                    <td>ANY</td>
        ///                </tr>
        ///            </table>
        /// </summary>        
        [DataMember(Name = "value", Order = 12)]
        [XmlElement(Type = typeof(ANY), ElementName = "value", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, Order = 12)]
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public Collection<ANY> _valueCollection;

        /// <summary>
        /// The result of the observation.
        /// </summary>
        [XmlIgnore]
        public Collection<ANY> valueCollection { get { if (_valueCollection == null) _valueCollection = new Collection<ANY>(); return _valueCollection; } set { _valueCollection = value; } }
        /// <summary>
        /// A categorization of the Observation defined in a rule-based way, e.g., Low/Normal/High; Below Detection/Positive/
        /// Negative; Resistant/Susceptible/Intermediate. Unlike Observation.value, the set of possible codes is defined 
        /// by the Act code, not by data type. The same combination of data type and value could be interpreted differently 
        /// by rules and cut points for different age, sex or race groups.
        ///            <span>Attribute Information</span>
        ///            <table class="bare">
        ///                <tr>
        ///                    <th>Name: </th>
        ///                    <td>interpretationCode</td>
        ///                </tr>
        ///                <tr>
        ///                    <th>Card.: </th>
        ///                    <td>0..*</td>
        ///                </tr>
        ///                <tr>
        ///                    <th>typeId:  </th>
        ///                    <td>CE</td>
        ///                </tr>
        ///            </table>
        /// </summary>        
        [DataMember(Name = "interpretationCode", Order = 13)]
        [XmlElement(Type = typeof(CE), ElementName = "interpretationCode", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, Order = 13)]
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public Collection<CE> _interpretationCodeCollection;

        /// <summary>
        /// A categorization of the Observation defined in a rule-based way, e.g., Low/Normal/High; Below Detection/Positive/
        /// Negative; Resistant/Susceptible/Intermediate. Unlike Observation.value, the set of possible codes is defined 
        /// by the Act code, not by data type. The same combination of data type and value could be interpreted differently 
        /// by rules and cut points for different age, sex or race groups.
        /// </summary>
        [XmlIgnore]
        public Collection<CE> interpretationCodeCollection { get { if (_interpretationCodeCollection == null) _interpretationCodeCollection = new Collection<CE>(); return _interpretationCodeCollection; } set { _interpretationCodeCollection = value; } }
        /// <summary>
        /// A coded description of the technique used in making the observation (e.g., fasting, ultrasound guided, etc.). The only 
        /// normative credit for "method" should be to the performer that actually did the observation.
        ///            <span>Attribute Information</span>
        ///            <table class="bare">
        ///                <tr>
        ///                    <th>Name: </th>
        ///                    <td>methodCode</td>
        ///                </tr>
        ///                <tr>
        ///                    <th>Card.: </th>
        ///                    <td>0..*</td>
        ///                </tr>
        ///                <tr>
        ///                    <th>typeId:  </th>
        ///                    <td>CE</td>
        ///                </tr>
        ///            </table>
        /// </summary>        
        [DataMember(Name = "methodCode", Order = 14)]
        [XmlElement(Type = typeof(CE), ElementName = "methodCode", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, Order = 14)]
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public Collection<CE> _methodCodeCollection;

        /// <summary>
        /// A coded description of the technique used in making the observation (e.g., fasting, ultrasound guided, etc.). The only 
        /// normative credit for "method" should be to the performer that actually did the observation.
        /// </summary>
        [XmlIgnore]
        public Collection<CE> methodCodeCollection { get { if (_methodCodeCollection == null) _methodCodeCollection = new Collection<CE>(); return _methodCodeCollection; } set { _methodCodeCollection = value; } }
        /// <summary>
        /// If there are several candidate target sites, this code describes which one was actually used for this observation.
        ///            <span>Attribute Information</span>
        ///            <table class="bare">
        ///                <tr>
        ///                    <th>Name: </th>
        ///                    <td>targetSiteCode</td>
        ///                </tr>
        ///                <tr>
        ///                    <th>Card.: </th>
        ///                    <td>0..*</td>
        ///                </tr>
        ///                <tr>
        ///                    <th>typeId:  </th>
        ///                    <td>CD</td>
        ///                </tr>
        ///                <tr>
        ///                    <th>Description: </th>
        ///                    <td>In case the observation was made in an agent obtained from a subject, this is the Observation to 
        ///link the agent with the subject it originated from. In this Observation combined with an observable value set 
        ///(code) and the body site targeted by the subject, we can express the body site and characteristics of the 
        ///original material from which the Specimen was obtained.</td>
        ///                </tr>
        ///            </table>
        /// </summary>        
        [DataMember(Name = "targetSiteCode", Order = 15)]
        [XmlElement(Type = typeof(CD), ElementName = "targetSiteCode", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, Order = 15)]
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public Collection<CD> _targetSiteCodeCollection;

        /// <summary>
        /// If there are several candidate target sites, this code describes which one was actually used for this observation.
        /// </summary>
        [XmlIgnore]
        public Collection<CD> targetSiteCodeCollection { get { if (_targetSiteCodeCollection == null) _targetSiteCodeCollection = new Collection<CD>(); return _targetSiteCodeCollection; } set { _targetSiteCodeCollection = value; } }
        /// <summary>
        /// Subject of the observation. Subject can be used to identify a single subject or a group of subjects (its open ended). This 
        /// class uses "subject" as element name instead of "participation" because it is also a class name in the RIM. If 
        /// it was called simply "participation" then it would be ambiguous whether the Observation.participation mean 
        /// the RIM class "Participation", or a general participation association. And we would have to specify the type 
        /// explicitly to designate it as the RIM class. View Issue Raised
        ///            <span>Attribute Information</span>
        ///            <table class="bare">
        ///                <tr>
        ///                    <th>Name: </th>
        ///                    <td>subject</td>
        ///                </tr>
        ///                <tr>
        ///                    <th>Card.: </th>
        ///                    <td>0..1</td>
        ///                </tr>
        ///                <tr>
        ///                    <th>typeId:  </th>
        ///                    <td>COCT_RM200000UV01.Subject</td>
        ///                </tr>
        ///            </table>
        /// </summary>        
        [DataMember(Name = "subject", Order = 16)]
        [XmlElement(Type = typeof(Subject), ElementName = "subject", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, Order = 16)]
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public Subject _subject;

        /// <summary>
        /// Subject of the observation. Subject can be used to identify a single subject or a group of subjects (its open ended). This 
        /// class uses "subject" as element name instead of "participation" because it is also a class name in the RIM. If 
        /// it was called simply "participation" then it would be ambiguous whether the Observation.participation mean 
        /// the RIM class "Participation", or a general participation association. And we would have to specify the type 
        /// explicitly to designate it as the RIM class. View Issue Raised
        /// </summary>
        [XmlIgnore]
        public Subject subject { get { if (_subject == null) _subject = new Subject(); return _subject; } set { _subject = value; } }
        /// <summary>
        /// EXPERIMENTAL (Maturity Level 3). Representation of a specimen which has been used in observation and produced the information 
        /// contained in this act.  The Specimen class has an element named subject which is relevant when the specimen is 
        /// to be tested or used in some other Act.
        ///            <span>Attribute Information</span>
        ///            <table class="bare">
        ///                <tr>
        ///                    <th>Name: </th>
        ///                    <td>specimen</td>
        ///                </tr>
        ///                <tr>
        ///                    <th>Card.: </th>
        ///                    <td>*</td>
        ///                </tr>
        ///                <tr>
        ///                    <th>typeId:  </th>
        ///                    <td>COCT_RM200000UV01.Specimen</td>
        ///                </tr>
        ///                <tr>
        ///                    <th>Description: </th>
        ///                    <td>Specimen is used if this Observation pertains to a specimen. The OBS-SPM relationship represents 
        ///the specimen context for an observation (i.e., whether that Observation applies to an actual experiment, or 
        ///an source material obtained from the Subject).  In view of that specimen may be aggregated out of several 
        ///other specimen class instances that contribute as component specimen. As a class this element is named 
        ///specimen.  If it were not named that it would have to be named "participation" which is also the class name 
        ///used to represent RIM Participation relationships if it were not called specimen. View Issue Raised</td>
        ///                </tr>
        ///            </table>
        /// </summary>        
        [DataMember(Name = "specimen", Order = 17)]
        [XmlElement(Type = typeof(Specimen), ElementName = "specimen", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, Order = 17)]
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public SpecimenCollection _specimenCollection;

        /// <summary>
        /// EXPERIMENTAL (Maturity Level 3). Representation of a specimen which has been used in observation and produced the information 
        /// contained in this act.  The Specimen class has an element named subject which is relevant when the specimen is 
        /// to be tested or used in some other Act.
        /// </summary>
        [XmlIgnore]
        public SpecimenCollection specimenCollection { get { if (_specimenCollection == null) _specimenCollection = new SpecimenCollection(); return _specimenCollection; } set { _specimenCollection = value; } }
        /// <summary>
        /// A service-oriented transmission event that was responsible for the observations made. In a medical device observation 
        /// stream, something has to indicate that this is the device that made the observation. Also used to document the 
        /// service responsible for interpreting an image.
        ///            <span>Attribute Information</span>
        ///            <table class="bare">
        ///                <tr>
        ///                    <th>Name: </th>
        ///                    <td>performer</td>
        ///                </tr>
        ///                <tr>
        ///                    <th>Card.: </th>
        ///                    <td>*</td>
        ///                </tr>
        ///                <tr>
        ///                    <th>typeId:  </th>
        ///                    <td>COCT_RM200000UV01.Performer2</td>
        ///                </tr>
        ///            </table>
        /// </summary>        
        [DataMember(Name = "performer", Order = 18)]
        [XmlElement(Type = typeof(Performer2), ElementName = "performer", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, Order = 18)]
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public Collection<Performer2> _performerCollection;

        /// <summary>
        /// A service-oriented transmission event that was responsible for the observations made. In a medical device observation 
        /// stream, something has to indicate that this is the device that made the observation. Also used to document the 
        /// service responsible for interpreting an image.
        /// </summary>
        [XmlIgnore]
        public Collection<Performer2> performerCollection { get { if (_performerCollection == null) _performerCollection = new Collection<Performer2>(); return _performerCollection; } set { _performerCollection = value; } }
        /// <summary>
        /// A transmission event that originated with an author(s) that created the original informational statement (Observation message contents).
        ///            <span>Attribute Information</span>
        ///            <table class="bare">
        ///                <tr>
        ///                    <th>Name: </th>
        ///                    <td>author</td>
        ///                </tr>
        ///                <tr>
        ///                    <th>Card.: </th>
        ///                    <td>*</td>
        ///                </tr>
        ///                <tr>
        ///                    <th>typeId:  </th>
        ///                    <td>COCT_RM200000UV01.Author</td>
        ///                </tr>
        ///            </table>
        /// </summary>        
        [DataMember(Name = "author", Order = 19)]
        [XmlElement(Type = typeof(Author), ElementName = "author", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, Order = 19)]
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public Collection<Author> _authorCollection;

        /// <summary>
        /// A transmission event that originated with an author(s) that created the original informational statement (Observation message contents).
        /// </summary>
        [XmlIgnore]
        public Collection<Author> authorCollection { get { if (_authorCollection == null) _authorCollection = new Collection<Author>(); return _authorCollection; } set { _authorCollection = value; } }
        /// <summary>
        /// A person, organization, or device that provides information to the author for consideration in the "normal" course of events.
        ///            <span>Attribute Information</span>
        ///            <table class="bare">
        ///                <tr>
        ///                    <th>Name: </th>
        ///                    <td>informant</td>
        ///                </tr>
        ///                <tr>
        ///                    <th>Card.: </th>
        ///                    <td>0..*</td>
        ///                </tr>
        ///                <tr>
        ///                    <th>typeId:  </th>
        ///                    <td>COCT_RM200000UV01.Informant12</td>
        ///                </tr>
        ///            </table>
        /// </summary>        
        [DataMember(Name = "informant", Order = 20)]
        [XmlElement(Type = typeof(Informant12), ElementName = "informant", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, Order = 20)]
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public Collection<Informant12> _informantCollection;

        /// <summary>
        /// A person, organization, or device that provides information to the author for consideration in the "normal" course of events.
        /// </summary>
        [XmlIgnore]
        public Collection<Informant12> informantCollection { get { if (_informantCollection == null) _informantCollection = new Collection<Informant12>(); return _informantCollection; } set { _informantCollection = value; } }
        /// <summary>
        /// A relationship to an Entity that plays a role in this Act without being the principal Subject of the Act or playing a 
        /// authorization, performance, or other essential role.
        ///            <span>Attribute Information</span>
        ///            <table class="bare">
        ///                <tr>
        ///                    <th>Name: </th>
        ///                    <td>participant</td>
        ///                </tr>
        ///                <tr>
        ///                    <th>Card.: </th>
        ///                    <td>0..*</td>
        ///                </tr>
        ///                <tr>
        ///                    <th>typeId:  </th>
        ///                    <td>COCT_RM200000UV01.Participant2</td>
        ///                </tr>
        ///            </table>
        /// </summary>        
        [DataMember(Name = "participant", Order = 21)]
        [XmlElement(Type = typeof(Participant2), ElementName = "participant", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, Order = 21)]
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public Participant2Collection _participantCollection;

        /// <summary>
        /// A relationship to an Entity that plays a role in this Act without being the principal Subject of the Act or playing a 
        /// authorization, performance, or other essential role.
        /// </summary>
        [XmlIgnore]
        public Participant2Collection participantCollection { get { if (_participantCollection == null) _participantCollection = new Participant2Collection(); return _participantCollection; } set { _participantCollection = value; } }
        /// <summary>
        /// Allows multiple Acts to be joined to form complex statements. Any type of ActRelationship link can connect any ActMoods 
        /// and indicates that the second Act plays a supporting role in the first Act.
        ///            <span>Attribute Information</span>
        ///            <table class="bare">
        ///                <tr>
        ///                    <th>Name: </th>
        ///                    <td>entryRelationship</td>
        ///                </tr>
        ///                <tr>
        ///                    <th>Card.: </th>
        ///                    <td>0..*</td>
        ///                </tr>
        ///                <tr>
        ///                    <th>typeId:  </th>
        ///                    <td>COCT_RM200000UV01.EntryRelationship</td>
        ///                </tr>
        ///            </table>
        /// </summary>        
        [DataMember(Name = "entryRelationship", Order = 22)]
        [XmlElement(Type = typeof(EntryRelationship), ElementName = "entryRelationship", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, Order = 22)]
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public Collection<EntryRelationship> _entryRelationshipCollection;

        /// <summary>
        /// Allows multiple Acts to be joined to form complex statements. Any type of ActRelationship link can connect any ActMoods 
        /// and indicates that the second Act plays a supporting role in the first Act.
        /// </summary>
        [XmlIgnore]
        public Collection<EntryRelationship> entryRelationshipCollection { get { if (_entryRelationshipCollection == null) _entryRelationshipCollection = new Collection<EntryRelationship>(); return _entryRelationshipCollection; } set { _entryRelationshipCollection = value; } }
        /// <summary>
        /// EXPERIMENTAL (Maturity Level 2). A Reference relationship that provides a pointer to another Observation within a CDA document. 
        /// The sequence of observations in CDA is an approximation of a parallel process calculus where observations can 
        /// be a) produced in parallel, b) conditionally depend on the result of other observations, c) refer to observations 
        /// for context (e.g., given a particular antecedent if an Observation is true). These form drive the need 
        /// for the Reference mechanism to pass values between Observations to note their relevance in the computation.
        ///            <span>Attribute Information</span>
        ///            <table class="bare">
        ///                <tr>
        ///                    <th>Name: </th>
        ///                    <td>reference</td>
        ///                </tr>
        ///                <tr>
        ///                    <th>Card.: </th>
        ///                    <td>0..*</td>
        ///                </tr>
        ///                <tr>
        ///                    <th>typeId:  </th>
        ///                    <td>COCT_RM200000UV01.Reference</td>
        ///                </tr>
        ///                <tr>
        ///                    <th>Description: </th>
        ///                    <td>Instead of declaring a precondition for every statement we will declare the types of observations 
        ///that are relevant to an antecedent to any observation. This allows us to pipeline the execution of the 
        ///observations into predicate evaluation semantics. At the end, we can apply normal conditional evaluation of 
        ///where clauses in SQL and computations that declare SQLX predicate. View Issue Raised</td>
        ///                </tr>
        ///            </table>
        /// </summary>        
        [DataMember(Name = "reference", Order = 23)]
        [XmlElement(Type = typeof(Reference), ElementName = "reference", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, Order = 23)]
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public ReferenceCollection _referenceCollection;

        /// <summary>
        /// EXPERIMENTAL (Maturity Level 2). A Reference relationship that provides a pointer to another Observation within a CDA document. 
        /// The sequence of observations in CDA is an approximation of a parallel process calculus where observations can 
        /// be a) produced in parallel, b) conditionally depend on the result of other observations, c) refer to observations 
        /// for context (e.g., given a particular antecedent if an Observation is true). These form drive the need 
        /// for the Reference mechanism to pass values between Observations to note their relevance in the computation.
        /// </summary>
        [XmlIgnore]
        public ReferenceCollection referenceCollection { get { if (_referenceCollection == null) _referenceCollection = new ReferenceCollection(); return _referenceCollection; } set { _referenceCollection = value; } }
        /// <summary>
        /// In evaluating the subject's medical condition (including medical history), it may be necessary to know if a context is 
        /// satisfied. For instance, knowledge of pregnancy in the past may radically alter the interpretation of laboratory 
        /// tests (e.g., recent pregnancy can mean a false positive tests for coliform). Similarly, the interpretation of a 
        /// normally non-constraining problem code of fracture is dramatically different if the subject already has a cast. 
        /// This Act.precondition therefore allows Observations to be bounded, filtered or quailified in some way to 
        /// indicate that an interpretation only applies to that context.
        ///            <span>Attribute Information</span>
        ///            <table class="bare">
        ///                <tr>
        ///                    <th>Name: </th>
        ///                    <td>precondition</td>
        ///                </tr>
        ///                <tr>
        ///                    <th>Card.: </th>
        ///                    <td>*</td>
        ///                </tr>
        ///                <tr>
        ///                    <th>typeId:  </th>
        ///                    <td>COCT_RM200000UV01.Precondition</td>
        ///                </tr>
        ///            </table>
        /// </summary>        
        [DataMember(Name = "precondition", Order = 24)]
        [XmlElement(Type = typeof(Precondition), ElementName = "precondition", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, Order = 24)]
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public PreconditionCollection _preconditionCollection;

        /// <summary>
        /// In evaluating the subject's medical condition (including medical history), it may be necessary to know if a context is 
        /// satisfied. For instance, knowledge of pregnancy in the past may radically alter the interpretation of laboratory 
        /// tests (e.g., recent pregnancy can mean a false positive tests for coliform). Similarly, the interpretation of a 
        /// normally non-constraining problem code of fracture is dramatically different if the subject already has a cast. 
        /// This Act.precondition therefore allows Observations to be bounded, filtered or quailified in some way to 
        /// indicate that an interpretation only applies to that context.
        /// </summary>
        [XmlIgnore]
        public PreconditionCollection preconditionCollection { get { if (_preconditionCollection == null) _preconditionCollection = new PreconditionCollection(); return _preconditionCollection; } set { _preconditionCollection = value; } }
        /// <summary>
        /// The set of reference ranges (typically, age-based) to be applied for this observation.
        ///            <span>Attribute Information</span>
        ///            <table class="bare">
        ///                <tr>
        ///                    <th>Name: </th>
        ///                    <td>referenceRange</td>
        ///                </tr>
        ///                <tr>
        ///                    <th>Card.: </th>
        ///                    <td>0..*</td>
        ///                </tr>
        ///                <tr>
        ///                    <th>typeId:  </th>
        ///                    <td>COCT_RM200000UV01.ReferenceRange</td>
        ///                </tr>
        ///            </table>
        /// </summary>        
        [DataMember(Name = "referenceRange", Order = 25)]
        [XmlElement(Type = typeof(ReferenceRange), ElementName = "referenceRange", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, Order = 25)]
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public ReferenceRangeCollection _referenceRangeCollection;

        /// <summary>
        /// The set of reference ranges (typically, age-based) to be applied for this observation.
        /// </summary>
        [XmlIgnore]
        public ReferenceRangeCollection referenceRangeCollection { get { if (_referenceRangeCollection == null) _referenceRangeCollection = new ReferenceRangeCollection(); return _referenceRangeCollection; } set { _referenceRangeCollection = value; } }
    }
}
