using System;
using MinoTia.Types;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using MinoTia.HL7.ITS;
namespace  MinoTia.HL7.CDA
{
    /// <summary>
    ///ObservationRange represents the range of permissible results for numerical values results. For non-numeric results the interpretationCode may be used to describe the severity and class of results in both numeric and non-numeric (Boolean, categorical, ranked) values.
    ///</summary>
    [Serializable]
    [XmlType(TypeName="ObservationRange")]
    [DataContract(Namespace="urn:hl7-org:v3",Name="ObservationRange")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [XmlInclude(typeof(BL))]
    [XmlInclude(typeof(CD))]
    [XmlInclude(typeof(BIN))]
    [XmlInclude(typeof(RTO_PQ_PQ))]
    [XmlInclude(typeof(AD))]
    [XmlInclude(typeof(EN))]
    [XmlInclude(typeof(QTY))]
    [XmlInclude(typeof(II))]
    [XmlInclude(typeof(URL))]
    public class ObservationRange
    {
        /// <summary>
        ///According to the HL7 Abstract meta-model  both subject and support Classes are strictly speaking generalizations to simplify navigation. Therefore "type" pseudo attribute is necessary to disambiguate any semantically significant relationship the side of the role being subject or support. For CDA models this type is constrained to be either 'Observation' or 'SubstanceAdministration'.
        ///</summary>
        [XmlAttribute(AttributeName="type")]
        [DataMember(Name="type")]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [DefaultValue("Observation")]
        public string _type;
        /// <summary>
        /// Unlike the other classes here, classCode, moodCode and the rest are plain strings, so no
        /// value set is enforced and null simply omits the attribute.
        /// </summary>
        [DataMember(Name="classCode")]
        [XmlAttribute(AttributeName="classCode")]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public string _classCode;
        [XmlAttribute(AttributeName="moodCode")]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [DataMember(Name="moodCode")]
        public string _moodCode;
        /// <summary>
        /// templateId is a single string attribute here, not a repeated II element as in the other
        /// classes.
        /// </summary>
        [DataMember(Name="templateId")]
        [XmlAttribute(AttributeName="templateId")]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public string _templateId;
        /// <summary>
        /// typeIdRoot and typeIdExtension are flat attributes on this element rather than an II
        /// typeId child element.
        /// </summary>
        [XmlAttribute(AttributeName="typeIdRoot",DataType="string")]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [DataMember(Name="typeIdRoot")]
        public string _typeIdRoot;
        [XmlAttribute(AttributeName="typeIdExtension",DataType="string")]
        [DataMember(Name="typeIdExtension")]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public string _typeIdExtension;
        [XmlAttribute(AttributeName="realmCode")]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [DataMember(Name="realmCode")]
        public string _realmCode;
        /// <summary>
        /// None of these elements carries an Order, so their sequence follows the serializer's
        /// handling of declaration order.
        /// </summary>
        [DataMember(Name="nullFlavor")]
        [XmlAttribute(AttributeName="nullFlavor")]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public string _nullFlavor;
        /// <summary>
        ///code identifies the name of the observation type within the context where it has been defined (code system).
        /// </summary>
        [XmlElement(Type=typeof(CD),ElementName="code",IsNullable=false,Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
        [DataMember(Name="code")]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public CD _code;
        /// <summary>
        ///text is a report reference field that is small enough to be reproduced entirely in a simple document display. It represents the narrative channel between the author and reader that provides a contradiction-free and coherent story.
        /// </summary>
        [XmlElement(Type=typeof(ED),ElementName="text",IsNullable=false,Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
        [DataMember(Name="text")]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public ED _text;
        /// <summary>
        ///value is the permitted value (data type) for the observation. This value reflects the observation value results that could have validly come from this observation not specifically this event's result. Subject Resource Indentification (SRI) may be encoded as an observation range if the permissible value is a non-result preparation instruction, such as name registration, blood draw preparation, panic protocol phone tree, specimen handling instruction.In the CDA models, the permissible values are restricted to the basic five minus encoded data. This value SHALL NOT be null.
        /// </summary>
        [XmlElement(Type=typeof(ANY),ElementName="value",IsNullable=false,Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
        [DataMember(Name="value")]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public ANY _value;
        /// <summary>
        ///interpretationCode is a concept which qualifies whether this CDA observation is abnormal (alarm-inducing), deviant  (e.g. antibiotic resistance for an organism) or normal.This is not a severity (VeryHigh, VeryBad, VerySick).That degree resolution is not available to a systemic process.This interpetationCode indicates a Boolean severity that a system would act on automatically.  Typically the systemic response would be to call the ordering physician (CallPhysician), or place emergent message in inbox (Alert).<p/>Systems that receive this code can be designed to then designate a degree such as Low, High, NormTrending, NormWithheld, etc...<p/>As distinguished from the focalCode (which subclassifies the Observation Event Mood), this concept describes a post-analytical interpretation of the Observation Intent.<p/>In HL7 CDA R1 Specification version 1.0 and version 1.1, if abnormalObservation and deviantObservation exist (non-null) then normalObservation SHALL be null. In HL7 CDA R2 Normative Edition version 4.0, if abnormalObservation and deviantObservation exist (non-null) then normalObservation SHALL be either null or normalObservation where inconclusive interpretation is cited.If abnormalObservation, deviantObservation, and normalObservation exist (non-null) then SHALL be mutually exclusive except non-reactive with neg or pos.
        /// </summary>
        [XmlElement(Type=typeof(CE),ElementName="interpretationCode",IsNullable=false,Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
        [DataMember(Name="interpretationCode")]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public CE _interpretationCode;
        /// <summary>
        /// No initializer sets _type, so a new instance has type null, not "Observation";
        /// DefaultValue only suppresses writing the attribute when it equals "Observation".
        /// </summary>
        [XmlIgnore]
        public string type {
            get {
                return _type;
            }
            set {
                _type = value;
            }
        }
        [XmlIgnore]
        public string classCode {
            get {
                return _classCode;
            }
            set {
                _classCode = value;
            }
        }
        [XmlIgnore]
        public string moodCode {
            get {
                return _moodCode;
            }
            set {
                _moodCode = value;
            }
        }
        [XmlIgnore]
        public string templateId {
            get {
                return _templateId;
            }
            set {
                _templateId = value;
            }
        }
        [XmlIgnore]
        public string typeIdRoot {
            get {
                return _typeIdRoot;
            }
            set {
                _typeIdRoot = value;
            }
        }
        [XmlIgnore]
        public string typeIdExtension {
            get {
                return _typeIdExtension;
            }
            set {
                _typeIdExtension = value;
            }
        }
        [XmlIgnore]
        public string realmCode {
            get {
                return _realmCode;
            }
            set {
                _realmCode = value;
            }
        }
        [XmlIgnore]
        public string nullFlavor {
            get {
                return _nullFlavor;
            }
            set {
                _nullFlavor = value;
            }
        }
        [XmlIgnore]
        public CD code {
            get {
                // Reading code allocates an empty CD, which is then serialized as a code element.
                if (_code == null)
                    _code = new CD();
                return _code;
            }
            set {
                _code = value;
            }
        }
        [XmlIgnore]
        public ED text {
            get {
                // Reading text stores an empty ED, which then appears as a text element.
                if (_text == null)
                    _text = new ED();
                return _text;
            }
            set {
                _text = value;
            }
        }
        /// <summary>
        /// Unlike the other element properties, value has no lazy creation: ANY is the base type
        /// and the concrete subtype must be chosen by the caller, so a read can return null.
        /// </summary>
        [XmlIgnore]
        public ANY value {
            get {
                // Any subtype assigned here must be one of the XmlInclude types on the class, or
                // XmlSerializer cannot write it.
                return _value;
            }
            set {
                _value = value;
            }
        }
        [XmlIgnore]
        public CE interpretationCode {
            get {
                // A read of interpretationCode stores an empty CE, which is emitted on the next
                // serialization.
                if (_interpretationCode == null)
                    _interpretationCode = new CE();
                return _interpretationCode;
            }
            set {
                _interpretationCode = value;
            }
        }
    }
}
