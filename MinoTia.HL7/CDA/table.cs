/*
 * Holds one CDA narrative table for XML serialization, with attributes and parts like those of an
 * HTML table. It has attributes for summary, sizing, borders and spacing, an optional caption,
 * column definitions as col or colgroup entries, an optional thead and tfoot, and a list of tbody
 * sections. The serializer reads and fills the public fields. The properties are ignored by the
 * serializer; they either pass values through, raise the Specified flag for frame and rules, or
 * create a missing child on first read. Because the single-valued children caption, thead and
 * tfoot are also created on read, merely reading them changes what is written out.
 */
namespace MinoTia.HL7.CDA {
	using System;
	using System.Xml.Serialization;
	using Types;
	using System.ComponentModel;
	
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlRootAttribute(ElementName="table",IsNullable=false)]
	public class table {
		
		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName="ID",
			DataType="ID")]
		[System.Runtime.Serialization.DataMemberAttribute(Name="ID")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public string __ID;
		
		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName="language",
			DataType="NMTOKEN")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[System.Runtime.Serialization.DataMemberAttribute(Name="language")]
		public string __language;
		
		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName="styleCode",
			DataType="NMTOKENS")]
		[System.Runtime.Serialization.DataMemberAttribute(Name="styleCode")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public string __styleCode;
		
		/// <summary>
		/// summary, width, border, cellspacing and cellpadding stay raw strings; no units or
		/// numbers are parsed here.
		/// </summary>
		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName="summary",
			DataType="string")]
		[System.Runtime.Serialization.DataMemberAttribute(Name="summary")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public string __summary;
		
		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName="width",
			DataType="string")]
		[System.Runtime.Serialization.DataMemberAttribute(Name="width")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public string __width;
		
		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName="border",
			DataType="string")]
		[System.Runtime.Serialization.DataMemberAttribute(Name="border")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public string __border;
		
		/// <summary>
		/// frame and rules are optional: each is written only while its Specified flag is true, and
		/// XmlSerializer sets that flag when it reads the attribute in.
		/// </summary>
		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName="frame")]
		[System.Runtime.Serialization.DataMemberAttribute(Name="frame")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public MinoTia.HL7.ITS.frame __frame;
		
		/// <summary>
		/// The frame setter sets this flag; a direct write to __frame does not, so a value stored
		/// that way would be left out of the output.
		/// </summary>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool __frameSpecified;
		
		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName="rules")]
		[System.Runtime.Serialization.DataMemberAttribute(Name="rules")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public MinoTia.HL7.ITS.rules __rules;
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool __rulesSpecified;
		
		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName="cellspacing",
			DataType="string")]
		[System.Runtime.Serialization.DataMemberAttribute(Name="cellspacing")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public string __cellspacing;
		
		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName="cellpadding",
			DataType="string")]
		[System.Runtime.Serialization.DataMemberAttribute(Name="cellpadding")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public string __cellpadding;
		
		/// <summary>
		/// A single optional child, not a collection; when this field is null, no caption element
		/// is written.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute(Type=typeof(caption),
			ElementName="caption",
			IsNullable=false,
			Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
		[System.Runtime.Serialization.DataMemberAttribute(Name="caption")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public caption __caption;
		
		/// <summary>
		/// col and colgroup are kept in separate lists, so how they were interleaved in the source
		/// is not recorded here.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute(Type=typeof(col),
			ElementName="col",
			IsNullable=false,
			Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
		[System.Runtime.Serialization.DataMemberAttribute(Name="col")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public MinoTia.Types.Collection<col> __colCollection;
		
		[System.Xml.Serialization.XmlElementAttribute(Type=typeof(colgroup),
			ElementName="colgroup",
			IsNullable=false,
			Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
		[System.Runtime.Serialization.DataMemberAttribute(Name="colgroup")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public MinoTia.Types.Collection<colgroup> __colgroupCollection;
		
		/// <summary>
		/// thead and tfoot are single optional children, while tbody is a list so that several body
		/// sections can be held.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute(Type=typeof(thead),
			ElementName="thead",
			IsNullable=false,
			Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
		[System.Runtime.Serialization.DataMemberAttribute(Name="thead")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public thead __thead;
		
		[System.Xml.Serialization.XmlElementAttribute(Type=typeof(tfoot),
			ElementName="tfoot",
			IsNullable=false,
			Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
		[System.Runtime.Serialization.DataMemberAttribute(Name="tfoot")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public tfoot __tfoot;
		
		[System.Xml.Serialization.XmlElementAttribute(Type=typeof(tbody),
			ElementName="tbody",
			IsNullable=false,
			Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
		[System.Runtime.Serialization.DataMemberAttribute(Name="tbody")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public MinoTia.Types.Collection<tbody> __tbodyCollection;
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public string ID {
			get { return this.__ID; }
			set { this.__ID = value;  }
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public string language {
			get { return this.__language; }
			set { this.__language = value;  }
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public string styleCode {
			get { return this.__styleCode; }
			set { this.__styleCode = value;  }
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public string summary {
			get { return this.__summary; }
			set { this.__summary = value;  }
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public string width {
			get { return this.__width; }
			set { this.__width = value;  }
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public string border {
			get { return this.__border; }
			set { this.__border = value;  }
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public MinoTia.HL7.ITS.frame frame {
			get {
				return this.__frame;
			}
			set {
				this.__frame = value;
				// Assigning through the property marks frame as present, even when the value
				// assigned equals the field's current value.
				this.__frameSpecified = true;
			}
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public MinoTia.HL7.ITS.rules rules {
			get {
				return this.__rules;
			}
			set {
				this.__rules = value;
				// The same rule applies to rules: setting it through the property means it will be
				// written.
				this.__rulesSpecified = true;
			}
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public string cellspacing {
			get { return this.__cellspacing; }
			set { this.__cellspacing = value;  }
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public string cellpadding {
			get { return this.__cellpadding; }
			set { this.__cellpadding = value;  }
		}
		
		/// <summary>
		/// Unlike the field, this getter never returns null. With no caption it stores a new empty
		/// one, which is then serialized as an empty caption element, so test __caption for null to
		/// see whether a caption exists without adding one.
		/// </summary>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public caption caption {
			get {
				if (__caption == null) __caption = new caption();
				return this.__caption;
			}
			set { this.__caption = value;  }
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public MinoTia.Types.Collection<col> colCollection {
			get {
				if (__colCollection == null) __colCollection = new MinoTia.Types.Collection<col>();
				return this.__colCollection;
			}
			set { this.__colCollection = value;  }
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public MinoTia.Types.Collection<colgroup> colgroupCollection {
			get {
				if (__colgroupCollection == null) __colgroupCollection = new MinoTia.Types.Collection<colgroup>();
				return this.__colgroupCollection;
			}
			set { this.__colgroupCollection = value;  }
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public thead thead {
			get {
				// Same create-on-read rule as caption: reading thead, for example to check its
				// rows, leaves an empty thead in the table from then on.
				if (__thead == null) __thead = new thead();
				return this.__thead;
			}
			set { this.__thead = value;  }
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public tfoot tfoot {
			get {
				// tfoot behaves the same way. Setting it to null removes it, but the next read
				// creates it again.
				if (__tfoot == null) __tfoot = new tfoot();
				return this.__tfoot;
			}
			set { this.__tfoot = value;  }
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public MinoTia.Types.Collection<tbody> tbodyCollection {
			get {
				// Reading this creates an empty list if none exists; an empty list writes no tbody
				// elements, unlike an empty thead or tfoot object.
				if (__tbodyCollection == null) __tbodyCollection = new MinoTia.Types.Collection<tbody>();
				return this.__tbodyCollection;
			}
			set { this.__tbodyCollection = value;  }
		}
	}
}
