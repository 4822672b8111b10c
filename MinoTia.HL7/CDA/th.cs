/*
 * Models one table header cell with optional string and enum attributes, inline child elements and
 * free text, all serialized by XmlSerializer from the public fields while the XmlIgnore properties
 * wrap them. String attributes are omitted when null, and collection properties create and store
 * an empty collection on first read. The enum attributes scope, align and valign cannot be null,
 * so each has a bool field that XmlSerializer finds by the rule member name plus Specified. Only
 * setting through the property raises that flag. XmlRoot lets the class be serialized on its own
 * as a th root element.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using MinoTia.HL7.ITS;
using MinoTia.Util;
using MinoTia.Types;

namespace MinoTia.HL7.CDA
{
    [Serializable]
    [XmlRoot(ElementName = "th", IsNullable = false)]
    public class th
    {
        /// <summary>
        /// Stored as an xsd:ID, the name that headers attributes on other cells refer to.
        /// </summary>
        [XmlAttribute(AttributeName = "ID", DataType = "ID")]
        [DataMember(Name = "ID")]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public string __ID;

        [XmlIgnore]
        public string ID
        {
            get { return __ID; }
            set { __ID = value; }
        }


        /// <summary>
        /// NMTOKEN is a single token with no spaces, held as an unchecked string, and null omits
        /// the attribute.
        /// </summary>
        [DataMember(Name = "language")]
        [XmlAttribute(AttributeName = "language", DataType = "NMTOKEN")]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public string __language;

        [XmlIgnore]
        public string language
        {
            get { return __language; }
            set { __language = value; }
        }


        /// <summary>
        /// NMTOKENS holds several space-separated tokens in one unchecked string.
        /// </summary>
        [DataMember(Name = "styleCode")]
        [XmlAttribute(AttributeName = "styleCode", DataType = "NMTOKENS")]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public string __styleCode;

        [XmlIgnore]
        public string styleCode
        {
            get { return __styleCode; }
            set { __styleCode = value; }
        }


        /// <summary>
        /// abbr and axis are free strings with no parsing, and null omits the attribute.
        /// </summary>
        [DataMember(Name = "abbr")]
        [XmlAttribute(AttributeName = "abbr", DataType = "string")]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public string __abbr;

        [XmlIgnore]
        public string abbr
        {
            get { return __abbr; }
            set { __abbr = value; }
        }


        [DataMember(Name = "axis")]
        [XmlAttribute(AttributeName = "axis", DataType = "string")]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public string __axis;

        [XmlIgnore]
        public string axis
        {
            get { return __axis; }
            set { __axis = value; }
        }


        /// <summary>
        /// IDREFS holds the space-separated ID values of other cells in one string, and nothing
        /// here resolves or checks them.
        /// </summary>
        [DataMember(Name = "headers")]
        [XmlAttribute(AttributeName = "headers", DataType = "IDREFS")]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public string __headers;

        [XmlIgnore]
        public string headers
        {
            get { return __headers; }
            set { __headers = value; }
        }


        [DataMember(Name = "scope")]
        [XmlAttribute(AttributeName = "scope")]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public scope __scope;

        [XmlIgnore]
        public scope scope
        {
            get { return __scope; }
            // The setter also sets __scopeSpecified, so any assignment, even of the enum's first
            // member, makes the attribute appear in output.
            set { __scope = value; __scopeSpecified = true; }
        }

        /// <summary>
        /// XmlSerializer pairs this with __scope by name: while it is false, scope is not written,
        /// whatever __scope holds, and deserialization sets it to true when the attribute is
        /// present. Assigning __scope directly leaves it false, and clearing it is the only way to
        /// drop the attribute again.
        /// </summary>
        [XmlIgnore]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public bool __scopeSpecified;


        /// <summary>
        /// rowspan and colspan stay strings, so a value such as "2" passes through unparsed and a
        /// non-number is not rejected.
        /// </summary>
        [DataMember(Name = "rowspan")]
        [XmlAttribute(AttributeName = "rowspan", DataType = "string")]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public string __rowspan;

        [XmlIgnore]
        public string rowspan
        {
            get { return __rowspan; }
            set { __rowspan = value; }
        }


        [DataMember(Name = "colspan")]
        [XmlAttribute(AttributeName = "colspan", DataType = "string")]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public string __colspan;

        [XmlIgnore]
        public string colspan
        {
            get { return __colspan; }
            set { __colspan = value; }
        }


        [DataMember(Name = "align")]
        [XmlAttribute(AttributeName = "align")]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public align __align;

        [XmlIgnore]
        public align align
        {
            get { return __align; }
            // This uses the same flag pattern as scope: assigning align marks __alignSpecified so
            // the attribute is written, and reading never changes the flag.
            set { __align = value; __alignSpecified = true; }
        }

        [XmlIgnore]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public bool __alignSpecified;


        [DataMember(Name = "char")]
        [XmlAttribute(AttributeName = "char", DataType = "string")]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public string __char;

        /// <summary>
        /// The property needs @ because char is a C# keyword, and the XML attribute name is still
        /// plain char.
        /// </summary>
        [XmlIgnore]
        public string @char
        {
            get { return __char; }
            set { __char = value; }
        }


        [DataMember(Name = "charoff")]
        [XmlAttribute(AttributeName = "charoff", DataType = "string")]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public string __charoff;

        [XmlIgnore]
        public string charoff
        {
            get { return __charoff; }
            set { __charoff = value; }
        }


        [DataMember(Name = "valign")]
        [XmlAttribute(AttributeName = "valign")]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public valign __valign;

        [XmlIgnore]
        public valign valign
        {
            get { return __valign; }
            set { __valign = value; __valignSpecified = true; }
        }

        /// <summary>
        /// This stays false on a new instance, so valign is omitted until the property is set or a
        /// parsed document supplies the attribute.
        /// </summary>
        [XmlIgnore]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public bool __valignSpecified;


        /// <summary>
        /// These XmlElement members have no Order, so items are grouped by kind in output, all
        /// content items together and so on, and the relative order of different child kinds in a
        /// parsed cell is not kept.
        /// </summary>
        [DataMember(Name = "content")]
        [XmlElement(typeof(content), ElementName = "content", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Collection<content> __contentCollection;

        [XmlIgnore]
        public Collection<content> contentCollection
        {
            // The first read stores a new empty collection, so later checks on __contentCollection
            // see non-null even when nothing was added, though an empty collection writes no
            // elements.
            get { if (__contentCollection == null) __contentCollection = new Collection<content>(); return __contentCollection; }
            set { __contentCollection = value; }
        }


        [DataMember(Name = "linkHtml")]
        [XmlElement(typeof(linkHtml), ElementName = "linkHtml", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Collection<linkHtml> __linkHtmlCollection;

        [XmlIgnore]
        public Collection<linkHtml> linkHtmlCollection
        {
            get { if (__linkHtmlCollection == null) __linkHtmlCollection = new Collection<linkHtml>(); return __linkHtmlCollection; }
            set { __linkHtmlCollection = value; }
        }


        /// <summary>
        /// sub and sup items are plain strings, each written as the text of one element, so markup
        /// nested inside them has no place here.
        /// </summary>
        [DataMember(Name = "sub")]
        [XmlElement(typeof(string), ElementName = "sub", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, DataType = "string")]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Collection<string> __subCollection;

        [XmlIgnore]
        public Collection<string> subCollection
        {
            get { if (__subCollection == null) __subCollection = new Collection<string>(); return __subCollection; }
            set { __subCollection = value; }
        }


        [DataMember(Name = "sup")]
        [XmlElement(typeof(string), ElementName = "sup", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, DataType = "string")]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Collection<string> __supCollection;

        [XmlIgnore]
        public Collection<string> supCollection
        {
            get { if (__supCollection == null) __supCollection = new Collection<string>(); return __supCollection; }
            set { __supCollection = value; }
        }


        [DataMember(Name = "br")]
        [XmlElement(typeof(br), ElementName = "br", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Collection<br> __brCollection;

        [XmlIgnore]
        public Collection<br> brCollection
        {
            get { if (__brCollection == null) __brCollection = new Collection<br>(); return __brCollection; }
            set { __brCollection = value; }
        }


        [DataMember(Name = "footnote")]
        [XmlElement(typeof(footnote), ElementName = "footnote", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Collection<footnote> __footnoteCollection;

        [XmlIgnore]
        public Collection<footnote> footnoteCollection
        {
            get { if (__footnoteCollection == null) __footnoteCollection = new Collection<footnote>(); return __footnoteCollection; }
            set { __footnoteCollection = value; }
        }


        [DataMember(Name = "footnoteRef")]
        [XmlElement(typeof(footnoteRef), ElementName = "footnoteRef", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Collection<footnoteRef> __footnoteRefCollection;

        [XmlIgnore]
        public Collection<footnoteRef> footnoteRefCollection
        {
            get { if (__footnoteRefCollection == null) __footnoteRefCollection = new Collection<footnoteRef>(); return __footnoteRefCollection; }
            set { __footnoteRefCollection = value; }
        }


        [DataMember(Name = "renderMultiMedia")]
        [XmlElement(typeof(renderMultiMedia), ElementName = "renderMultiMedia", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Collection<renderMultiMedia> __renderMultiMediaCollection;

        [XmlIgnore]
        public Collection<renderMultiMedia> renderMultiMediaCollection
        {
            get { if (__renderMultiMediaCollection == null) __renderMultiMediaCollection = new Collection<renderMultiMedia>(); return __renderMultiMediaCollection; }
            set { __renderMultiMediaCollection = value; }
        }


        /// <summary>
        /// Holds the cell's character data as one string. Text and child elements are stored apart,
        /// so text that sat between elements in a parsed cell does not keep its position relative
        /// to them.
        /// </summary>
        [XmlText(DataType = "string")]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public string __Value;

        [XmlIgnore]
        public string Value
        {
            get { return __Value; }
            set { __Value = value; }
        }


    }
}
