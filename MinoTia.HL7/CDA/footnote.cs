/*
 * Holds one footnote element of CDA narrative text for XML serialization. Its body can mix text
 * with content, linkHtml, sub, sup, br, renderMultiMedia, paragraph, list and table children. Each
 * kind is stored in its own collection on a public field that the serializer reads and fills, and
 * plain text goes to __Value. The properties are ignored by the serializer and pass values
 * through, and each collection property creates an empty collection the first time it is read
 * while its field is null. Nothing here checks which children may be combined or in what order.
 */
namespace MinoTia.HL7.CDA {
	using System;
	using System.Xml.Serialization;
	using Types;
	using System.ComponentModel;
	
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlRootAttribute(ElementName="footnote",IsNullable=false)]
	public class footnote {
		
		/// <summary>
		/// The ID must be a name unique within the document (XML Schema type ID).
		/// </summary>
		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName="ID",
			DataType="ID")]
		[System.Runtime.Serialization.DataMemberAttribute(Name="ID")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public string __ID;
		
		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName="language",
			DataType="NMTOKEN")]
		[System.Runtime.Serialization.DataMemberAttribute(Name="language")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public string __language;
		
		/// <summary>
		/// One string carrying a whitespace-separated token list.
		/// </summary>
		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName="styleCode",
			DataType="NMTOKENS")]
		[System.Runtime.Serialization.DataMemberAttribute(Name="styleCode")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public string __styleCode;
		
		/// <summary>
		/// Children are grouped by element name. A footnote that is read in keeps the order of its
		/// content children among themselves, but where they stood relative to other kinds of
		/// children or to the text is not recorded.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute(Type=typeof(content),
			ElementName="content",
			IsNullable=false,
			Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
		[System.Runtime.Serialization.DataMemberAttribute(Name="content")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public MinoTia.Types.Collection<MinoTia.HL7.CDA.content> __contentCollection;
		
		[System.Xml.Serialization.XmlElementAttribute(Type=typeof(linkHtml),
			ElementName="linkHtml",
			IsNullable=false,
			Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
		[System.Runtime.Serialization.DataMemberAttribute(Name="linkHtml")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public MinoTia.Types.Collection<MinoTia.HL7.CDA.linkHtml> __linkHtmlCollection;
		
		/// <summary>
		/// sub and sup children keep only their text, as strings.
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
		
		/// <summary>
		/// br children are objects of type br rather than strings, so each line break is one entry
		/// in this collection.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute(Type=typeof(br),
			ElementName="br",
			IsNullable=false,
			Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
		[System.Runtime.Serialization.DataMemberAttribute(Name="br")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public MinoTia.Types.Collection<MinoTia.HL7.CDA.br> __brCollection;
		
		[System.Xml.Serialization.XmlElementAttribute(Type=typeof(renderMultiMedia),
			ElementName="renderMultiMedia",
			IsNullable=false,
			Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
		[System.Runtime.Serialization.DataMemberAttribute(Name="renderMultiMedia")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public MinoTia.Types.Collection<renderMultiMedia> __renderMultiMediaCollection;
		
		/// <summary>
		/// paragraph, list and table let a footnote hold block content. table leads back to
		/// footnote through its caption, so serialized trees can nest recursively.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute(Type=typeof(paragraph),
			ElementName="paragraph",
			IsNullable=false,
			Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
		[System.Runtime.Serialization.DataMemberAttribute(Name="paragraph")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public MinoTia.Types.Collection<MinoTia.HL7.CDA.paragraph> __paragraphCollection;
		
		[System.Xml.Serialization.XmlElementAttribute(Type=typeof(list),
			ElementName="list",
			IsNullable=false,
			Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
		[System.Runtime.Serialization.DataMemberAttribute(Name="list")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public MinoTia.Types.Collection<list> __listCollection;
		
		[System.Xml.Serialization.XmlElementAttribute(Type=typeof(table),
			ElementName="table",
			IsNullable=false,
			Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
		[System.Runtime.Serialization.DataMemberAttribute(Name="table")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public MinoTia.Types.Collection<MinoTia.HL7.CDA.table> __tableCollection;
		
		/// <summary>
		/// Text content of the footnote; with mixed content it receives only the text, apart from
		/// the children held in the collections.
		/// </summary>
		[System.Xml.Serialization.XmlTextAttribute(DataType="string")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public string __Value;
		
		/// <summary>
		/// XmlIgnore keeps the serializer from writing the same values a second time under the
		/// property names.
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
		public MinoTia.Types.Collection<content> contentCollection {
			get {
				// A get on an unset collection stores a new empty one in the field. An empty
				// collection writes no elements, so the output is unchanged.
				if (__contentCollection == null) __contentCollection = new MinoTia.Types.Collection<content>();
				return this.__contentCollection;
			}
			// A set may store null; the next get then replaces it with a new empty collection.
			set { this.__contentCollection = value;  }
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public MinoTia.Types.Collection<linkHtml> linkHtmlCollection {
			get {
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
		public MinoTia.Types.Collection<br> brCollection {
			get {
				if (__brCollection == null) __brCollection = new MinoTia.Types.Collection<br>();
				return this.__brCollection;
			}
			set { this.__brCollection = value;  }
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public MinoTia.Types.Collection<renderMultiMedia> renderMultiMediaCollection {
			get {
				if (__renderMultiMediaCollection == null) __renderMultiMediaCollection = new MinoTia.Types.Collection<renderMultiMedia>();
				return this.__renderMultiMediaCollection;
			}
			set { this.__renderMultiMediaCollection = value;  }
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public MinoTia.Types.Collection<paragraph> paragraphCollection {
			get {
				if (__paragraphCollection == null) __paragraphCollection = new MinoTia.Types.Collection<paragraph>();
				return this.__paragraphCollection;
			}
			set { this.__paragraphCollection = value;  }
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public MinoTia.Types.Collection<list> listCollection {
			get {
				if (__listCollection == null) __listCollection = new MinoTia.Types.Collection<list>();
				return this.__listCollection;
			}
			set { this.__listCollection = value;  }
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public MinoTia.Types.Collection<table> tableCollection {
			get {
				// Reading tableCollection, even during a traversal, allocates the collection, so
				// check __tableCollection when only testing whether tables are present.
				if (__tableCollection == null) __tableCollection = new MinoTia.Types.Collection<table>();
				return this.__tableCollection;
			}
			set { this.__tableCollection = value;  }
		}
		
		/// <summary>
		/// Value is not created on read: it returns null when no text was read in or set.
		/// </summary>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public string Value {
			get { return this.__Value; }
			set { this.__Value = value;  }
		}
	}
}
