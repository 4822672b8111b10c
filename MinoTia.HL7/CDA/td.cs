/*
 * Converts a table cell to and from XML via XmlSerializer. Cell attributes such as header links,
 * scope, span counts and alignment live in public double-underscore fields that the serializer
 * reads and writes, while same-named XmlIgnore properties wrap them for code. The three enum
 * attributes, scope, align and valign, each travel with a Specified flag that their property
 * setters raise, so enums that were never assigned are left out of the output. Child markup is
 * split by element name into one lazily created collection per kind, and loose text goes to Value.
 * A cell accepts the same inline kinds as content, plus paragraph and list blocks.
 */
#pragma warning disable 1591

namespace MinoTia.HL7.CDA
{
    using System.Xml.Serialization;
    using System.Xml.Schema;
    using System.ComponentModel;
    using MinoTia.Types;
    using System.Runtime.Serialization;
    
    
    /// <summary>
    /// A cell can hold content elements, which themselves nest further content, so the markup tree
    /// under one cell can run deep through this type and content.
    /// </summary>
    [System.Serializable()]
    [System.Xml.Serialization.XmlRootAttribute("td", IsNullable=false)]
    public class td {
        /// <summary>
        /// An XSD ID value, which other cells' headers attributes can refer to.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="ID", DataType="ID")]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [DataMember(Name="ID")]
        public string __ID = default(string);
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="language", DataType="NMTOKEN")]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [DataMember(Name="language")]
        public string __language = default(string);
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="styleCode", DataType="NMTOKENS")]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [DataMember(Name="styleCode")]
        public string __styleCode = default(string);
        /// <summary>
        /// abbr and axis are free text, written exactly as assigned.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="abbr", DataType="string")]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [DataMember(Name="abbr")]
        public string __abbr = default(string);
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="axis", DataType="string")]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [DataMember(Name="axis")]
        public string __axis = default(string);
        /// <summary>
        /// IDREFS means one string of space-separated ID values. Several header cells are named
        /// inside this single string, not in a collection.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="headers", DataType="IDREFS")]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [DataMember(Name="headers")]
        public string __headers = default(string);
        /// <summary>
        /// scope is an enum and cannot be null, so __scopeSpecified alone decides whether the
        /// attribute is written.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="scope")]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [DataMember(Name="scope")]
        public global::MinoTia.HL7.ITS.scope __scope = default(global::MinoTia.HL7.ITS.scope);
        /// <summary>
        /// XmlSerializer links this flag to __scope by its name suffix. When false, the attribute
        /// is dropped on write, and the flag becomes true when a document being read carries scope.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public bool __scopeSpecified = false;
        /// <summary>
        /// rowspan and colspan are strings, not integers. A value such as "2" is kept as text, and
        /// this class does no numeric parsing.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="rowspan", DataType="string")]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [DataMember(Name="rowspan")]
        public string __rowspan = default(string);
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="colspan", DataType="string")]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [DataMember(Name="colspan")]
        public string __colspan = default(string);
        /// <summary>
        /// Uses the same enum-plus-flag arrangement as scope. align and valign each have their own
        /// flag.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="align")]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [DataMember(Name="align")]
        public global::MinoTia.HL7.ITS.align __align = default(global::MinoTia.HL7.ITS.align);
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public bool __alignSpecified = false;
        /// <summary>
        /// char and charoff are free-text attributes, stored and written unchanged.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="char", DataType="string")]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [DataMember(Name="char")]
        public string __char = default(string);
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="charoff", DataType="string")]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [DataMember(Name="charoff")]
        public string __charoff = default(string);
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="valign")]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [DataMember(Name="valign")]
        public global::MinoTia.HL7.ITS.valign __valign = default(global::MinoTia.HL7.ITS.valign);
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public bool __valignSpecified = false;
        /// <summary>
        /// Each XmlElementAttribute routes one element name into one list when reading, and writes
        /// that list's items back under the same name.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("content", typeof(content), Form=System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable=false)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [DataMember(Name="content")]
        public Collection<content> __contentCollection = default(Collection<content>);
        [System.Xml.Serialization.XmlElementAttribute("linkHtml", typeof(linkHtml), Form=System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable=false)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [DataMember(Name="linkHtml")]
        public Collection<linkHtml> __linkHtmlCollection = default(Collection<linkHtml>);
        /// <summary>
        /// sub and sup hold only strings, one per element's text content.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("sub", typeof(string), Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="string", IsNullable=false)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [DataMember(Name="sub")]
        public Collection<string> __subCollection = default(Collection<string>);
        [System.Xml.Serialization.XmlElementAttribute("sup", typeof(string), Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="string", IsNullable=false)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [DataMember(Name="sup")]
        public Collection<string> __supCollection = default(Collection<string>);
        [System.Xml.Serialization.XmlElementAttribute("br", typeof(br), Form=System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable=false)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [DataMember(Name="br")]
        public Collection<br> __brCollection = default(Collection<br>);
        [System.Xml.Serialization.XmlElementAttribute("footnote", typeof(footnote), Form=System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable=false)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [DataMember(Name="footnote")]
        public Collection<footnote> __footnoteCollection = default(Collection<footnote>);
        [System.Xml.Serialization.XmlElementAttribute("footnoteRef", typeof(footnoteRef), Form=System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable=false)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [DataMember(Name="footnoteRef")]
        public Collection<footnoteRef> __footnoteRefCollection = default(Collection<footnoteRef>);
        [System.Xml.Serialization.XmlElementAttribute("renderMultiMedia", typeof(renderMultiMedia), Form=System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable=false)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [DataMember(Name="renderMultiMedia")]
        public Collection<renderMultiMedia> __renderMultiMediaCollection = default(Collection<renderMultiMedia>);
        /// <summary>
        /// paragraph and list are block children that content itself does not accept, and here they
        /// may appear directly inside a cell.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("paragraph", typeof(paragraph), Form=System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable=false)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [DataMember(Name="paragraph")]
        public Collection<paragraph> __paragraphCollection = default(Collection<paragraph>);
        [System.Xml.Serialization.XmlElementAttribute("list", typeof(list), Form=System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable=false)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [DataMember(Name="list")]
        public Collection<list> __listCollection = default(Collection<list>);
        /// <summary>
        /// Holds text sitting directly in the cell, outside any child element. It stays null when
        /// there is none.
        /// </summary>
        [System.Xml.Serialization.XmlTextAttribute(DataType="string")]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public string __Value = default(string);
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public string ID
        {
            get
            {
                return this.__ID;
            }
            set
            {
                this.__ID = value;
            }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public string language
        {
            get
            {
                return this.__language;
            }
            set
            {
                this.__language = value;
            }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public string styleCode
        {
            get
            {
                return this.__styleCode;
            }
            set
            {
                this.__styleCode = value;
            }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public string abbr
        {
            get
            {
                return this.__abbr;
            }
            set
            {
                this.__abbr = value;
            }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public string axis
        {
            get
            {
                return this.__axis;
            }
            set
            {
                this.__axis = value;
            }
        }
        /// <summary>
        /// To name several header cells, callers must join the IDs with spaces themselves before
        /// assigning.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public string headers
        {
            get
            {
                return this.__headers;
            }
            set
            {
                this.__headers = value;
            }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public global::MinoTia.HL7.ITS.scope scope
        {
            get
            {
                return this.__scope;
            }
            // Setting the property, even to the enum default, turns the flag on. It is never
            // turned off here, so clearing the attribute means writing __scopeSpecified = false.
            set
            {
                this.__scope = value;
                this.__scopeSpecified = true;
            }
        }
        /// <summary>
        /// Returns the raw text. A caller needing a number must parse it and also handle null,
        /// which comes back when the attribute was absent.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public string rowspan
        {
            get
            {
                return this.__rowspan;
            }
            set
            {
                this.__rowspan = value;
            }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public string colspan
        {
            get
            {
                return this.__colspan;
            }
            set
            {
                this.__colspan = value;
            }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public global::MinoTia.HL7.ITS.align align
        {
            get
            {
                return this.__align;
            }
            set
            {
                // The flag is raised on the next line. Assigning __align directly would skip that
                // step and leave the attribute unwritten.
                this.__align = value;
                this.__alignSpecified = true;
            }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public string @char
        {
            get
            {
                return this.__char;
            }
            set
            {
                this.__char = value;
            }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public string charoff
        {
            get
            {
                return this.__charoff;
            }
            set
            {
                this.__charoff = value;
            }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public global::MinoTia.HL7.ITS.valign valign
        {
            get
            {
                return this.__valign;
            }
            set
            {
                // As with align, only this setter raises the flag. Writing __valign directly keeps
                // the attribute out of the output.
                this.__valign = value;
                this.__valignSpecified = true;
            }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public Collection<content> contentCollection
        {
            get
            {
                // A null field is replaced by a new empty collection and stored. Later reads
                // therefore see the same instance, and edits made through it persist.
                if ((this.__contentCollection == null))
                    this.__contentCollection = new Collection<content>();
                return this.__contentCollection;
            }
            set
            {
                // Null is accepted here, and the next read then creates a fresh empty list.
                this.__contentCollection = value;
            }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public Collection<linkHtml> linkHtmlCollection
        {
            get
            {
                if ((this.__linkHtmlCollection == null))
                    this.__linkHtmlCollection = new Collection<linkHtml>();
                return this.__linkHtmlCollection;
            }
            set
            {
                this.__linkHtmlCollection = value;
            }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public Collection<string> subCollection
        {
            get
            {
                if ((this.__subCollection == null))
                    this.__subCollection = new Collection<string>();
                return this.__subCollection;
            }
            set
            {
                this.__subCollection = value;
            }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public Collection<string> supCollection
        {
            get
            {
                if ((this.__supCollection == null))
                    this.__supCollection = new Collection<string>();
                return this.__supCollection;
            }
            set
            {
                this.__supCollection = value;
            }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public Collection<br> brCollection
        {
            get
            {
                if ((this.__brCollection == null))
                    this.__brCollection = new Collection<br>();
                return this.__brCollection;
            }
            set
            {
                this.__brCollection = value;
            }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public Collection<footnote> footnoteCollection
        {
            get
            {
                // As with the other lists, merely reading this property allocates it.
                if ((this.__footnoteCollection == null))
                    this.__footnoteCollection = new Collection<footnote>();
                return this.__footnoteCollection;
            }
            set
            {
                this.__footnoteCollection = value;
            }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public Collection<footnoteRef> footnoteRefCollection
        {
            get
            {
                if ((this.__footnoteRefCollection == null))
                    this.__footnoteRefCollection = new Collection<footnoteRef>();
                return this.__footnoteRefCollection;
            }
            set
            {
                this.__footnoteRefCollection = value;
            }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public Collection<renderMultiMedia> renderMultiMediaCollection
        {
            get
            {
                if ((this.__renderMultiMediaCollection == null))
                    this.__renderMultiMediaCollection = new Collection<renderMultiMedia>();
                return this.__renderMultiMediaCollection;
            }
            set
            {
                this.__renderMultiMediaCollection = value;
            }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public Collection<paragraph> paragraphCollection
        {
            get
            {
                // Follows the same create-on-null rule, so a cell with no paragraphs still returns
                // an empty, non-null list.
                if ((this.__paragraphCollection == null))
                    this.__paragraphCollection = new Collection<paragraph>();
                return this.__paragraphCollection;
            }
            set
            {
                this.__paragraphCollection = value;
            }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public Collection<list> listCollection
        {
            get
            {
                // Here list is the child element type from this namespace, not a generic list. The
                // collection holds those elements in the order they were added or read.
                if ((this.__listCollection == null))
                    this.__listCollection = new Collection<list>();
                return this.__listCollection;
            }
            set
            {
                this.__listCollection = value;
            }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public string Value
        {
            get
            {
                // Returns null when the cell had no direct text, since __Value is never
                // initialized otherwise.
                return this.__Value;
            }
            set
            {
                this.__Value = value;
            }
        }
    }
}

#pragma warning restore 1591
