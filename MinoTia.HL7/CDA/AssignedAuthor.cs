using System;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.ComponentModel;
using System.Runtime.Serialization;
using MinoTia.Types;
using MinoTia.HL7.ITS;
using MinoTia.HL7.RIM;

namespace MinoTia.HL7.CDA
{
    /// <summary>A person role or device role that is responsible for the creation of the document.</summary>
    /// <remarks>A person role that is responsible for the content within a CDA document is called an author of the document.
    ///
    /// AssignedAuthor represents authors of the document. For a document with more than one author,
    /// a mixture of human and automatic authors is common.
    ///
    /// Such a combination of author types results in the same XML markup being in the document either from a combination
    /// of authors AND authorization stamps (both ClinicalDocument/author elements), or with only one
    /// ClinicalDocument/authenticator element with multiple AssignedAuthor/representedOrganization elements.</remarks>
    [XmlType("AssignedAuthor"), Serializable, EditorBrowsable(EditorBrowsableState.Advanced)]
    [DataContract(Namespace="urn:hl7-org:v3", Name="AssignedAuthor")]
    public class AssignedAuthor
    {
        [XmlIgnore]
        public string type
        {
            get { return this._type; }
            // Null until set; see _type for how the default is handled.
            set { this._type = value; }
        }

        /// <summary>Identifies the type of association this role has to the surrounding act. Be very careful when comparing with actual schemas because this attribute is sometimes ignored. See CDA Rev 2 section 3.1 If Type is done correctly, then fixing it is not backward compatible.</summary>
        [DefaultValue("RoleHeir"), XmlAttribute("type"), EditorBrowsable(EditorBrowsableState.Advanced), DataMember(Name="type")]
        public string _type;

        [XmlIgnore]
        public string classCode
        {
            get { return this._classCode; }
            set { this._classCode = value; }
        }

        [XmlAttribute("classCode"), EditorBrowsable(EditorBrowsableState.Advanced), DataMember(Name="classCode")]
        public string _classCode;

        /// <summary>Identifies the template that this instance conforms to. Be very careful when comparing with actual schemas because this attribute is sometimes ignored.</summary>
        [XmlIgnore]
        public II templateId
        {
            // No lazy creation here, unlike code and assignedPerson; templateId, typeIdRoot and
            // realmCode stay null and are not emitted until set.
            get { return this._templateId; }
            set { this._templateId = value; }
        }

        /// <summary>
        /// Order 2 places templateId after typeId (1) and realmCode (0) in the XML even though it
        /// is declared first.
        /// </summary>
        [XmlElement(ElementName = "templateId", Order = 2, Type = typeof(II)), EditorBrowsable(EditorBrowsableState.Advanced), DataMember(Order=2, Name="templateId")]
        public II _templateId;

        /// <summary>CDA Rev 2 namespace="urn:hl7-org:v3" Be very careful when comparing with actual schemas because this attribute is sometimes ignored.</summary>
        [XmlIgnore]
        public II typeIdRoot
        {
            // This property holds the whole typeId element as an II, not only a root string.
            get { return this._typeIdRoot; }
            set { this._typeIdRoot = value; }
        }

        /// <summary>
        /// Serialized under the element name typeId, not typeIdRoot, in both XML and the data
        /// contract.
        /// </summary>
        [XmlElement(ElementName = "typeId", Order = 1, Type = typeof(II)), EditorBrowsable(EditorBrowsableState.Advanced), DataMember(Order=1, Name="typeId")]
        public II _typeIdRoot;

        /// <summary>Specifies which jurisdiction this instance of the class pertains to. CDA Rev 2 section 3.2</summary>
        [XmlIgnore]
        public CS realmCode
        {
            get { return this._realmCode; }
            set { this._realmCode = value; }
        }

        /// <summary>
        /// Order 0 makes realmCode the first child element. This is a single CS, whereas Act holds
        /// realmCode as a list.
        /// </summary>
        [XmlElement(ElementName = "realmCode", Order = 0, Type = typeof(CS)), EditorBrowsable(EditorBrowsableState.Advanced), DataMember(Order=0, Name="realmCode")]
        public CS _realmCode;

