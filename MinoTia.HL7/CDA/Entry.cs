/*
 * Holds one CDA entry: typeCode and contextConductionInd attributes, then realmCode, typeId and
 * templateId elements, then clinical statement children. The serialized members are the public
 * underscore fields and the templateIds property, while the plain properties carry XmlIgnore and
 * only wrap them. Element Order values 0 to 11 fix the output sequence: realmCode, typeId,
 * templateId, then act through supply. Each statement property creates an empty object on first
 * read, so which children are written depends on which properties have been read or set.
 */
using System;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.ComponentModel;
using MinoTia.Types;
using MinoTia.HL7.ITS;
using MinoTia.HL7.RIM;

namespace MinoTia.HL7.CDA
{
	[Serializable()]
	[System.Runtime.Serialization.DataContract(Name="Entry", Namespace="urn:hl7-org:v3")]
	[System.Xml.Serialization.XmlType(TypeName="Entry")]
	[EditorBrowsable(EditorBrowsableState.Advanced)]
	public class Entry
	{
		/// <summary>
		/// XmlSerializer omits typeCode when it equals the DefaultValue, so COMP entries carry no
		/// typeCode attribute, and a missing attribute reads back as COMP through the initializer.
		/// </summary>
		[XmlAttribute(AttributeName="typeCode")]
		[System.Runtime.Serialization.DataMember(Name="typeCode")]
		[DefaultValue(x_ActRelationshipEntry.COMP)]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public x_ActRelationshipEntry _typeCode = x_ActRelationshipEntry.COMP;
		[XmlIgnore]
		public x_ActRelationshipEntry typeCode { get {return _typeCode;} set {_typeCode=value;} }

