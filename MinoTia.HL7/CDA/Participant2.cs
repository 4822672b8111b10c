/*
 * Models a CDA participant entry for XML and data-contract serialization, with attribute fields
 * and an ordered sequence of child elements, plus a list type for holding several entries. The
 * public fields carry the serialization mappings, and the XmlIgnore properties wrap them, creating
 * an empty element or collection whenever the field is null. Order values on both XmlElement and
 * DataMember fix the written sequence as realmCode, typeId, templateId, time, awarenessCode,
 * participantRole.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Runtime.Serialization;
using System.Collections.Generic;
using dt = MinoTia.HL7.ITS;
using System.ComponentModel;
using MinoTia.Types;
using MinoTia;
using MinoTia.HL7.ITS;

namespace MinoTia.HL7.CDA
{
	[XmlType( TypeName = "Participant2" )]
	[Serializable]
	[EditorBrowsable( EditorBrowsableState.Advanced )]
	[DataContract( Namespace="urn:hl7-org:v3", Name="Participant2" )]
	public class Participant2
	{
		[DataMember( Name="nullFlavor" )]
		[XmlAttribute( AttributeName="nullFlavor" )]
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public string _nullFlavor;
		
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		[XmlAttribute( AttributeName="typeCode" )]
		[DataMember( Name="typeCode" )]
		public ParticipationType _typeCode;

		/// <summary>
		/// The DefaultValue makes the XML serializer omit this attribute when the field equals
		/// OverridingPropagating. It does not assign that value, so a new instance holds whatever
		/// default its type has.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		[XmlAttribute( AttributeName="contextControlCode" )]
		[DefaultValue( (ContextControl) dt.ContextControl.OverridingPropagating )]
		[DataMember( Name="contextControlCode" )]
		public ContextControl _contextControlCode;

		/// <summary>
		/// Once any element member of a class sets Order, the XML serializer requires an Order on
		/// every element member. A new element field added here therefore needs its own number,
		/// which also fixes where it appears in the sequence.
		/// </summary>
		[DataMember( Order = 0, Name="realmCode" )]
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		[XmlElement( Type=typeof( CS ), ElementName="realmCode", Order=0 )]
		public Collection<CS> _realmCodeCollection;
		
		[XmlElement( ElementName="typeId", Order=1 )]
		[DataMember( Order = 1, Name="typeId" )]
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public II _typeId = default( II );

		[EditorBrowsable( EditorBrowsableState.Advanced )]
		[DataMember( Order = 2, Name="templateId" )]
		[XmlElement( Type=typeof( II ), ElementName="templateId", Order=2 )]
		public Collection<II> _templateIdCollection;
		
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		[DataMember( Order = 3, Name="time" )]
		[XmlElement( Type=typeof( IVL_TS ), ElementName="time", Form=System.Xml.Schema.XmlSchemaForm.Qualified, Order=3 )]
		public IVL_TS _time = default( IVL_TS );

		[XmlElement( Type=typeof( CE ), ElementName="awarenessCode", Form=System.Xml.Schema.XmlSchemaForm.Qualified, Order=4 )]
		[DataMember( Order = 4, Name="awarenessCode" )]
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public CE _awarenessCode = default( CE );

		/// <summary>
		/// Unlike the fields above, this one has no initializer, but it still starts as null; it is
		/// omitted from output until it is set or the property is read.
		/// </summary>
		[XmlElement( Type=typeof( ParticipantRole ), ElementName="participantRole", Form=System.Xml.Schema.XmlSchemaForm.Qualified, Order=5 )]
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		[DataMember( Order = 5, Name="participantRole" )]
		public ParticipantRole _participantRole;

		#region Public Properties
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

		[XmlIgnoreAttribute()]
		public ParticipationType typeCode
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
		public ContextControl contextControlCode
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

        [XmlIgnore]
        public Collection<CS> realmCodeCollection
        {
            get
            {
                // Created on first read, so realm codes can be added without a null check. Each CS
                // item is written as a separate realmCode element at the head of the sequence.
                if ( this._realmCodeCollection == null )
                    this._realmCodeCollection = new Collection< CS >();
                return this._realmCodeCollection;
            }
            set
            {
                this._realmCodeCollection = value;
            }
        }
        [XmlIgnore]
        public II typeId
        {
            get
            {
                // The object cast makes this a reference null test that skips any == operator
                // defined by II.
                if ( (object)this._typeId == null )
                    this._typeId = new II();
                return this._typeId;
            }
            set
            {
                this._typeId = value;
            }
        }
        [XmlIgnore]
        public Collection<II> templateIdCollection
        {
            get
            {
                if ( this._templateIdCollection == null )
                    this._templateIdCollection = new Collection< II >();
                return this._templateIdCollection;
            }
            set
            {
                this._templateIdCollection = value;
            }
        }
        [XmlIgnore]
        public IVL_TS time
        {
            get
            {
                // Reading time on a new instance stores an empty IVL_TS, which is then written as
                // an empty time element.
                if ( (object)this._time == null )
                    this._time = new IVL_TS();
                return this._time;
            }
            set
            {
                this._time = value;
            }
        }
        [XmlIgnore]
        public CE awarenessCode
        {
            get
            {
                if ( (object)this._awarenessCode == null )
                    this._awarenessCode = new CE();
                return this._awarenessCode;
            }
            set
            {
                this._awarenessCode = value;
            }
        }
        [XmlIgnore]
        public ParticipantRole participantRole
        {
            get
            {
                // Reading participantRole on a new instance creates an empty ParticipantRole, and
                // the serializers then write it as an empty participantRole element.
                if ( this._participantRole == null )
                    this._participantRole = new ParticipantRole();
                return this._participantRole;
            }
            set
            {
                this._participantRole = value;
            }
        }
        #endregion
	}

	/// <summary>
	/// Adds no members to List&lt;Participant2&gt;; it provides a named, Serializable list type for
	/// holding several participants.
	/// </summary>
	[EditorBrowsable( EditorBrowsableState.Advanced )]
	[Serializable]
	public class Participant2Collection
	: List<Participant2>
	{
	}
}
