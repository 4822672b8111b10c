/*
 * Models a paragraph element of narrative markup with mixed content: ID, language and styleCode
 * attributes, an optional caption, one collection per kind of inline child, and text. It matches
 * item field for field except that it has no paragraph, list or table collections, so nested
 * paragraphs, lists or tables cannot be expressed through it. Public double-underscore fields
 * carry the serializer mapping, and the XmlIgnore properties hand out those same fields, creating
 * an empty caption or collection on first read.
 */
namespace MinoTia.HL7.CDA {
    using System.Xml.Serialization;
    
    
    /// <summary>
    /// XmlRoot applies only when a paragraph is the root object; inside an item the element name
    /// comes from item's paragraph member, so renaming here does not affect that case.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(ElementName="paragraph", IsNullable=false)]
    public class paragraph {
        
        /// <summary>
        /// An xs:ID value, expected to be an NCName unique across the whole document, including IDs
        /// on items and other elements.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="ID", DataType="ID")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        [System.Runtime.Serialization.DataMemberAttribute(Name="ID")]
        public string __ID;
        
        /// <summary>
        /// A single NMTOKEN, so the language value may not contain spaces.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="language", DataType="NMTOKEN")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        [System.Runtime.Serialization.DataMemberAttribute(Name="language")]
        public string __language;
        
        /// <summary>
        /// Several codes share this one string, space-separated, as NMTOKENS requires.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="styleCode", DataType="NMTOKENS")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        [System.Runtime.Serialization.DataMemberAttribute(Name="styleCode")]
        public string __styleCode;

        /// <summary>
        /// Omitted from the XML while null; once set, exactly one caption element is written.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Type=typeof(caption), ElementName="caption", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        [System.Runtime.Serialization.DataMemberAttribute(Name="caption")]
        public caption __caption;

        /// <summary>
        /// Each content entry is written as its own content element straight under paragraph; no
        /// wrapper element is produced because XmlArray is absent.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Type=typeof(content), ElementName="content", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        [System.Runtime.Serialization.DataMemberAttribute(Name="content")]
        public MinoTia.Types.Collection<content> __contentCollection;
        
        /// <summary>
        /// In output, all linkHtml elements follow all content elements, because serialization goes
        /// by field order rather than by when entries were added.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Type=typeof(linkHtml), ElementName="linkHtml", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        [System.Runtime.Serialization.DataMemberAttribute(Name="linkHtml")]
        public MinoTia.Types.Collection<linkHtml> __linkHtmlCollection;

        /// <summary>
        /// One string per sub element; the serializer escapes the text, so markup inside the string
        /// is written as literal characters.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Type=typeof(string), ElementName="sub", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="string")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        [System.Runtime.Serialization.DataMemberAttribute(Name="sub")]
        public MinoTia.Types.Collection<string> __subCollection;
        
