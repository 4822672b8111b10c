/*
 * Converts a content element to and from XML through XmlSerializer. The attributes ID, language,
 * styleCode and revised live in public double-underscore fields, which are what the serializer
 * reads and writes. Each kind of child element gets its own collection field, and character data
 * goes to __Value. The same-named properties are marked XmlIgnore and only wrap those fields for
 * code. The revised setter keeps a companion Specified flag in step, and the collection getters
 * create their list on first read so they never return null.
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
    /// The type refers to itself through __contentCollection, so content elements can nest inside
    /// one another to any depth. XmlRoot lets a content element also be the document element when
    /// it is serialized on its own.
    /// </summary>
    [System.Serializable()]
    [System.Xml.Serialization.XmlRootAttribute("content", IsNullable=false)]
    public class content {
        /// <summary>
        /// EditorBrowsable Advanced hides these raw fields from default IntelliSense listings,
        /// steering code toward the properties further down. This one is written as an XSD ID
        /// attribute.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="ID", DataType="ID")]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [DataMember(Name="ID")]
        public string __ID = default(string);
        /// <summary>
        /// NMTOKEN is a single name token with no spaces. It is stored here as plain text, and this
        /// class does no checking of its form.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="language", DataType="NMTOKEN")]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [DataMember(Name="language")]
        public string __language = default(string);
        /// <summary>
        /// NMTOKENS allows several space-separated tokens in this one string, so multiple style
        /// codes are joined by spaces rather than kept in a list.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="styleCode", DataType="NMTOKENS")]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [DataMember(Name="styleCode")]
        public string __styleCode = default(string);
        /// <summary>
        /// revised is an enum and has no null, so without a flag its default value would look like
        /// a real value. __revisedSpecified decides whether the attribute is written at all.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="revised")]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [DataMember(Name="revised")]
        public global::MinoTia.HL7.ITS.revised __revised = default(global::MinoTia.HL7.ITS.revised);
        /// <summary>
        /// XmlSerializer pairs this flag with __revised by the Specified name suffix. When it is
        /// false, the revised attribute is left out on write, and reading a document that carries
        /// the attribute sets it true. Assigning __revised directly leaves the flag untouched, so
        /// in code only the revised property setter marks the value for output.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public bool __revisedSpecified = false;
        /// <summary>
        /// Each XmlElementAttribute binds one child element name to one collection. On read,
        /// children are sorted into these lists by tag name, and on write each list's items come
        /// back out under that name.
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
        /// sub and sup carry only text, so they are plain string collections rather than element
        /// types, with one string per element's text.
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
        /// Holds the character data directly inside the element, as opposed to text inside sub or
        /// sup children.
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
        public global::MinoTia.HL7.ITS.revised revised
        {
            get
            {
                return this.__revised;
            }
            set
            {
                // Setting any value, including the enum default, turns the flag on. Nothing in
                // this class turns it back off, so dropping the attribute means writing
                // __revisedSpecified = false directly.
                this.__revised = value;
                this.__revisedSpecified = true;
            }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public Collection<content> contentCollection
        {
            get
            {
                // On the first read of a null field, the getter stores a new empty collection, so
                // callers can Add without a null check. A setter given null is accepted, and the
                // next read simply creates a fresh list again.
                if ((this.__contentCollection == null))
                    this.__contentCollection = new Collection<content>();
                return this.__contentCollection;
            }
            set
            {
                this.__contentCollection = value;
            }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public Collection<linkHtml> linkHtmlCollection
        {
            get
            {
                // Even a read-only look such as checking a count allocates the list. After that
                // the field is non-null but empty.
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
        public string Value
        {
            get
            {
                // Returns null when the element had no direct text, since nothing initializes
                // __Value.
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