        [XmlIgnore]
        public string nullFlavor
        {
            get { return this._nullFlavor; }
            set { this._nullFlavor = value; }
        }

        /// <summary>
        /// Emitted only when not null.
        /// </summary>
        [XmlAttribute("nullFlavor"), EditorBrowsable(EditorBrowsableState.Advanced), DataMember(Name="nullFlavor")]
        public string _nullFlavor;

        /// <summary>(COCT_MT300000.AssignedAuthor)AssignedAuthor.id</summary>
        /// <remarks>CDA Rev 2 section 3.2
        ///
        /// Unique identifier assigned to this person or device role by the author's organization.
        ///
        /// HL7 reference to section 3.2 XML markup of AssignedAuthor.id page 25 line 45 in the PDF</remarks>
        [XmlIgnore]
        public Collection<II> idCollection
        {
            get
            {
                // Created on first read so items can be added at once; a null assignment is
                // replaced with a new empty list on the next read.
                if (this._idCollection == null)
                    this._idCollection = new Collection<II>();
                return this._idCollection;
            }
            set
            {
                this._idCollection = value;
            }
        }

        /// <summary>
        /// Each II is written as its own id element; an empty list writes nothing.
        /// </summary>
        [XmlElement(ElementName = "id", Order = 3, Type = typeof(II), IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified), EditorBrowsable(EditorBrowsableState.Advanced), DataMember(Order=3, Name="id")]
        public Collection<II> _idCollection;

        /// <summary>(COCT_MT300000.AssignedAuthor)AssignedAuthor.code</summary>
        /// <remarks>CDA Rev 2 section 3.2
        ///
        /// A value representing the kind of service provided by the author.
        ///
        /// HL7 reference of XML markup of AssignedAuthor.code page 25 line 57</remarks>
        [XmlIgnore]
        public CE code
        {
            // Reading code creates an empty CE, which then appears as an empty code element in
            // both the XML and the data contract output.
            get { return (object)this._code == null ? this._code = new CE() : this._code; }
            set { this._code = value; }
        }

        [XmlElement(ElementName = "code", Order = 4, IsNullable = false, Type = typeof(CE), Form = System.Xml.Schema.XmlSchemaForm.Qualified), EditorBrowsable(EditorBrowsableState.Advanced), DataMember(Order=4, Name="code")]
        public CE _code;

        /// <summary>(COCT_MT300000.AssignedAuthor)AssignedAuthor.addr</summary>
        /// <remarks>CDA Rev 2 section 3.2
        ///
        /// One or more addresses associated with this person or device.</remarks>
        [XmlIgnore]
        public Collection<MinoTia.HL7.ITS.AD> addrCollection
        {
            get
            {
                // Created on first read, so items can be added without a null check.
                if (this._addrCollection == null)
                    this._addrCollection = new Collection<MinoTia.HL7.ITS.AD>();
                return this._addrCollection;
            }
            set
            {
                this._addrCollection = value;
            }
        }

        /// <summary>(COCT_MT300000.AssignedAuthor)AssignedAuthor.addr
        /// CDA Rev 2 section 3.2
        ///
        /// One or more addresses associated with this person or device.
        /// </summary>
        [XmlElement(ElementName = "addr", Order = 5, Type = typeof(AD), IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified), EditorBrowsable(EditorBrowsableState.Advanced), DataMember(Order = 5, Name = "addr")]
        public Collection<AD> _addrCollection;

        /// <summary>(COCT_MT300000.AssignedAuthor)AssignedAuthor.telecom</summary>
        /// <remarks>CDA Rev 2</remarks>
        [XmlIgnore]
        public Collection<TEL> telecomCollection
        {
            get
            {
                // Created on first read, so items can be added without a null check.
                if (this._telecomCollection == null)
                    this._telecomCollection = new Collection<TEL>();
                return this._telecomCollection;
            }
            set
            {
                this._telecomCollection = value;
            }
        }

