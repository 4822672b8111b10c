/*
 * Holds one caption element of CDA narrative text for XML serialization. The serializer reads and
 * writes the public double-underscore fields, which carry the attribute and element mappings. The
 * same-named properties are ignored by the serializer and only pass values through for application
 * code. Child elements are kept in one collection per element kind, and plain text content goes to
 * __Value. Each collection property creates an empty collection the first time it is read, so
 * callers can add items without a null check; until then, or until the serializer fills them, the
 * fields stay null.
 */
namespace MinoTia.HL7.CDA {
	using System;
	using System.Xml.Serialization;
	using Types;
	using System.ComponentModel;
	
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlRootAttribute(ElementName="caption",IsNullable=false)]
	public class caption {
		
		/// <summary>
		/// XML Schema type ID, which requires the value to be a name that is unique within the
		/// whole document, so other elements can refer to it.
		/// </summary>
		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName="ID",
			DataType="ID")]
		[System.Runtime.Serialization.DataMemberAttribute(Name="ID")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public string __ID;
		
		/// <summary>
		/// A single token (NMTOKEN), so the value may not contain whitespace.
		/// </summary>
		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName="language",
			DataType="NMTOKEN")]
		[System.Runtime.Serialization.DataMemberAttribute(Name="language")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public string __language;
		
		/// <summary>
		/// NMTOKENS holds a whitespace-separated list of tokens in one string; nothing here splits
		/// or checks it.
		/// </summary>
		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName="styleCode",
			DataType="NMTOKENS")]
		[System.Runtime.Serialization.DataMemberAttribute(Name="styleCode")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public string __styleCode;
		
		/// <summary>
		/// One entry per linkHtml child. The order of linkHtml children among themselves is kept,
		/// but their position relative to sub, sup, footnote or footnoteRef children or to the text
		/// is not recorded in this object.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute(Type=typeof(linkHtml),
			ElementName="linkHtml",
			IsNullable=false,
			Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
		[System.Runtime.Serialization.DataMemberAttribute(Name="linkHtml")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public MinoTia.Types.Collection<MinoTia.HL7.CDA.linkHtml> __linkHtmlCollection;
		
		/// <summary>
		/// sub and sup children are stored only as their plain string content.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute(Type=typeof(string),
			ElementName="sub",
			IsNullable=false,
			Form=System.Xml.Schema.XmlSchemaForm.Qualified,
			DataType="string")]
		[System.Runtime.Serialization.DataMemberAttribute(Name="sub")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public MinoTia.Types.Collection<string> __subCollection;
		
		[System.Xml.Serialization.XmlElementAttribute(Type=typeof(string),
			ElementName="sup",
			IsNullable=false,
			Form=System.Xml.Schema.XmlSchemaForm.Qualified,
			DataType="string")]
		[System.Runtime.Serialization.DataMemberAttribute(Name="sup")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public MinoTia.Types.Collection<string> __supCollection;
		
		[System.Xml.Serialization.XmlElementAttribute(Type=typeof(footnote),
			ElementName="footnote",
			IsNullable=false,
			Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
		[System.Runtime.Serialization.DataMemberAttribute(Name="footnote")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public MinoTia.Types.Collection<footnote> __footnoteCollection;
		
		[System.Xml.Serialization.XmlElementAttribute(Type=typeof(footnoteRef),
			ElementName="footnoteRef",
			IsNullable=false,
			Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
		[System.Runtime.Serialization.DataMemberAttribute(Name="footnoteRef")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public MinoTia.Types.Collection<footnoteRef> __footnoteRefCollection;
		
		/// <summary>
		/// Text content of the element is mapped here rather than to a child element; with mixed
		/// content this field holds only the text, apart from the child collections.
		/// </summary>
		[System.Xml.Serialization.XmlTextAttribute(DataType="string")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public string __Value;
		
		/// <summary>
		/// The properties carry XmlIgnore so each value is written once, through its field; they
		/// add no checks of their own.
		/// </summary>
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
		public MinoTia.Types.Collection<linkHtml> linkHtmlCollection {
			get {
				// A get sets the field, so after the first read __linkHtmlCollection is no longer
				// null; assigning null through the setter is undone by the next get.
				if (__linkHtmlCollection == null) __linkHtmlCollection = new MinoTia.Types.Collection<linkHtml>();
				return this.__linkHtmlCollection;
			}
			set { this.__linkHtmlCollection = value;  }
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public MinoTia.Types.Collection<string> subCollection {
			get {
				if (__subCollection == null) __subCollection = new MinoTia.Types.Collection<string>();
				return this.__subCollection;
			}
			set { this.__subCollection = value;  }
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public MinoTia.Types.Collection<string> supCollection {
			get {
				if (__supCollection == null) __supCollection = new MinoTia.Types.Collection<string>();
				return this.__supCollection;
			}
			set { this.__supCollection = value;  }
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public MinoTia.Types.Collection<footnote> footnoteCollection {
			get {
				if (__footnoteCollection == null) __footnoteCollection = new MinoTia.Types.Collection<footnote>();
				return this.__footnoteCollection;
			}
			set { this.__footnoteCollection = value;  }
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public MinoTia.Types.Collection<footnoteRef> footnoteRefCollection {
			get {
				if (__footnoteRefCollection == null) __footnoteRefCollection = new MinoTia.Types.Collection<footnoteRef>();
				return this.__footnoteRefCollection;
			}
			set { this.__footnoteRefCollection = value;  }
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public string Value {
			get { return this.__Value; }
			set { this.__Value = value;  }
		}
	}
}
