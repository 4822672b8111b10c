using System;
using System.Xml;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Runtime.Serialization;
using MinoTia.HL7.ITS;
using MinoTia.Types;
namespace MinoTia.HL7.CDA
{
    /// <summary>Defines a relationship between the context of the CDA document (a child) and the place where the health record subject was born.</summary>
    [XmlType("Birthplace"), Serializable, EditorBrowsable(EditorBrowsableState.Advanced)]
    [DataContract(Namespace="urn:hl7-org:v3", Name="Birthplace")]
    public class Birthplace
    {
        /// <summary>
        /// A plain pass-through with no lazy creation; this starts as the default association value.
        /// </summary>
        [XmlIgnore]
        public string type
        {
            get { return this._type; }
            set { this._type = value; }
        }

        /// <summary>Identifies the type of association this participant has to the surrounding act.</summary>
        [DefaultValue("RoleHeir"), XmlAttribute("type"), EditorBrowsable(EditorBrowsableState.Advanced), DataMember(Name="type")]
        public string _type = "RoleHeir";

        [XmlIgnore]
        public string classCode
        {
            get { return this._classCode; }
            set { this._classCode = value; }
        }

        /// <summary>
        /// Each attribute in this class is written only when its string is not null.
        /// </summary>
        [XmlAttribute("classCode"), EditorBrowsable(EditorBrowsableState.Advanced), DataMember(Name="classCode")]
        public string _classCode;

        [XmlIgnore]
        public string templateId
        {
            get { return this._templateId; }
            set { this._templateId = value; }
        }

        [XmlAttribute("templateId"), EditorBrowsable(EditorBrowsableState.Advanced), DataMember(Name="templateId")]
        public string _templateId;

        [XmlIgnore]
        public string typeIdRoot
        {
            get { return this._typeIdRoot; }
            set { this._typeIdRoot = value; }
        }

        /// <summary>
        /// DataType string maps the value directly to xs:string with no conversion.
        /// </summary>
        [XmlAttribute("typeIdRoot", DataType="string"), EditorBrowsable(EditorBrowsableState.Advanced), DataMember(Name="typeIdRoot")]
        public string _typeIdRoot;

        [XmlIgnore]
        public string typeIdExtension
        {
            get { return this._typeIdExtension; }
            set { this._typeIdExtension = value; }
        }

        [XmlAttribute("typeIdExtension", DataType="string"), EditorBrowsable(EditorBrowsableState.Advanced), DataMember(Name="typeIdExtension")]
        public string _typeIdExtension;

        [XmlIgnore]
        public string realmCode
        {
            get { return this._realmCode; }
            set { this._realmCode = value; }
        }

        [XmlAttribute("realmCode"), EditorBrowsable(EditorBrowsableState.Advanced), DataMember(Name="realmCode")]
        public string _realmCode;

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

        /// <summary>A Birthplace element is a Place annotated with the type of association its containing element has to the Birthplace Place element.</summary>
        [XmlIgnore]
        public MinoTia.HL7.RIM.Place birthplace
        {
            // Reading birthplace creates an empty Place, which is then written as an empty
            // birthplace element; test _birthplace to check presence without creating it.
            get { return this._birthplace == null ? this._birthplace = new MinoTia.HL7.RIM.Place() : this._birthplace; }
            set { this._birthplace = value; }
        }

        /// <summary>A Birthplace element is a Place annotated with the type of association its containing element has to the Birthplace Place element.</summary>
        [XmlElement(ElementName = "birthplace", IsNullable = false, Type = typeof(MinoTia.HL7.RIM.Place), Form = System.Xml.Schema.XmlSchemaForm.Qualified), EditorBrowsable(EditorBrowsableState.Advanced), DataMember(Name="birthplace")]
        public MinoTia.HL7.RIM.Place _birthplace;
    }
}
