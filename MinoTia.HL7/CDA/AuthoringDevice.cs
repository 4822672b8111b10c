/*
 * Holds the attributes and child elements of a CDA authoring device so they can be written by both
 * the XML serializer and the data-contract serializer. Each value lives in a public field that
 * carries its XmlAttribute or XmlElement mapping and a DataMember, so both serializers read and
 * write the fields directly. The public properties are marked XmlIgnore and only wrap those fields
 * for code. Getters for the element members create an empty object when the field is null, so
 * reading one on a fresh instance makes that element appear in later output.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Runtime.Serialization;
using System.ComponentModel;
using MinoTia.Types;
using MinoTia.HL7.ITS;

namespace MinoTia.HL7.CDA
{
	/// <summary>
	/// None of the DataMember attributes set Order, so the data-contract serializer writes these
	/// members in alphabetical order of their names rather than in declaration order. The
	/// DefaultValue of "Device" on _type only makes the XML serializer leave the attribute out when
	/// the field holds that value. The field itself starts as null, so a new instance writes no
	/// type attribute until one is set.
	/// </summary>
	[XmlType( TypeName = "AuthoringDevice" )]
	[Serializable]
	[EditorBrowsable( EditorBrowsableState.Advanced )]
	[DataContract( Namespace="urn:hl7-org:v3", Name="AuthoringDevice" )]
	public class AuthoringDevice
	{
		/// <summary>
		/// Gets or sets the value for type attribute.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		[XmlAttribute( AttributeName="type" )]
		[DefaultValue( "Device" )]
		[DataMember( Name="type" )]
		public string _type;

		/// <summary>
		/// Gets or sets the value for classCode attribute.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		[XmlAttribute( AttributeName="classCode" )]
		[DataMember( Name="classCode" )]
		public string _classCode;

		/// <summary>
		/// Gets or sets the value for determinerCode attribute.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		[XmlAttribute( AttributeName="determinerCode" )]
		[DataMember( Name="determinerCode" )]
		public string _determinerCode;

		/// <summary>
		/// Gets or sets the value for templateId attribute. 
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		[XmlAttribute( AttributeName="templateId" )]
		[DataMember( Name="templateId" )]
		public string _templateId;

		/// <summary>
		/// Gets or sets the value for typeIdRoot attribute. 
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		[XmlAttribute
(
	AttributeName="typeIdRoot",
	DataType="string"
)]
		[DataMember( Name="typeIdRoot" )]
		public string _typeIdRoot;

		/// <summary>
		/// Gets or sets the value for typeIdExtension attribute. 
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		[XmlAttribute
(
	AttributeName="typeIdExtension",
	DataType="string"
)]
		[DataMember( Name="typeIdExtension" )]
		public string _typeIdExtension = default(string);

		/// <summary>
		/// A null string leaves the realmCode attribute out of the XML entirely, and the same holds
		/// for every string attribute field in this class.
		/// </summary>
		[XmlAttribute( AttributeName="realmCode" )]
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		[DataMember( Name="realmCode" )]
		/// <summary>
		/// Gets or sets the value for realmCode attribute. 
		/// </summary>
		public string _realmCode;

		/// <summary>
		/// Setting nullFlavor does not clear or suppress the element fields below; they are still
		/// written whenever they are non-null.
		/// </summary>
		[XmlAttribute( AttributeName="nullFlavor" )]
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		[DataMember( Name="nullFlavor" )]
		/// <summary>
		/// Gets or sets the value for nullFlavor attribute. 
		/// </summary>
		public string _nullFlavor;

		/// <summary>
		/// IsNullable=false means a null _code is simply omitted rather than written as a nil
		/// element. Form=Qualified places the element in the namespace of the enclosing type.
		/// </summary>
		[DataMember( Name="code" )]
		[XmlElement( Type=typeof( CE ), ElementName="code", IsNullable=false, Form=XmlSchemaForm.Qualified )]
		/// <summary>
		/// Gets or sets the value for element code. 
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public CE _code = default(CE);

		[EditorBrowsable( EditorBrowsableState.Advanced )]
		[XmlElement( Type=typeof( SC ), ElementName="manufacturerModelName", IsNullable=false, Form=XmlSchemaForm.Qualified )]
		[DataMember( Name="manufacturerModelName" )]
		/// <summary>
		/// Gets or sets the value for element manufacturerModelName. 
		/// </summary>
		public SC _manufacturerModelName = default(SC);

		[DataMember( Name="softwareName" )]
		[XmlElement( Type=typeof( SC ), ElementName="softwareName", IsNullable=false, Form=XmlSchemaForm.Qualified )]
		/// <summary>
		/// Gets or sets the value for element softwareName. 
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public SC _softwareName = default(SC);

		/// <summary>
		/// Because the field uses XmlElement and not XmlArray, each MaintainedEntity is written as
		/// its own maintainer element directly under the device, with no wrapping element.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		[XmlElement( Type=typeof( MaintainedEntity ), ElementName="maintainer", IsNullable=false, Form=XmlSchemaForm.Qualified )]
		[DataMember( Name="maintainer" )]
		public Collection< MaintainedEntity > _maintainerCollection;

		#region Public Properties
		/// <summary>
		/// Every property in this region is marked XmlIgnore because the XML serializer also maps
		/// public properties. Without it, each value would be mapped a second time alongside its
		/// field.
		/// </summary>
		[XmlIgnoreAttribute()]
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

		[XmlIgnoreAttribute()]
		public string classCode
		{
			get
			{
				return this._classCode;
			}
			set
			{
				this._classCode = value;
			}
		}

		[XmlIgnoreAttribute()]
		public string determinerCode
		{
			get
			{
				return this._determinerCode;
			}
			set
			{
				this._determinerCode = value;
			}
		}

		[XmlIgnoreAttribute()]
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

		[XmlIgnoreAttribute()]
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

		[XmlIgnoreAttribute()]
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

		[XmlIgnoreAttribute()]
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

		[XmlIgnoreAttribute()]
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
        [XmlIgnore]
        public CE code
        {
            get
            {
                // Casting to object forces a reference comparison, so any == operator that CE
                // defines is bypassed for this null test. Reading code on a new instance therefore
                // stores an empty CE, which is then serialized as an empty code element.
                if ( (object)this._code == null )
                    this._code = new CE();
                return this._code;
            }
            set
            {
                // Null is accepted and removes the element from output, until the getter is read
                // again and puts an empty CE back.
                this._code = value;
            }
        }
        [XmlIgnore]
        public SC manufacturerModelName
        {
            get
            {
                if ( (object)this._manufacturerModelName == null )
                    this._manufacturerModelName = new SC();
                return this._manufacturerModelName;
            }
            set
            {
                this._manufacturerModelName = value;
            }
        }
        [XmlIgnore]
        public SC softwareName
        {
            get
            {
                if ( (object)this._softwareName == null )
                    this._softwareName = new SC();
                return this._softwareName;
            }
            set
            {
                this._softwareName = value;
            }
        }
        [XmlIgnore]
        public Collection<MaintainedEntity> maintainerCollection
        {
            get
            {
                // The collection is created on first read, so callers can Add to
                // maintainerCollection without a null check. If it stays empty, no maintainer
                // elements are written.
                if ( this._maintainerCollection == null )
                    this._maintainerCollection = new Collection< MaintainedEntity >();
                return this._maintainerCollection;
            }
            set
            {
                // Assigning null is allowed; the next read replaces it with a new empty
                // collection.
                this._maintainerCollection = value;
            }
        }
        #endregion
	}
}
