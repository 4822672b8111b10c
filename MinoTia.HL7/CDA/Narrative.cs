/*
 * Models the CDA narrative text block as a subclass of ED, adding ID and styleCode attributes and
 * one collection per kind of child element. Each public field holds the serialized form and its
 * XmlIgnore property wraps it, and collection properties create and store an empty collection on
 * first read so callers can add items without a null check. Every child kind sits in its own
 * collection with a fixed Order, so XmlSerializer writes all content elements first, then all
 * linkHtml, and so on through table. A source with paragraph, table, paragraph therefore comes
 * back as paragraph, paragraph, table.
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
    /// <summary>
    /// Serialized under the type name text rather than Narrative in both serializers, so schema and
    /// contract names follow the CDA element, not the class name.
    /// </summary>
    [Serializable]
    [DataContract(Namespace = "urn:hl7-org:v3", Name = "text")]
    [XmlType(TypeName = "text")]
    public class Narrative : ED
    {
        /// <summary>
        /// DataType ID makes the attribute an xsd:ID, the kind of value that IDREFS attributes such
        /// as th.headers point to.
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
        /// NMTOKENS packs several space-separated tokens into this one string, and nothing here
        /// splits or checks them.
        /// </summary>
        [XmlAttribute(AttributeName = "styleCode", DataType = "NMTOKENS")]
        [DataMember(Name = "styleCode")]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public string __styleCode;

        [XmlIgnore]
        public string styleCode
        {
            get { return __styleCode; }
            set { __styleCode = value; }
        }


        /// <summary>
        /// This field and linkHtml below carry no DataMember, so only XmlSerializer writes them,
        /// while DataContractSerializer skips them and writes the other collections.
        /// </summary>
        [XmlElement(typeof(content), ElementName = "content", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, Order = 0)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Collection<content> __contentCollection;

        [XmlIgnore]
        public Collection<content> contentCollection
        {
            // After the first read the field is non-null, which matters to code that tests the
            // field directly, but an empty collection still writes no elements.
            get { if (__contentCollection == null) __contentCollection = new Collection<content>(); return __contentCollection; }
            set { __contentCollection = value; }
        }


        [XmlElement(typeof(linkHtml), ElementName = "linkHtml", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, Order = 1)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Collection<linkHtml> __linkHtmlCollection;

        [XmlIgnore]
        public Collection<linkHtml> linkHtmlCollection
        {
            get { if (__linkHtmlCollection == null) __linkHtmlCollection = new Collection<linkHtml>(); return __linkHtmlCollection; }
            set { __linkHtmlCollection = value; }
        }


        /// <summary>
        /// Each sub item is a bare string written as the text of its own element, so markup nested
        /// inside sub cannot be represented.
        /// </summary>
        [DataMember(Name = "sub", Order = 2)]
        [XmlElement(typeof(string), ElementName = "sub", Order = 2, IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, DataType = "string")]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Collection<string> __subCollection;

        [XmlIgnore]
        public Collection<string> subCollection
        {
            get { if (__subCollection == null) __subCollection = new Collection<string>(); return __subCollection; }
            set { __subCollection = value; }
        }


        /// <summary>
        /// DataMember orders on sub through table run 2 to 10 and match the XmlElement orders, and
        /// the data contract has no members at 0 or 1 because content and linkHtml are absent from
        /// it.
        /// </summary>
        [DataMember(Name = "sup", Order = 3)]
        [XmlElement(typeof(string), ElementName = "sup", Order = 3, IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, DataType = "string")]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Collection<string> __supCollection;

        [XmlIgnore]
        public Collection<string> supCollection
        {
            get { if (__supCollection == null) __supCollection = new Collection<string>(); return __supCollection; }
            set { __supCollection = value; }
        }


        [DataMember(Name = "br", Order = 4)]
        [XmlElement(typeof(br), ElementName = "br", Order = 4, IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Collection<br> __brCollection;

        [XmlIgnore]
        public Collection<br> brCollection
        {
            get { if (__brCollection == null) __brCollection = new Collection<br>(); return __brCollection; }
            set { __brCollection = value; }
        }


        [DataMember(Name = "footnote", Order = 5)]
        [XmlElement(typeof(footnote), ElementName = "footnote", Order = 5, IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Collection<footnote> __footnoteCollection;

        [XmlIgnore]
        public Collection<footnote> footnoteCollection
        {
            get { if (__footnoteCollection == null) __footnoteCollection = new Collection<footnote>(); return __footnoteCollection; }
            set { __footnoteCollection = value; }
        }


        [DataMember(Name = "footnoteRef", Order = 6)]
        [XmlElement(typeof(footnoteRef), ElementName = "footnoteRef", Order = 6, IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Collection<footnoteRef> __footnoteRefCollection;

        [XmlIgnore]
        public Collection<footnoteRef> footnoteRefCollection
        {
            get { if (__footnoteRefCollection == null) __footnoteRefCollection = new Collection<footnoteRef>(); return __footnoteRefCollection; }
            set { __footnoteRefCollection = value; }
        }


        [DataMember(Name = "renderMultiMedia", Order = 7)]
        [XmlElement(typeof(renderMultiMedia), ElementName = "renderMultiMedia", Order = 7, IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Collection<renderMultiMedia> __renderMultiMediaCollection;

        [XmlIgnore]
        public Collection<renderMultiMedia> renderMultiMediaCollection
        {
            get { if (__renderMultiMediaCollection == null) __renderMultiMediaCollection = new Collection<renderMultiMedia>(); return __renderMultiMediaCollection; }
            set { __renderMultiMediaCollection = value; }
        }


        [DataMember(Name = "paragraph", Order = 8)]
        [XmlElement(typeof(paragraph), ElementName = "paragraph", Order = 8, IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Collection<paragraph> __paragraphCollection;

        [XmlIgnore]
        public Collection<paragraph> paragraphCollection
        {
            get { if (__paragraphCollection == null) __paragraphCollection = new Collection<paragraph>(); return __paragraphCollection; }
            set { __paragraphCollection = value; }
        }


        [DataMember(Name = "list", Order = 9)]
        [XmlElement(typeof(list), ElementName = "list", Order = 9, IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Collection<list> __listCollection;

        [XmlIgnore]
        public Collection<list> listCollection
        {
            get { if (__listCollection == null) __listCollection = new Collection<list>(); return __listCollection; }
            set { __listCollection = value; }
        }


        /// <summary>
        /// table has the last Order, so tables always follow every other child kind in the output,
        /// wherever they stood in the source.
        /// </summary>
        [DataMember(Name = "table", Order = 10)]
        [XmlElement(typeof(table), ElementName = "table", Order = 10, IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Collection<table> __tableCollection;

        [XmlIgnore]
        public Collection<table> tableCollection
        {
            get { if (__tableCollection == null) __tableCollection = new Collection<table>(); return __tableCollection; }
            set { __tableCollection = value; }
        }


    }
}