		/// <summary>
		/// Starts true but is written only while _contextConductionIndSpecified is true, because
		/// XmlSerializer pairs a member with the one named after it plus Specified.
		/// </summary>
		[XmlAttribute(AttributeName="contextConductionInd", DataType="boolean")]
		[System.Runtime.Serialization.DataMember(Name="contextConductionInd")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool _contextConductionInd = true;
		/// <summary>
		/// Indicates whether the outbound relationship from the act to the target act should 
		/// be conducted from the source act to the target act.
		/// This allows the inference of the value of the outbound relationship as specified in the 
		/// static model by the relatinship conductance indicator.
		/// </summary>
		[XmlIgnore]
		public bool contextConductionInd 
		{
			get {return _contextConductionInd; }
			// Setting through the property also raises the Specified flag so the value is emitted;
			// assigning _contextConductionInd directly leaves the flag as it was.
			set {_contextConductionInd = value; _contextConductionIndSpecified=true; }
		}
		[XmlIgnore]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[DefaultValue(true)]
		public bool _contextConductionIndSpecified;

		/// <summary>
		/// Backing list shared by templateId and templateIds; it stays null until the templateId
		/// setter or the templateIds getter creates it.
		/// </summary>
		private MinoTia.Types.Collection<II> _templateId;
		[XmlIgnore]
		public II templateId 
		{
			get 
			{
				// A null or empty list yields null, so callers can probe for a template without
				// creating the list.
				if(_templateId==null || _templateId.Count==0)return null;
				return _templateId[0];
			}
			set 
			{
				if(_templateId==null)_templateId = new Types.Collection<II>();
				// Assignment inserts at index 0 instead of replacing: setting A then B leaves [B,
				// A], and the getter then returns B.
				_templateId.Insert(0, value);
			}
		}

 		[XmlElement(ElementName="templateId", Order=2, Type=typeof(MinoTia.HL7.ITS.II))]
		[System.Runtime.Serialization.DataMember(Name="templateId", Order=2)]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public Collection<MinoTia.HL7.ITS.II> templateIds
		{
			get {
				// Created on read so the serializer and callers can add items without a null
				// check; an empty list writes no templateId elements.
				if(_templateId==null)_templateId = new Collection<II>();
				return _templateId;
			}
			set {_templateId=value;}
		}

		/// <summary>
		/// Written as the typeId element, though the field and property are named typeIdRoot.
		/// </summary>
		[XmlElement(ElementName="typeId", Order=1, Type=typeof(MinoTia.HL7.ITS.II))]
		[System.Runtime.Serialization.DataMember(Name="typeId", Order=1)]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public MinoTia.HL7.ITS.II _typeIdRoot;
		[XmlIgnore]
		public MinoTia.HL7.ITS.II typeIdRoot {get {return _typeIdRoot;} set {_typeIdRoot=value;}}

		/// <summary>
		/// Once any element member has an Order, XmlSerializer requires one on every element
		/// member, so a new element here needs one too.
		/// </summary>
		[XmlElement(ElementName="realmCode", Order=0, Type=typeof(MinoTia.HL7.ITS.CS))]
		[System.Runtime.Serialization.DataMember(Name="realmCode", Order=0)]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public MinoTia.HL7.ITS.CS _realmCode;
		[XmlIgnore]
		public MinoTia.HL7.ITS.CS realmCode {get {return _realmCode;} set {_realmCode=value;}}
		
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[XmlAttribute(AttributeName="nullFlavor")]
		[System.Runtime.Serialization.DataMember(Name="nullFlavor")]
		public string _nullFlavor;
		[XmlIgnore]
		public string nullFlavor {get {return _nullFlavor;} set {_nullFlavor=value;}}

		[XmlElement(ElementName="act", Type = typeof(Act), Order = 3, IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified)]
		[System.Runtime.Serialization.DataMember(Name="act", Order=3)]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public Act _act;
		[XmlIgnore]
		public Act act {get {if(_act==null)_act=new Act(); return _act;} set {_act=value;}}


		[XmlElement(ElementName="encounter", Type = typeof(Encounter), Order = 4, IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified)]
		[System.Runtime.Serialization.DataMember(Name="encounter", Order=4)]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public Encounter _encounter;
		[XmlIgnore]
		public Encounter encounter {get {if(_encounter==null)_encounter=new Encounter(); return _encounter;} set {_encounter=value;}}


		[XmlElement(ElementName="observation", Type = typeof(Observation), Order = 5, IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified)]
		[System.Runtime.Serialization.DataMember(Name="observation", Order=5)]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public Observation _observation;
		[XmlIgnore]
		public Observation observation {get {if(_observation==null)_observation=new Observation(); return _observation;} set {_observation=value;}}


		[XmlElement(ElementName="observationMedia", Type = typeof(ObservationMedia), Order = 6, IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified)]
		[System.Runtime.Serialization.DataMember(Name="observationMedia", Order=6)]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public ObservationMedia _observationMedia;
		[XmlIgnore]
		public ObservationMedia observationMedia {get {if(_observationMedia==null)_observationMedia=new ObservationMedia(); return _observationMedia;} set {_observationMedia=value;}}

	
		[XmlElement(ElementName="organizer", Type = typeof(Organizer), Order = 7, IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified)]
		[System.Runtime.Serialization.DataMember(Name="organizer", Order=7)]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public Organizer _organizer;
		[XmlIgnore]
		public Organizer organizer {get {if(_organizer==null)_organizer=new Organizer(); return _organizer;} set {_organizer=value;}}


		[XmlElement(ElementName="procedure", Type = typeof(Procedure), Order = 8, IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified)]
		[System.Runtime.Serialization.DataMember(Name="procedure", Order=8)]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public Procedure _procedure;
		[XmlIgnore]
		public Procedure procedure {get {if(_procedure==null)_procedure=new Procedure(); return _procedure;} set {_procedure=value;}}


		[XmlElement(ElementName="regionOfInterest", Type = typeof(RegionOfInterest), Order = 9, IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified)]
		[System.Runtime.Serialization.DataMember(Name="regionOfInterest", Order=9)]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public RegionOfInterest _regionOfInterest;
		[XmlIgnore]
		public RegionOfInterest regionOfInterest {get {if(_regionOfInterest==null)_regionOfInterest=new RegionOfInterest(); return _regionOfInterest;} set {_regionOfInterest=value;}}


		[XmlElement(ElementName="substanceAdministration", Type = typeof(SubstanceAdministration), Order = 10, IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified)]
		[System.Runtime.Serialization.DataMember(Name="substanceAdministration", Order=10)]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public SubstanceAdministration _substanceAdministration;
		[XmlIgnore]
		public SubstanceAdministration substanceAdministration {get {if(_substanceAdministration==null)_substanceAdministration=new SubstanceAdministration(); return _substanceAdministration;} set {_substanceAdministration=value;}}


		[XmlElement(ElementName="supply", Type = typeof(Supply), Order = 11, IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified)]
		[System.Runtime.Serialization.DataMember(Name="supply", Order=11)]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public Supply _supply;
		/// <summary>
		/// Last in the Order sequence; a statement added after supply needs an Order above 11.
		/// </summary>
		[XmlIgnore]
		public Supply supply {get {if(_supply==null)_supply=new Supply(); return _supply;} set {_supply=value;}}
	}
}
