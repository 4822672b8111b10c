using System;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.ComponentModel;
using System.Resources;
using System.Security;
using MinoTia.Types;
using MinoTia.HL7.ITS;
using MinoTia.HL7.CDA;
using MinoTia.HL7.RIM;
namespace MinoTia.HL7.RIM
{
    /// <summary>
    /// An individual, alive or dead for which clinical information is recorded or any object for which a medical procedure or laboratory testing is 
    /// performed. The traditional term "patient" is meant as a clinical specialization of living subject regardless of involvement of a health 
    /// professional. The majority of entries in a patient record are for living human patients, but with recent advances in genetic engineering 
    /// chimeras (non-human genome in human subject), they can also apply for human genome in non-human subject. For genetic chimeras, this and the 
    /// species information will be represented by multiple Patient.instance/subjectOf/characteristic/value. The presence of an entry in the patient 
    /// class should not imply that a patient is in need of care. For example, the Patient class can be used to record the details of a deceased 
    /// patient or an apparently healthy patient undergoing an annual checkup. Not all instances of Patient will represent actual patients; training 
    /// cases and artificial patients could also be described. This class also covers patients who are veterinary subjects. As such, the HL7 default 
    /// administrativeGenderCode value of M (Male) and F (Female) should be overridden by the realm specific value codes for genderStatus i.e., Bull, 
    /// Bitch, castrated and so on.
    /// </summary>
    [DataContract(Name = "Patient", Namespace = "urn:hl7-org:v3")]
    [Serializable()]
    [XmlTypeAttribute(TypeName = "Patient"), EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    public class Patient
    {
        /// <summary>
        /// The public fields carry the serializer attributes and the Order values fix element
        /// sequence in both XML and data contract output; the matching properties are marked
        /// XmlIgnore so each value is written once, from the field.
        /// </summary>
        [XmlElement(ElementName = "templateId", Order = 2)]
        [DataMember(Name = "templateId", Order = 2)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public MinoTia.HL7.ITS.II _templateId;

        /// <summary>
        /// Order 1 places typeId after realmCode (0) and before templateId (2), even though it is
        /// declared after templateId; declaration order does not decide output order here.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [XmlElement(ElementName = "typeId", Order = 1, Type = typeof(II))]
        [DataMember(Name = "typeId", Order = 1)]
        public MinoTia.HL7.ITS.II _typeIdRoot;

        [XmlElement(ElementName = "id", Order = 3, Type = typeof(II))]
        [DataMember(Name = "id", Order = 3)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public MinoTia.HL7.ITS.II _id;

        [XmlAttribute(AttributeName = "classCode")]
        [DataMember(Name = "classCode")]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public string _classCode;

        [XmlAttribute(AttributeName = "determinerCode")]
        [DataMember(Name = "determinerCode")]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public string _determinerCode;
    



        /// <summary>
        /// DefaultValue only tells XmlSerializer to omit the attribute when it equals "Person"; it
        /// does not set the field, so a new Patient still has a null type.
        /// </summary>
        [DefaultValue("Person")]
        [XmlAttribute(AttributeName = "type")]
        [DataMember(Name = "type")]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public string _type;


        /// <summary>
        /// Order 0 puts realmCode first among child elements; XmlSerializer requires every element
        /// member to have an Order once any one does, so a new element field needs one too.
        /// </summary>
        [XmlElement(ElementName = "realmCode", Order = 0)]
        [DataMember(Name = "realmCode", Order = 0)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public CS _realmCode;


        [XmlAttribute(AttributeName = "nullFlavor")]
        [DataMember(Name = "nullFlavor")]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public string _nullFlavor;



        /// <summary>
        /// IsNullable false means a null entry is left out rather than written with xsi:nil.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [XmlElement(Type = typeof(PN), ElementName = "name", Order = 4, IsNullable = false, Form = XmlSchemaForm.Qualified)]
        [DataMember(Name = "name", Order = 4)]
        public Collection<PN> _nameCollection;


        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [XmlElement(Type = typeof(CE), ElementName = "administrativeGenderCode", Order = 5, IsNullable = false, Form = XmlSchemaForm.Qualified)]
        [DataMember(Name = "administrativeGenderCode", Order = 5)]
        public CE _administrativeGenderCode;


        [XmlElement(Type = typeof(TS), ElementName = "birthTime", Order = 6, IsNullable = false, Form = XmlSchemaForm.Qualified)]
        [DataMember(Name = "birthTime", Order = 6)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public TS _birthTime;


        [XmlElement(Type = typeof(CE), ElementName = "maritalStatusCode", Order = 7, IsNullable = false, Form = XmlSchemaForm.Qualified)]
        [DataMember(Name = "maritalStatusCode", Order = 7)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public CE _maritalStatusCode;


        [XmlElement(Type = typeof(CE), ElementName = "religiousAffiliationCode", Order = 8, IsNullable = false, Form = XmlSchemaForm.Qualified)]
        [DataMember(Name = "religiousAffiliationCode", Order = 8)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public CE _religiousAffiliationCode;

        [XmlElement(Type = typeof(CE), ElementName = "raceCode", Order = 9, IsNullable = false, Form = XmlSchemaForm.Qualified)]
        [DataMember(Name = "raceCode", Order = 9)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public CE _raceCode;


        [XmlElement(Type = typeof(CE), ElementName = "ethnicGroupCode", Order = 10, IsNullable = false, Form = XmlSchemaForm.Qualified)]
        [DataMember(Name = "ethnicGroupCode", Order = 10)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public CE _ethnicGroupCode;



        /// <summary>
        /// Each guardian is written as its own repeated guardian element, not wrapped in a
        /// container element.
        /// </summary>
        [XmlElement(Type = typeof(Guardian), ElementName = "guardian", Order = 11, IsNullable = false, Form = XmlSchemaForm.Qualified)]
        [DataMember(Name = "guardian", Order = 11)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Collection<Guardian> _guardianCollection;

        [XmlElement(Type = typeof(Birthplace), ElementName = "birthplace", Order = 12, IsNullable = false, Form = XmlSchemaForm.Qualified)]
        [DataMember(Name = "birthplace", Order = 12)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Birthplace _birthplace;

        /// <summary>
        /// Order 13 makes languageCommunication the last child element; a new element meant to
        /// follow it needs Order 14 or higher.
        /// </summary>
        [XmlElement(Type = typeof(LanguageCommunication), Order = 13, ElementName = "languageCommunication", IsNullable = false, Form = XmlSchemaForm.Qualified)]
        [DataMember(Name = "languageCommunication", Order = 13)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public LanguageCommunicationCollection _languageCommunicationCollection;
       

       
        #region Simple Accessors

        ///<summary>
        /// Used by QDMs to indicate clinical statements (templates) or data elements
        ///</summary>
        [XmlIgnore]
        public MinoTia.HL7.ITS.II templateId
        {
            // Unlike the coded properties below, this getter returns null when unset instead of
            // creating an instance.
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

        [XmlIgnore]
        public MinoTia.HL7.ITS.II id
        {
            get { return _id; }
            set { _id = value; }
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
        /// Reading this property creates an empty collection, so callers can add names without a
        /// null check.
        /// </summary>
        [XmlIgnore]
        public Collection<PN> nameCollection
        {
            get
            {
                // i made this set to Lazy load.
                if (_nameCollection == null) _nameCollection = new Collection<PN>();
                return _nameCollection;
            }
            set { _nameCollection = value; }
        }

        [XmlIgnore]
        public CE administrativeGenderCode
        {
            // The first read stores a new empty CE in the field, so the field is no longer null
            // and the serializer will then emit an administrativeGenderCode element even if
            // nothing was set on it.
            get
            {
                if (_administrativeGenderCode == null) _administrativeGenderCode = new CE();
                return _administrativeGenderCode;
            }
            set { _administrativeGenderCode = value; }
        }

        /// <summary>
        /// Reading birthTime has the same effect: an empty TS is stored and will be serialized
        /// afterwards.
        /// </summary>
        [XmlIgnore]
        public TS birthTime
        {
            get
            {
                if (_birthTime == null) _birthTime = new TS();
                return _birthTime;
            }
            set { _birthTime = value; }
        }

        [XmlIgnore]
        public CE maritalStatusCode
        {
            get
            {
                if (_maritalStatusCode == null) _maritalStatusCode = new CE();
                return _maritalStatusCode;
            }
            set { _maritalStatusCode = value; }
        }

        [XmlIgnore]
        public CE religiousAffiliationCode
        {
            get
            {
                if (_religiousAffiliationCode == null) _religiousAffiliationCode = new CE();
                return _religiousAffiliationCode;
            }
            set { _religiousAffiliationCode = value; }
        }

        [XmlIgnore]
        public CE raceCode
        {
            get
            {
                if (_raceCode == null) _raceCode = new CE();
                return _raceCode;
            }
            set { _raceCode = value; }
        }

        [XmlIgnore]
        public CE ethnicGroupCode
        {
            get
            {
                if (_ethnicGroupCode == null) _ethnicGroupCode = new CE();
                return _ethnicGroupCode;
            }
            set { _ethnicGroupCode = value; }
        }

        [XmlIgnore]
        public Collection<Guardian> guardianCollection
        {
            get
            {
                if (_guardianCollection == null) _guardianCollection = new Collection<Guardian>();
                return _guardianCollection;
            }
            set { _guardianCollection = value; }
        }

        /// <summary>
        /// Merely reading birthplace to test it creates an empty Birthplace that is then
        /// serialized; check _birthplace directly to see whether one was supplied.
        /// </summary>
        [XmlIgnore]
        public Birthplace birthplace
        {
            get
            {
                // i made this set to Lazy load.
                if (_birthplace == null) _birthplace = new Birthplace();
                return _birthplace;
            }
            set { _birthplace = value; }
        }

        /// <summary>
        /// Returns an empty LanguageCommunicationCollection on first read, which is stored and
        /// reused on later reads.
        /// </summary>
        [XmlIgnore]
        public LanguageCommunicationCollection languageCommunicationCollection
        {
            get
            {
                if (_languageCommunicationCollection == null) _languageCommunicationCollection = new LanguageCommunicationCollection();
                return _languageCommunicationCollection;
            }
            set { _languageCommunicationCollection = value; }
        }

        #endregion
    }
}