        /// <summary>
        /// Each TEL is written as its own telecom element, in list order.
        /// </summary>
        [XmlElement(ElementName = "telecom", Order = 6, Type = typeof(TEL), IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified), EditorBrowsable(EditorBrowsableState.Advanced), DataMember(Order=6, Name="telecom")]
        public Collection<TEL> _telecomCollection;

        /// <summary>(COCT_MT300000.AssignedAuthor)AssignedAuthor.assignedPerson</summary>
        /// <remarks>CDA Rev 2 section 3.2
        ///
        /// A person playing the roles of author.</remarks>
        [XmlIgnore]
        public Person assignedPerson
        {
            // Reading assignedPerson creates an empty Person. Since assignedAuthoringDevice is
            // created the same way, reading both properties leaves both elements in the output;
            // check the fields to see which one is set.
            get { return this._assignedPerson == null ? this._assignedPerson = new Person() : this._assignedPerson; }
            set { this._assignedPerson = value; }
        }

        /// <summary>
        /// Order 7 puts assignedPerson before assignedAuthoringDevice (8) and
        /// representedOrganization (9).
        /// </summary>
        [XmlElement(ElementName = "assignedPerson", Order = 7, Type = typeof(MinoTia.HL7.RIM.Person), IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified), EditorBrowsable(EditorBrowsableState.Advanced), DataMember(Order=7, Name="assignedPerson")]
        public MinoTia.HL7.RIM.Person _assignedPerson;

        /// <summary>(COCT_MT300000.AssignedAuthor)AssignedAuthor.assignedAuthoringDevice</summary>
        /// <remarks>CDA Rev 2 section 3.2
        ///
        /// A non-person living subject playing the roles of author.</remarks>
        [XmlIgnore]
        public AuthoringDevice assignedAuthoringDevice
        {
            // Reading this creates an empty AuthoringDevice that is then serialized alongside any
            // assignedPerson.
            get { return this._assignedAuthoringDevice == null ? this._assignedAuthoringDevice = new AuthoringDevice() : this._assignedAuthoringDevice; }
            set { this._assignedAuthoringDevice = value; }
        }

        [XmlElement(ElementName = "assignedAuthoringDevice", Order = 8, Type = typeof(AuthoringDevice), IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified), EditorBrowsable(EditorBrowsableState.Advanced), DataMember(Order=8, Name="assignedAuthoringDevice")]
        public AuthoringDevice _assignedAuthoringDevice;

