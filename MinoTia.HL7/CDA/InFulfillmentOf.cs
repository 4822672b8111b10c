/*
 * Maps an inFulfillmentOf relationship to and from XML and data-contract form, with seven string
 * attributes and a single priorOrder child element. Identifying values that the sibling classes
 * hold as child elements, such as realmCode, typeId and templateId, are plain string attributes
 * here. Each public underscore field carries the serializer attributes, and its XmlIgnore property
 * wraps it.
 */
using System;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Runtime.Serialization;
using MinoTia.HL7.DataTypes;

namespace MinoTia.HL7.CDA 
{
	[Serializable]
	[EditorBrowsable(EditorBrowsableState.Advanced)]
	[DataContract(Namespace="urn:hl7-org:v3", Name="InFulfillmentOf")]
	[System.Xml.Serialization.XmlTypeAttribute(TypeName="InFulfillmentOf")]
	public class InFulfillmentOf
	{

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[XmlAttribute("type")]
		[DataMember(Name="type")]
		public string _type;

		[XmlIgnore]
		public string type
		{
			get
			{
				return this._type;
			}
			set
			{ 
				this._type = value; 
			}
		}
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[XmlAttribute("typeCode")]
		[DataMember(Name="typeCode")]
		public string _typeCode;

		[XmlIgnore]
		public string typeCode
		{
			get
			{
				return this._typeCode;
			}
			set
			{ 
				this._typeCode = value; 
			}
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[XmlAttribute("templateId")]
		[DataMember(Name="templateId")]
		public string _templateId;

		[XmlIgnore]
		public string templateId
		{
			get
			{
				return this._templateId;
			}
			set
			{ 
				this._templateId = value; 
			}
		}

		/// <summary>
		/// Unlike typeId in the other classes, these are two plain string attributes, so no II
		/// value or typeId element is involved.
		/// </summary>
		[XmlAttribute("typeIdRoot", DataType="string")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[DataMember(Name="typeIdRoot")]
		public string _typeIdRoot;

		[XmlIgnore]
		public string typeIdRoot
		{
			get
			{
				return this._typeIdRoot;
			}
			set
			{ 
				this._typeIdRoot = value; 
			}
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[XmlAttribute("typeIdExtension", DataType="string")]
		[DataMember(Name="typeIdExtension")]
		public string _typeIdExtension;

		[XmlIgnore]
		public string typeIdExtension
		{
			get
			{
				return this._typeIdExtension;
			}
			set
			{ 
				this._typeIdExtension = value; 
			}
		}

		[XmlAttribute("realmCode")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[DataMember(Name="realmCode")]
		public string _realmCode;

		[XmlIgnore]
		public string realmCode
		{
			get
			{
				return this._realmCode;
			}
			set
			{ 
				this._realmCode = value; 
			}
		}

		[XmlAttribute("nullFlavor")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[DataMember(Name="nullFlavor")]
		public string _nullFlavor;

		[XmlIgnore]
		public string nullFlavor
		{
			get
			{
				return this._nullFlavor;
			}
			set
			{ 
				this._nullFlavor = value; 
			}
		}

		/// <summary>
		/// priorOrder sets no Order. This is consistent while it is the only element member, but a
		/// second element that sets Order would require one here as well.
		/// </summary>
		[XmlElement(ElementName="priorOrder", Type=typeof(Order), IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[DataMember(Name="priorOrder")]
		public Order _priorOrder;

		[XmlIgnore]
		public Order priorOrder
		{
			get
			{
				if (this._priorOrder == null) this._priorOrder = new Order();
				return this._priorOrder;
			}
			set
			{ 
				this._priorOrder = value; 
			}
		}

		/// <summary>
		/// XmlSerializer calls this constructor before it reads attributes, so a document without
		/// type keeps ActRelationship. DataContractSerializer skips constructors and leaves _type
		/// null when the data omits it.
		/// </summary>
		public InFulfillmentOf()
		{
			this.type = "ActRelationship";
		}
	}
}
