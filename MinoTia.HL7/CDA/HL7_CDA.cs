/*
 * Holds part of an HL7 CDA narrative block as plain classes that XmlSerializer maps to and from
 * XML elements: table header and footer row groups, rows, lists, links, footnote references, line
 * breaks and multimedia references. In each class the double-underscore public fields carry the
 * XML and data-contract mapping, while same-named properties marked XmlIgnore are the API that
 * code reads and writes. Values set through a property reach XML only through its field. Enum
 * attributes pair with a bool Specified field that decides whether the attribute is written, and
 * the enum setters raise that flag. Collection and caption properties create their object lazily
 * on first read, and thead and tfoot forward list-style calls to their row collection.
 */
namespace MinoTia.HL7.CDA{
	/// <summary>
	/// Specifies an HTML table that has a header row grouping.
	/// </summary>
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlRootAttribute(ElementName="thead", IsNullable=false)]
	public class thead
	{
		#pragma warning disable 67
		/// <summary>
		/// XmlSerializer reads and writes this field, not the ID property, which is marked
		/// XmlIgnore. Under XML Schema rules an ID value must be a valid name with no spaces and
		/// must be unique within the whole document for the XML to be valid.
		/// </summary>
		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName="ID", DataType="ID")]
		[System.Runtime.Serialization.DataMemberAttribute(Name="ID")]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public System.String __ID;
		/// <summary>
		/// NMTOKEN keeps the language as a single token with no spaces; a null value leaves the
		/// attribute out of the written XML.
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute(Name="language")]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName="language", DataType="NMTOKEN")]
		public System.String __language;
		/// <summary>
		/// NMTOKENS packs several tokens into this one string separated by whitespace, so two style
		/// codes are stored as one string with a space between them rather than as a list.
		/// </summary>
		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName="styleCode", DataType="NMTOKENS")]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		[System.Runtime.Serialization.DataMemberAttribute(Name="styleCode")]
		public System.String __styleCode;
		/// <summary>
		/// Written as the align attribute only while __alignSpecified is true. By XmlSerializer's
		/// naming rule, a bool member named like this one plus the suffix Specified switches this
		/// member's output on or off.
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute(Name="align")]
		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName="align")]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public MinoTia.HL7.ITS.align __align;
		/// <summary>
		/// Stays false until the align setter runs or XmlSerializer finds the attribute while
		/// reading, so a new thead writes no align attribute even though __align holds the enum's
		/// default value. Assigning __align directly leaves this flag unchanged.
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public System.Boolean __alignSpecified;
		/// <summary>
		/// char and charoff are plain strings with no format check in this class; each is written
		/// only when it is not null.
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute(Name="char")]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName="char", DataType="string")]
		public System.String __char;
		[System.Runtime.Serialization.DataMemberAttribute(Name="charoff")]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName="charoff", DataType="string")]
		public System.String __charoff;
		/// <summary>
		/// Works like __align: the valign attribute is written only while __valignSpecified is
		/// true.
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute(Name="valign")]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName="valign")]
		public MinoTia.HL7.ITS.valign __valign;
		/// <summary>
		/// Raised by the valign setter or by the serializer when the attribute is present on
		/// reading; never cleared by this class.
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public System.Boolean __valignSpecified;
		/// <summary>
		/// XmlElement on a collection flattens it, so each row becomes its own tr child directly
		/// inside thead with no wrapper element. With IsNullable=false, a null field writes no rows
		/// at all instead of a nil marker.
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute(Name="tr")]
		[System.Xml.Serialization.XmlElement(Type=typeof(MinoTia.HL7.CDA.tr), ElementName="tr", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public MinoTia.Types.Collection<MinoTia.HL7.CDA.tr> __trCollection;
		/// <summary>
		/// DispId -4 is the COM identifier for a new enumerator, letting COM clients iterate the
		/// rows. C# foreach also works on a thead through this public method, yielding each tr
		/// typed as object.
		/// </summary>
		[System.Runtime.InteropServices.DispId(-4)]
		public System.Collections.IEnumerator GetEnumerator()
		{
			// Goes through the trCollection property, so enumerating a thead that never had rows
			// first creates an empty collection and then yields nothing.
			return (System.Collections.IEnumerator)trCollection.GetEnumerator();
		}
		#pragma warning restore 67
		/// <summary>
		/// Appends to the end of the row list, creating the list on first use; the row is passed on
		/// without any check of its own.
		/// </summary>
		public void Add(MinoTia.HL7.CDA.tr obj)
		{
			trCollection.Add(obj);
		}
		[System.Xml.Serialization.XmlIgnore]
		public MinoTia.HL7.CDA.tr this[System.Int32 index]
		{ 
			// The index goes straight to the collection, so its range rules apply. There is no
			// setter, so a row is replaced through trCollection.
			get { return trCollection[index]; }
		}
		[System.Xml.Serialization.XmlIgnore]
		public System.Int32 Count
		{ 
			// Reading Count on a fresh thead creates the empty collection and returns 0.
			get { return trCollection.Count; }
		}
		public void Clear()
		{
			// Empties the existing collection object in place rather than replacing it, so any
			// outside reference held to trCollection sees the rows vanish too.
			trCollection.Clear();
		}
		/// <summary>
		/// Reads the row before removing it so the caller gets back the removed tr. For rows [a, b,
		/// c] and index 1, it returns b and leaves [a, c].
		/// </summary>
		public MinoTia.HL7.CDA.tr Remove(System.Int32 index)
		{
			MinoTia.HL7.CDA.tr item = trCollection[index];
			// Removal goes by position, so the row at the index given is the one removed.
			trCollection.RemoveAt(index);
			return item;
		}
		/// <summary>
		/// Returns nothing, so the caller can't tell whether obj was in the list.
		/// </summary>
		public void Remove(MinoTia.HL7.CDA.tr obj)
		{
			trCollection.Remove(obj);
		}
		/// <summary>
		/// The properties from here on are the API. Being XmlIgnore, each maps to XML only once,
		/// through its field.
		/// </summary>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public System.String ID
		{ 
			get { return __ID; }
			set { __ID = value; }
		}
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public System.String language
		{ 
			get { return __language; }
			set { __language = value; }
		}
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public System.String styleCode
		{ 
			get { return __styleCode; }
			set { __styleCode = value; }
		}
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public MinoTia.HL7.ITS.align align
		{ 
			get { return __align; }
			// Setting align, even to the enum's default value, also raises __alignSpecified, so
			// from then on the attribute is written. Nothing in this class lowers the flag again.
			set { __align = value; __alignSpecified = true; }
		}
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public System.String @char
		{ 
			get { return __char; }
			set { __char = value; }
		}
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public System.String charoff
		{ 
			get { return __charoff; }
			set { __charoff = value; }
		}
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public MinoTia.HL7.ITS.valign valign
		{ 
			get { return __valign; }
			// As with align, any assignment marks valign as specified, so the attribute is written
			// afterwards.
			set { __valign = value; __valignSpecified = true; }
		}
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public MinoTia.Types.Collection<MinoTia.HL7.CDA.tr> trCollection
		{ 
			// Lazily creates an empty collection so callers never see null. Storing null through
			// the setter is undone on the next read, which supplies a fresh empty collection.
			get { if (__trCollection == null) __trCollection = new MinoTia.Types.Collection<MinoTia.HL7.CDA.tr>(); return __trCollection; }
			// Stores the given collection reference itself, so later changes the caller makes
			// through its own reference show up in this thead.
			set { __trCollection = value; }
		}
	}


	/// <summary>
	/// An empty class with no attributes or content, so an instance serializes to an empty br
	/// element.
	/// </summary>
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlRootAttribute(ElementName="br", IsNullable=false)]
	public class br
	{

	}

	/// <summary>
	/// Supports navigation to pages within an HTML rendition *) that is represented by a reference object. The link may have a name for an anchor *) that will i.e. be included in the reference.
	/// </summary>
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlRootAttribute(ElementName="linkHtml", IsNullable=false)]
	public class linkHtml
	{
		#pragma warning disable 67
		/// <summary>
		/// name, href, rel, rev and title are free strings with no format check in this class; each
		/// attribute is written only when its value is not null.
		/// </summary>
		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName="name", DataType="string")]
		[System.Runtime.Serialization.DataMemberAttribute(Name="name")]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public System.String __name;
		/// <summary>
		/// The link target is kept exactly as given; there is no URI parsing or validation here.
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute(Name="href")]
		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName="href", DataType="string")]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public System.String __href;
		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName="rel", DataType="string")]
		[System.Runtime.Serialization.DataMemberAttribute(Name="rel")]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public System.String __rel;
		[System.Runtime.Serialization.DataMemberAttribute(Name="rev")]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName="rev", DataType="string")]
		public System.String __rev;
		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName="title", DataType="string")]
		[System.Runtime.Serialization.DataMemberAttribute(Name="title")]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public System.String __title;
		/// <summary>
		/// Same ID rules as the other classes: unique within the document and a valid name for the
		/// XML to be valid.
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute(Name="ID")]
		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName="ID", DataType="ID")]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public System.String __ID;
		[System.Runtime.Serialization.DataMemberAttribute(Name="language")]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName="language", DataType="NMTOKEN")]
		public System.String __language;
		/// <summary>
		/// Holds one or more whitespace-separated style tokens in a single string.
		/// </summary>
		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName="styleCode", DataType="NMTOKENS")]
		[System.Runtime.Serialization.DataMemberAttribute(Name="styleCode")]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public System.String __styleCode;
		/// <summary>
		/// Footnotes and footnote references sit in two separate collections, so a link keeps no
		/// record of how the two kinds of child were interleaved. Each item is written as a
		/// footnote element directly inside the link.
		/// </summary>
		[System.Xml.Serialization.XmlElement(Type=typeof(MinoTia.HL7.CDA.footnote), ElementName="footnote", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
		[System.Runtime.Serialization.DataMemberAttribute(Name="footnote")]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public MinoTia.Types.Collection<MinoTia.HL7.CDA.footnote> __footnoteCollection;
		/// <summary>
		/// Each entry becomes a footnoteRef child element; a null field writes none.
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute(Name="footnoteRef")]
		[System.Xml.Serialization.XmlElement(Type=typeof(MinoTia.HL7.CDA.footnoteRef), ElementName="footnoteRef", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public MinoTia.Types.Collection<MinoTia.HL7.CDA.footnoteRef> __footnoteRefCollection;
		/// <summary>
		/// XmlText maps the element's text content to this string, so the visible link text sits
		/// beside the attribute fields and the footnote child elements.
		/// </summary>
		[System.Xml.Serialization.XmlTextAttribute(DataType="string")]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public System.String __Value;
		#pragma warning restore 67
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public System.String name
		{ 
			get { return __name; }
			set { __name = value; }
		}
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public System.String href
		{ 
			get { return __href; }
			set { __href = value; }
		}
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public System.String rel
		{ 
			get { return __rel; }
			set { __rel = value; }
		}
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public System.String rev
		{ 
			get { return __rev; }
			set { __rev = value; }
		}
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public System.String title
		{ 
			get { return __title; }
			set { __title = value; }
		}
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public System.String ID
		{ 
			get { return __ID; }
			set { __ID = value; }
		}
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public System.String language
		{ 
			get { return __language; }
			set { __language = value; }
		}
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public System.String styleCode
		{ 
			get { return __styleCode; }
			set { __styleCode = value; }
		}
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public MinoTia.Types.Collection<MinoTia.HL7.CDA.footnote> footnoteCollection
		{ 
			// Lazy creation means reading footnoteCollection never returns null. An empty
			// collection writes no footnote elements, so a mere read doesn't change the XML
			// output.
			get { if (__footnoteCollection == null) __footnoteCollection = new MinoTia.Types.Collection<MinoTia.HL7.CDA.footnote>(); return __footnoteCollection; }
			set { __footnoteCollection = value; }
		}
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public MinoTia.Types.Collection<MinoTia.HL7.CDA.footnoteRef> footnoteRefCollection
		{ 
			// Same lazy pattern as footnoteCollection; assigning null here is replaced by a new
			// empty collection on the next read.
			get { if (__footnoteRefCollection == null) __footnoteRefCollection = new MinoTia.Types.Collection<MinoTia.HL7.CDA.footnoteRef>(); return __footnoteRefCollection; }
			set { __footnoteRefCollection = value; }
		}
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public System.String Value
		{ 
			// Null leaves the link with no text content.
			get { return __Value; }
			set { __Value = value; }
		}
	}


	/// <summary>
	/// Specifies a list which can be ordered, unordered or of a definition list type, depending on the value of the listType attribute.
	/// </summary>
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(TypeName="list")]
	[System.Runtime.Serialization.DataContractAttribute(Namespace="urn:hl7-org:v3", Name="list")]
	public class list
	{
		#pragma warning disable 67
		/// <summary>
		/// Unlike the other classes here, list carries DataContractAttribute in the urn:hl7-org:v3
		/// namespace, so DataContractSerializer uses these DataMember names for its members.
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute(Name="ID")]
		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName="ID", DataType="ID")]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public System.String __ID;
		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName="language", DataType="NMTOKEN")]
		[System.Runtime.Serialization.DataMemberAttribute(Name="language")]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public System.String __language;
		/// <summary>
		/// NMTOKENS: several style tokens live in this single string, separated by whitespace.
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute(Name="styleCode")]
		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName="styleCode", DataType="NMTOKENS")]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public System.String __styleCode;
		/// <summary>
		/// The list kind is written as the listType attribute only while __listTypeSpecified is
		/// true.
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute(Name="listType")]
		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName="listType")]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public MinoTia.HL7.ITS.listType __listType;
		/// <summary>
		/// False until listType is set or the attribute is read from XML, so an unset list writes
		/// no listType attribute at all.
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public System.Boolean __listTypeSpecified;
		/// <summary>
		/// A single optional caption element; a null field writes none.
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute(Name="caption")]
		[System.Xml.Serialization.XmlElement(Type=typeof(MinoTia.HL7.CDA.caption), ElementName="caption", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public MinoTia.HL7.CDA.caption __caption;
		/// <summary>
		/// Each item becomes its own item child element directly under the list, in collection
		/// order.
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute(Name="item")]
		[System.Xml.Serialization.XmlElement(Type=typeof(MinoTia.HL7.CDA.item), ElementName="item", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public MinoTia.Types.Collection<MinoTia.HL7.CDA.item> __itemCollection;
		#pragma warning restore 67
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public System.String ID
		{ 
			get { return __ID; }
			set { __ID = value; }
		}
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public System.String language
		{ 
			get { return __language; }
			set { __language = value; }
		}
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public System.String styleCode
		{ 
			get { return __styleCode; }
			set { __styleCode = value; }
		}
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public MinoTia.HL7.ITS.listType listType
		{ 
			get { return __listType; }
			// Any assignment, including the enum's default value, raises __listTypeSpecified so
			// the attribute is written from then on.
			set { __listType = value; __listTypeSpecified = true; }
		}
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public MinoTia.HL7.CDA.caption caption
		{ 
			// Reading caption creates an empty caption object and stores it. After a mere read the
			// field is no longer null, so serializing writes a caption element; test __caption
			// directly to check for presence without creating one.
			get { if (__caption == null) __caption = new MinoTia.HL7.CDA.caption(); return __caption; }
			set { __caption = value; }
		}
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public MinoTia.Types.Collection<MinoTia.HL7.CDA.item> itemCollection
		{ 
			// Lazily created, so a list with no items returns an empty collection and writes no
			// item elements.
			get { if (__itemCollection == null) __itemCollection = new MinoTia.Types.Collection<MinoTia.HL7.CDA.item>(); return __itemCollection; }
			set { __itemCollection = value; }
		}
	}


	/// <summary>
	/// Specifies a foot of an HTML table.
	/// </summary>
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlRootAttribute(ElementName="tfoot", IsNullable=false)]
	public class tfoot
	{
		#pragma warning disable 67
		/// <summary>
		/// tfoot mirrors thead member for member; only the root element name differs, so a change
		/// to one class usually needs the same change in the other.
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute(Name="ID")]
		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName="ID", DataType="ID")]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public System.String __ID;
		[System.Runtime.Serialization.DataMemberAttribute(Name="language")]
		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName="language", DataType="NMTOKEN")]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public System.String __language;
		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName="styleCode", DataType="NMTOKENS")]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		[System.Runtime.Serialization.DataMemberAttribute(Name="styleCode")]
		public System.String __styleCode;
		[System.Runtime.Serialization.DataMemberAttribute(Name="align")]
		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName="align")]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public MinoTia.HL7.ITS.align __align;
		/// <summary>
		/// Stays false until align is set through the property or read from XML; direct writes to
		/// __align don't raise it.
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public System.Boolean __alignSpecified;
		[System.Runtime.Serialization.DataMemberAttribute(Name="char")]
		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName="char", DataType="string")]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public System.String __char;
		[System.Runtime.Serialization.DataMemberAttribute(Name="charoff")]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName="charoff", DataType="string")]
		public System.String __charoff;
		[System.Runtime.Serialization.DataMemberAttribute(Name="valign")]
		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName="valign")]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public MinoTia.HL7.ITS.valign __valign;
		/// <summary>
		/// Controls whether the valign attribute is written, the same way __alignSpecified does for
		/// align.
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public System.Boolean __valignSpecified;
		/// <summary>
		/// Rows are written as repeated tr children directly inside tfoot, with no wrapper element.
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute(Name="tr")]
		[System.Xml.Serialization.XmlElement(Type=typeof(MinoTia.HL7.CDA.tr), ElementName="tr", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public MinoTia.Types.Collection<MinoTia.HL7.CDA.tr> __trCollection;
		/// <summary>
		/// DispId -4 exposes this as the COM enumerator; foreach in C# also binds to this method
		/// and yields rows as object.
		/// </summary>
		[System.Runtime.InteropServices.DispId(-4)]
		public System.Collections.IEnumerator GetEnumerator()
		{
			// Using the property rather than the field means a never-filled tfoot gets an empty
			// collection instead of a null reference here.
			return (System.Collections.IEnumerator)trCollection.GetEnumerator();
		}
		#pragma warning restore 67
		public void Add(MinoTia.HL7.CDA.tr obj)
		{
			// Adds to the end of the footer's rows, creating the collection first if needed.
			trCollection.Add(obj);
		}
		[System.Xml.Serialization.XmlIgnore]
		public MinoTia.HL7.CDA.tr this[System.Int32 index]
		{ 
			// Read-only indexer; range rules are those of the underlying collection.
			get { return trCollection[index]; }
		}
		[System.Xml.Serialization.XmlIgnore]
		public System.Int32 Count
		{ 
			// Forces creation of the collection, so a fresh tfoot reports 0.
			get { return trCollection.Count; }
		}
		public void Clear()
		{
			// Clears in place, so outside references to the same collection see it emptied.
			trCollection.Clear();
		}
		/// <summary>
		/// The row is fetched first so it can be returned after RemoveAt, which shifts the later
		/// rows down by one.
		/// </summary>
		public MinoTia.HL7.CDA.tr Remove(System.Int32 index)
		{
			MinoTia.HL7.CDA.tr item = trCollection[index];
			// Removal goes by position, so the row at the index given is the one removed.
			trCollection.RemoveAt(index);
			return item;
		}
		/// <summary>
		/// Gives no result, so the caller can't tell whether the row was present.
		/// </summary>
		public void Remove(MinoTia.HL7.CDA.tr obj)
		{
			trCollection.Remove(obj);
		}
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public System.String ID
		{ 
			get { return __ID; }
			set { __ID = value; }
		}
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public System.String language
		{ 
			get { return __language; }
			set { __language = value; }
		}
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public System.String styleCode
		{ 
			get { return __styleCode; }
			set { __styleCode = value; }
		}
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public MinoTia.HL7.ITS.align align
		{ 
			get { return __align; }
			// Raises __alignSpecified, so even the enum's default value is then written as an
			// attribute.
			set { __align = value; __alignSpecified = true; }
		}
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public System.String @char
		{ 
			get { return __char; }
			set { __char = value; }
		}
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public System.String charoff
		{ 
			get { return __charoff; }
			set { __charoff = value; }
		}
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public MinoTia.HL7.ITS.valign valign
		{ 
			get { return __valign; }
			// Raises __valignSpecified so the valign attribute is written from then on.
			set { __valign = value; __valignSpecified = true; }
		}
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public MinoTia.Types.Collection<MinoTia.HL7.CDA.tr> trCollection
		{ 
			// Creates the row collection on first read; a null stored by the setter is replaced on
			// the next read.
			get { if (__trCollection == null) __trCollection = new MinoTia.Types.Collection<MinoTia.HL7.CDA.tr>(); return __trCollection; }
			set { __trCollection = value; }
		}
	}


	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlRootAttribute(ElementName="footnoteRef", IsNullable=false)]
	public class footnoteRef
	{
		/// <summary>
		/// footnoteRef has only attributes, with no child elements and no text content.
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute(Name="ID")]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName="ID", DataType="ID")]
		public System.String __ID;
		[System.Runtime.Serialization.DataMemberAttribute(Name="language")]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName="language", DataType="NMTOKEN")]
		public System.String __language;
		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName="styleCode", DataType="NMTOKENS")]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		[System.Runtime.Serialization.DataMemberAttribute(Name="styleCode")]
		public System.String __styleCode;
		/// <summary>
		/// Under XML Schema rules this IDREF must match the ID of some element in the same document
		/// for the XML to be valid; this class does not look the target up.
		/// </summary>
		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName="IDREF", DataType="IDREF")]
		[System.Runtime.Serialization.DataMemberAttribute(Name="IDREF")]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public System.String __IDREF;
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public System.String ID
		{ 
			get { return __ID; }
			set { __ID = value; }
		}
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public System.String language
		{ 
			get { return __language; }
			set { __language = value; }
		}
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public System.String styleCode
		{ 
			get { return __styleCode; }
			set { __styleCode = value; }
		}
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public System.String IDREF
		{ 
			get { return __IDREF; }
			set { __IDREF = value; }
		}
	}


	/// <summary>
	/// Specifies a row of an HTML table.
	/// </summary>
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlRootAttribute(ElementName="tr", IsNullable=false)]
	public class tr
	{
		#pragma warning disable 67
		/// <summary>
		/// ID for this row; unique within the document for the XML to be valid.
		/// </summary>
		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName="ID", DataType="ID")]
		[System.Runtime.Serialization.DataMemberAttribute(Name="ID")]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public System.String __ID;
		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName="language", DataType="NMTOKEN")]
		[System.Runtime.Serialization.DataMemberAttribute(Name="language")]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public System.String __language;
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		[System.Runtime.Serialization.DataMemberAttribute(Name="styleCode")]
		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName="styleCode", DataType="NMTOKENS")]
		public System.String __styleCode;
		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName="align")]
		[System.Runtime.Serialization.DataMemberAttribute(Name="align")]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public MinoTia.HL7.ITS.align __align;
		[System.Xml.Serialization.XmlIgnore]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public System.Boolean __alignSpecified;
		/// <summary>
		/// char and charoff are plain strings passed through without any check.
		/// </summary>
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		[System.Runtime.Serialization.DataMemberAttribute(Name="char")]
		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName="char", DataType="string")]
		public System.String __char;
		[System.Runtime.Serialization.DataMemberAttribute(Name="charoff")]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName="charoff", DataType="string")]
		public System.String __charoff;
		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName="valign")]
		[System.Runtime.Serialization.DataMemberAttribute(Name="valign")]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public MinoTia.HL7.ITS.valign __valign;
		/// <summary>
		/// False until valign is set through the property or read from XML.
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public System.Boolean __valignSpecified;
		/// <summary>
		/// Header cells and data cells sit in two separate collections, so a row keeps no record of
		/// how th and td cells were interleaved.
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute(Name="th")]
		[System.Xml.Serialization.XmlElement(Type=typeof(MinoTia.HL7.CDA.th), ElementName="th", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public MinoTia.Types.Collection<MinoTia.HL7.CDA.th> __thCollection;
		/// <summary>
		/// Each td is written as its own child element directly under tr.
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute(Name="td")]
		[System.Xml.Serialization.XmlElement(Type=typeof(MinoTia.HL7.CDA.td), ElementName="td", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public MinoTia.Types.Collection<MinoTia.HL7.CDA.td> __tdCollection;
		#pragma warning restore 67
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public System.String ID
		{ 
			get { return __ID; }
			set { __ID = value; }
		}
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public System.String language
		{ 
			get { return __language; }
			set { __language = value; }
		}
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public System.String styleCode
		{ 
			get { return __styleCode; }
			set { __styleCode = value; }
		}
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public MinoTia.HL7.ITS.align align
		{ 
			get { return __align; }
			// Assigning align raises its Specified flag, so the attribute is written afterwards.
			set { __align = value; __alignSpecified = true; }
		}
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public System.String @char
		{ 
			get { return __char; }
			set { __char = value; }
		}
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public System.String charoff
		{ 
			get { return __charoff; }
			set { __charoff = value; }
		}
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public MinoTia.HL7.ITS.valign valign
		{ 
			get { return __valign; }
			// Assigning valign raises its Specified flag, so the attribute is written afterwards.
			set { __valign = value; __valignSpecified = true; }
		}
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public MinoTia.Types.Collection<MinoTia.HL7.CDA.th> thCollection
		{ 
			// Lazily creates the header-cell collection so callers never see null; an empty one
			// writes no th elements.
			get { if (__thCollection == null) __thCollection = new MinoTia.Types.Collection<MinoTia.HL7.CDA.th>(); return __thCollection; }
			set { __thCollection = value; }
		}
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public MinoTia.Types.Collection<MinoTia.HL7.CDA.td> tdCollection
		{ 
			// Same lazy pattern for data cells; a null assigned here becomes a new empty
			// collection on the next read.
			get { if (__tdCollection == null) __tdCollection = new MinoTia.Types.Collection<MinoTia.HL7.CDA.td>(); return __tdCollection; }
			set { __tdCollection = value; }
		}
	}


	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlRootAttribute(ElementName="renderMultiMedia", IsNullable=false)]
	public class renderMultiMedia
	{
		#pragma warning disable 67
		/// <summary>
		/// IDREFS holds one or more IDs separated by whitespace in a single string. For valid XML
		/// each must match the ID of an element in the same document; the string is neither split
		/// nor checked here.
		/// </summary>
		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName="referencedObject", DataType="IDREFS")]
		[System.Runtime.Serialization.DataMemberAttribute(Name="referencedObject")]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public System.String __referencedObject;
		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName="ID", DataType="ID")]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		[System.Runtime.Serialization.DataMemberAttribute(Name="ID")]
		public System.String __ID;
		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName="language", DataType="NMTOKEN")]
		[System.Runtime.Serialization.DataMemberAttribute(Name="language")]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public System.String __language;
		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName="styleCode", DataType="NMTOKENS")]
		[System.Runtime.Serialization.DataMemberAttribute(Name="styleCode")]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public System.String __styleCode;
		/// <summary>
		/// A single optional caption child; null writes no caption element.
		/// </summary>
		[System.Xml.Serialization.XmlElement(Type=typeof(MinoTia.HL7.CDA.caption), ElementName="caption", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
		[System.Runtime.Serialization.DataMemberAttribute(Name="caption")]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public MinoTia.HL7.CDA.caption __caption;
		#pragma warning restore 67
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public System.String referencedObject
		{ 
			get { return __referencedObject; }
			// Stored as given; several referenced IDs go into this one string separated by spaces.
			set { __referencedObject = value; }
		}
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public System.String ID
		{ 
			get { return __ID; }
			set { __ID = value; }
		}
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public System.String language
		{ 
			get { return __language; }
			set { __language = value; }
		}
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public System.String styleCode
		{ 
			get { return __styleCode; }
			set { __styleCode = value; }
		}
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public MinoTia.HL7.CDA.caption caption
		{ 
			// Reading caption creates and stores an empty caption object, which is then written as
			// a caption element. Test __caption directly to check for presence without creating
			// one.
			get { if (__caption == null) __caption = new MinoTia.HL7.CDA.caption(); return __caption; }
			set { __caption = value; }
		}
	}
}
