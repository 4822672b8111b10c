/*
 * Maps an HL7 RIM language-communication record onto XML and data-contract serialization. Type,
 * template, type-id, realm and null-flavor data are plain string attributes, and four coded or
 * boolean values are child elements. Public underscore fields are the serialized members.
 * Same-named XmlIgnore properties wrap them, with lazy creation for the element types.
 * LanguageCommunicationCollection is a List subclass for holding several records.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Runtime.Serialization;
namespace MinoTia.HL7.RIM {
	[DataContract(Namespace = "urn:hl7-org:v3", Name = "LanguageCommunication")]
	[XmlType(TypeName = "LanguageCommunication")]
	[EditorBrowsable(EditorBrowsableState.Advanced)]
	[Serializable]
	public class LanguageCommunication {
	    /// <summary>
	    /// DefaultValue does not assign anything: the field starts null and stays null after
	    /// reading XML without a type attribute. XmlSerializer skips writing the attribute when it
	    /// is null or equals "LanguageCommunication".
	    /// </summary>
	    [XmlAttribute(AttributeName = "type"), DefaultValue("LanguageCommunication"), EditorBrowsable(EditorBrowsableState.Advanced)]
	    [DataMember(Name = "type")]
	    public string _type;
	    [XmlAttribute(AttributeName = "templateId"), EditorBrowsable(EditorBrowsableState.Advanced)]
	    [DataMember(Name = "templateId")]
	    public string _templateId;
	    /// <summary>
	    /// Type identifier data is flattened into two string attributes, typeIdRoot and
	    /// typeIdExtension, rather than a nested element. DataType string adds no conversion.
	    /// </summary>
	    [XmlAttribute(AttributeName = "typeIdRoot", DataType = "string"), EditorBrowsable(EditorBrowsableState.Advanced)]
	    [DataMember(Name = "typeIdRoot")]
	    public string _typeIdRoot;
	    [XmlAttribute(AttributeName = "typeIdExtension", DataType = "string"), EditorBrowsable(EditorBrowsableState.Advanced)]
	    [DataMember(Name = "typeIdExtension")]
	    public string _typeIdExtension;
	    [XmlAttribute(AttributeName = "realmCode"), EditorBrowsable(EditorBrowsableState.Advanced)]
	    [DataMember(Name = "realmCode")]
	    public string _realmCode;
	    [XmlAttribute(AttributeName = "nullFlavor"), EditorBrowsable(EditorBrowsableState.Advanced)]
	    [DataMember(Name = "nullFlavor")]
	    public string _nullFlavor;
	    /// <summary>
	    /// No member sets Order, so XmlSerializer uses its own member discovery order.
	    /// DataContractSerializer sorts unordered members alphabetically, beginning languageCode,
	    /// modeCode, nullFlavor, preferenceInd, proficiencyLevelCode.
	    /// </summary>
	    [XmlElement(ElementName = "languageCode", Type = typeof(MinoTia.HL7.ITS.CS), IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified), EditorBrowsable(EditorBrowsableState.Advanced)]
	    [DataMember(Name = "languageCode")]
	    public MinoTia.HL7.ITS.CS _languageCode;
	    [XmlElement(ElementName = "modeCode", Type = typeof(MinoTia.HL7.ITS.CE), IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified), EditorBrowsable(EditorBrowsableState.Advanced)]
	    [DataMember(Name = "modeCode")]
	    public MinoTia.HL7.ITS.CE _modeCode;
	    [XmlElement(ElementName = "proficiencyLevelCode", Type = typeof(MinoTia.HL7.ITS.CE), IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified), EditorBrowsable(EditorBrowsableState.Advanced)]
	    [DataMember(Name = "proficiencyLevelCode")]
	    public MinoTia.HL7.ITS.CE _proficiencyLevelCode;
	    [XmlElement(ElementName = "preferenceInd", Type = typeof(MinoTia.HL7.ITS.BL), IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified), EditorBrowsable(EditorBrowsableState.Advanced)]
	    [DataMember(Name = "preferenceInd")]
	    public MinoTia.HL7.ITS.BL _preferenceInd;
	    #region type
	    [XmlIgnore]
	    public string type {
	        get {
	            return _type;
	        } set {
	            _type = value;
	        }
	    }
	    #endregion
	    #region templateId
	    [XmlIgnore]
	    public string templateId {
	        get {
	            return _templateId;
	        } set {
	            _templateId = value;
	        }
	    }
	    #endregion
	    #region typeIdRoot
	    [XmlIgnore]
	    public string typeIdRoot {
	        get {
	            return _typeIdRoot;
	        } set {
	            _typeIdRoot = value;
	        }
	    }
	    #endregion
	    #region typeIdExtension
	    [XmlIgnore]
	    public string typeIdExtension {
	        get {
	            return _typeIdExtension;
	        } set {
	            _typeIdExtension = value;
	        }
	    }
	    #endregion
	    #region realmCode
	    [XmlIgnore]
	    public string realmCode {
	        get {
	            return _realmCode;
	        } set {
	            _realmCode = value;
	        }
	    }
	    #endregion
	    #region nullFlavor
	    [XmlIgnore]
	    public string nullFlavor {
	        get {
	            return _nullFlavor;
	        } set {
	            _nullFlavor = value;
	        }
	    }
	    #endregion
	    #region languageCode
	    [XmlIgnore]
	    public MinoTia.HL7.ITS.CS languageCode {
	        get {
	            // Reading languageCode creates an empty CS, which will then be written as a
	            // languageCode element.
	            if (_languageCode == null) _languageCode = new MinoTia.HL7.ITS.CS(); return _languageCode;
	        } set {
	            _languageCode = value;
	        }
	    }
	    #endregion
	    #region modeCode
	    [XmlIgnore]
	    public MinoTia.HL7.ITS.CE modeCode {
	        get {
	            if (_modeCode == null) _modeCode = new MinoTia.HL7.ITS.CE(); return _modeCode;
	        } set {
	            _modeCode = value;
	        }
	    }
	    #endregion
	    #region proficiencyLevelCode
	    [XmlIgnore]
	    public MinoTia.HL7.ITS.CE proficiencyLevelCode {
	        get {
	            if (_proficiencyLevelCode == null) _proficiencyLevelCode = new MinoTia.HL7.ITS.CE(); return _proficiencyLevelCode;
	        } set {
	            _proficiencyLevelCode = value;
	        }
	    }
	    #endregion
	    #region preferenceInd
	    [XmlIgnore]
	    public MinoTia.HL7.ITS.BL preferenceInd {
	        get {
	            // The first read stores a new BL, so preferenceInd is serialized from then on.
	            // Check _preferenceInd to test whether the value was set.
	            if (_preferenceInd == null) _preferenceInd = new MinoTia.HL7.ITS.BL(); return _preferenceInd;
	        } set {
	            _preferenceInd = value;
	        }
	    }
	    #endregion
	}
	#region Collections
	/// <summary>
	/// A List of LanguageCommunication with only a parameterless constructor, marked Serializable
	/// so the list and its items serialize as fields.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Advanced)]
	[Serializable]
	public class LanguageCommunicationCollection : List<LanguageCommunication> {
	    public LanguageCommunicationCollection() {}
	}
	#endregion
}
