using System;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Runtime.Serialization;
using System.ComponentModel;
using System.Collections.Generic;
using MinoTia.Types;
using MinoTia.HL7.ITS;

namespace MinoTia.HL7.CDA
{
	/// <summary>
	/// Serialized both by XmlSerializer through the public underscore fields and as a data
	/// contract; the matching properties carry XmlIgnore so each value is written once, under the
	/// field's name.
	/// </summary>
	[XmlType( TypeName = "RecordTarget" )]
	[Serializable]
	[EditorBrowsable( EditorBrowsableState.Advanced )]
	[DataContract( Namespace="urn:hl7-org:v3", Name="RecordTarget" )]
	public class RecordTarget
	{
		/// <summary>
		/// Gets or sets the value for type attribute.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		[XmlAttribute( AttributeName="type" )]
		[DefaultValue( "Participation" )]
		[DataMember( Name="type" )]
		public string _type;

		/// <summary>
		/// Gets or sets the value for typeCode attribute.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		[XmlAttribute( AttributeName="typeCode" )]
		[DataMember( Name="typeCode" )]
		public string _typeCode;

		/// <summary>
		/// Gets or sets the value for contextControlCode attribute.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		[XmlAttribute( AttributeName="contextControlCode" )]
		[DataMember( Name="contextControlCode" )]
		public string _contextControlCode;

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
		/// Each field here is written as an XML attribute, so its value travels as a plain string
		/// and is not checked against any code list.
		/// </summary>
		[DataMember( Name="realmCode" )]
		[XmlAttribute( AttributeName="realmCode" )]
		/// <summary>
		/// Gets or sets the value for realmCode attribute. 
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public string _realmCode;

		[DataMember( Name="nullFlavor" )]
		[XmlAttribute( AttributeName="nullFlavor" )]
		/// <summary>
		/// Gets or sets the value for nullFlavor attribute. 
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public string _nullFlavor;

		/// <summary>
		/// The getter of patient creates an empty PatientRole on first read, so reading it before
		/// serialization makes the patientRole element appear even when nothing was set.
		/// </summary>
		[DataMember( Name="patientRole" )]
		/// <summary>
		/// Gets or sets the value for element patientRole. 
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		[XmlElement( Type=typeof( PatientRole ), ElementName="patientRole", IsNullable=false, Form=XmlSchemaForm.Qualified )]
		public PatientRole _patient = default(PatientRole);

		#region Public Properties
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

		[XmlIgnoreAttribute()]
		public string contextControlCode
		{
			get
			{
				return this._contextControlCode;
			}
			set
			{
				this._contextControlCode = value;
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

		/// <summary>
		/// Never returns null: a missing role is replaced by a new PatientRole and kept, so later
		/// reads see the same instance.
		/// </summary>
		[XmlIgnoreAttribute()]
		public PatientRole patient
		{
			get
			{
				if (_patient == null)
					_patient = new PatientRole();
				return _patient;
			}
			set
			{
				_patient = value;
			}
		}
		#endregion
	}

	/// <summary>
	/// Plain list with no extra rules; order and duplicates are kept as added.
	/// </summary>
	[EditorBrowsable( EditorBrowsableState.Advanced )]
	[Serializable]
	public class RecordTargetCollection
	: List<RecordTarget>
	{
	}
}