        /// <summary>(COCT_MT300000.AssignedAuthor)AssignedAuthor.representedOrganization</summary>
        /// <remarks><para>CDA Rev 2 section 3.2</para>
        /// <para>The organization that the author represents. When the author is a device, then the organization
        /// represented is the organization that maintains the device.</para>
        /// <para>Typically Accountability is established by elements of markup outside &gt;assignedAuthor.
        /// If such an external mechanism did not exist then you could be required to use representedOrganization.</para>
        /// <para>Example from CDA Rev 2 section 5.1 Common Header:
        /// This patient is identified at a facility called "Good Health Clinic",
        /// which is the custodian of this document.<br/>
        /// Dr. Henry Seven, author of the document, is associated with
        ///  the organization "Community Health and Hospitals".<br/>
        /// This organization "Community Health and Hospitals" is the signing organization
        /// for the document, and has accepted legal responsibility for it.
        /// <code>
        ///  &lt;author&gt;
        ///   &lt;time value="19910215"/&gt;
        ///   &lt;assignedAuthor&gt;
        ///    &lt;id extension="seven-01" root="2.16.840.1.113883.19.5"/&gt;
        ///    &lt;assignedPerson&gt;
        ///     &lt;name&gt;
        ///      &lt;prefix&gt;Dr.&lt;/prefix&gt;
        ///      &lt;given&gt;Henry&lt;/given&gt;
        ///      &lt;given&gt;K&lt;/given&gt;
        ///      &lt;family&gt;Seven&lt;/family&gt;
        ///      &lt;suffix&gt;MD&lt;/suffix&gt;
        ///     &lt;/name&gt;
        ///    &lt;/assignedPerson&gt;
        ///    &lt;representedOrganization&gt;
        ///     &lt;id root="2.16.840.1.113883.19.4" extension="R9301-33"/&gt;
        ///     &lt;name&gt;Community Health and Hospitals&lt;/name&gt;
        ///    &lt;/representedOrganization&gt;
        ///   &lt;/assignedAuthor&gt;
        ///  &lt;/author&gt;
        ///  &lt;dataEnterer&gt;
        ///   &lt;assignedEntity&gt;
        ///    &lt;id extension="salect" root="2.16.840.1.113883.19.5"/&gt;
        ///    &lt;assignedPerson&gt;
        ///     &lt;name&gt;
        ///      &lt;family&gt;Selector&lt;/family&gt;
        ///      &lt;given&gt;Sally&lt;/given&gt;
        ///      &lt;given&gt;A&lt;/given&gt;
        ///     &lt;/name&gt;
        ///    &lt;/assignedPerson&gt;
        ///   &lt;/assignedEntity&gt;
        ///  &lt;/dataEnterer&gt;
        ///  &lt;custodian&gt;
        ///   &lt;assignedCustodian&gt;
        ///    &lt;representedCustodianOrganization&gt;
        ///     &lt;id root="2.16.840.1.113883.19.5" extension="99999"/&gt;
        ///     &lt;name&gt;Good Health Clinic&lt;/name&gt;
        ///     &lt;addr&gt;
        ///      &lt;streetAddressLine&gt;17 Daws Rd.&lt;/streetAddressLine&gt;
        ///      &lt;city&gt;Blue Bell&lt;/city&gt;
        ///      &lt;state&gt;MA&lt;/state&gt;
        ///      &lt;postalCode&gt;02368&lt;/postalCode&gt;
        ///      &lt;country&gt;US&lt;/country&gt;
        ///     &lt;/addr&gt;
        ///    &lt;/representedCustodianOrganization&gt;
        ///   &lt;/assignedCustodian&gt;
        ///  &lt;/custodian&gt;
        ///  &lt;legalAuthenticator&gt;
        ///   &lt;time value="19910727"/&gt;
        ///   &lt;signatureCode code="S"/&gt;
        ///   &lt;assignedEntity&gt;
        ///    &lt;assignedPerson&gt;
        ///     &lt;name&gt;
        ///      &lt;title&gt;Dr.&lt;/title&gt;
        ///      &lt;prefix&gt;Dr.&lt;/prefix&gt;
        ///      &lt;given&gt;Henry&lt;/given&gt;
        ///      &lt;given&gt;K&lt;/given&gt;
        ///      &lt;family&gt;Seven&lt;/family&gt;
        ///      &lt;suffix&gt;MD&lt;/suffix&gt;
        ///     &lt;/name&gt;
        ///    &lt;/assignedPerson&gt;
        ///    &lt;representedOrganization&gt;
        ///     &lt;id extension="R9301-33" root="2.16.840.1.113883.19.4"/&gt;
        ///     &lt;name&gt;Community Health and Hospitals&lt;/name&gt;
        ///    &lt;/representedOrganization&gt;
        ///   &lt;/assignedEntity&gt;
        ///  &lt;/legalAuthenticator&gt;
        /// </code></para></remarks>
        [XmlIgnore]
        public MinoTia.HL7.RIM.Organization representedOrganization
        {
            // Reading this creates an empty Organization, so a read alone adds a
            // representedOrganization element; test _representedOrganization to check presence.
            get { return this._representedOrganization == null ? this._representedOrganization = new MinoTia.HL7.RIM.Organization() : this._representedOrganization; }
            set { this._representedOrganization = value; }
        }

        /// <summary>
        /// Order 9 makes this the last child element of assignedAuthor.
        /// </summary>
        [XmlElement(ElementName = "representedOrganization", Order = 9, Type = typeof(MinoTia.HL7.RIM.Organization), IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified), EditorBrowsable(EditorBrowsableState.Advanced), DataMember(Order=9, Name="representedOrganization")]
        public MinoTia.HL7.RIM.Organization _representedOrganization;
    }
}