        [System.Xml.Serialization.XmlElementAttribute(Type=typeof(string), ElementName="sup", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="string")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        [System.Runtime.Serialization.DataMemberAttribute(Name="sup")]
        public MinoTia.Types.Collection<string> __supCollection;

        [System.Xml.Serialization.XmlElementAttribute(Type=typeof(br), ElementName="br", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        [System.Runtime.Serialization.DataMemberAttribute(Name="br")]
        public MinoTia.Types.Collection<br> __brCollection;
        
        [System.Xml.Serialization.XmlElementAttribute(Type=typeof(footnote), ElementName="footnote", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        [System.Runtime.Serialization.DataMemberAttribute(Name="footnote")]
        public MinoTia.Types.Collection<footnote> __footnoteCollection;
        
        [System.Xml.Serialization.XmlElementAttribute(Type=typeof(footnoteRef), ElementName="footnoteRef", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        [System.Runtime.Serialization.DataMemberAttribute(Name="footnoteRef")]
        public MinoTia.Types.Collection<footnoteRef> __footnoteRefCollection;

        /// <summary>
        /// Last in field order, so renderMultiMedia elements are written after every other child
        /// kind in a paragraph.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Type=typeof(renderMultiMedia), ElementName="renderMultiMedia", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        [System.Runtime.Serialization.DataMemberAttribute(Name="renderMultiMedia")]
        public MinoTia.Types.Collection<renderMultiMedia> __renderMultiMediaCollection;

        /// <summary>
        /// Character text of the paragraph; XmlText maps it to element text, and null writes none.
        /// </summary>
        [System.Xml.Serialization.XmlTextAttribute(DataType="string")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public string __Value; // XmlText becomes value.

        /// <summary>
        /// Pass-through to __ID with no checking; XmlIgnore keeps it from being emitted again as an
        /// element.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public string ID { // .NET CLR friendly property
            get {
                return this.__ID;
            }
            set {
                this.__ID = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public string language { // .NET CLR friendly property
            get {
                return this.__language;
            }
            set {
                this.__language = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public string styleCode { // .NET CLR friendly property
            get {
                return this.__styleCode;
            }
            set {
                this.__styleCode = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public caption caption { // .NET CLR friendly property
            get {
                // A read of caption on a paragraph without one creates and stores an empty
                // caption, which then serializes as a caption element; test __caption for presence
                // instead.
                if (this.__caption== null)
                    this.__caption= new  caption();
                return this.__caption;
            }
            set {
                // Assigning null removes the caption from output until the getter is read again.
                this.__caption= value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public MinoTia.Types.Collection<content> contentCollection {
            get {
                // Creating the list on read does not change the output, since an empty list writes
                // no elements; it lets callers Add without first assigning a list.
                if (this.__contentCollection == null) {
                    this.__contentCollection = new MinoTia.Types.Collection<content>();
                }
                return this.__contentCollection;
            }
            // Accepts null; the getter then recreates an empty list on next access.
            set {
                this.__contentCollection = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public MinoTia.Types.Collection<linkHtml> linkHtmlCollection {
            get {
                if (this.__linkHtmlCollection == null) {
                    this.__linkHtmlCollection = new MinoTia.Types.Collection<linkHtml>();
                }
                return this.__linkHtmlCollection;
            }
            set {
                this.__linkHtmlCollection = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public MinoTia.Types.Collection<string> subCollection {
            get {
                if (this.__subCollection == null) {
                    this.__subCollection = new MinoTia.Types.Collection<string>();
                }
                return this.__subCollection;
            }
            set {
                this.__subCollection = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public MinoTia.Types.Collection<string> supCollection {
            get {
                // Holds the text of each sup element, one string apiece.
                if (this.__supCollection == null) {
                    this.__supCollection = new MinoTia.Types.Collection<string>();
                }
                return this.__supCollection;
            }
            set {
                this.__supCollection = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public MinoTia.Types.Collection<br> brCollection {
            get {
                // Each added br entry becomes one br element, written after the sup elements.
                if (this.__brCollection== null) {
                    this.__brCollection= new MinoTia.Types.Collection<br>();
                }
                return this.__brCollection;
            }
            set {
                this.__brCollection = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public MinoTia.Types.Collection<footnote> footnoteCollection {
            get {
                if (this.__footnoteCollection== null) {
                    this.__footnoteCollection= new MinoTia.Types.Collection<footnote>();
                }
                return this.__footnoteCollection;
            }
            set {
                this.__footnoteCollection = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public MinoTia.Types.Collection<footnoteRef> footnoteRefCollection {
            get {
                // Kept separate from footnoteCollection, so notes and references to them are added
                // through different lists.
                if (this.__footnoteRefCollection== null) {
                    this.__footnoteRefCollection= new MinoTia.Types.Collection<footnoteRef>();
                }
                return this.__footnoteRefCollection;
            }
            set {
                this.__footnoteRefCollection = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public MinoTia.Types.Collection<renderMultiMedia> renderMultiMediaCollection {
            get {
                // Lazy creation matches the other collections; an empty list leaves no
                // renderMultiMedia element in output.
                if (this.__renderMultiMediaCollection== null) {
                    this.__renderMultiMediaCollection= new MinoTia.Types.Collection<renderMultiMedia>();
                }
                return this.__renderMultiMediaCollection;
            }
            set {
                this.__renderMultiMediaCollection = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public string Value { // .NET CLR friendly property
            get {
                // Returns only the direct text; text inside content or other child collections is
                // not part of it.
                return this.__Value;
            }
            set {
                this.__Value = value;
            }
        }
    }
}
