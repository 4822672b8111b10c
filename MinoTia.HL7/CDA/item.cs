/*
 * Models one item element of narrative markup as mixed content: three attributes, an optional
 * caption, one collection per kind of child element, and free text. Each public double-underscore
 * field carries the serializer mapping, and the matching XmlIgnore property returns that same
 * field, creating an empty caption or collection on first read so callers can add children without
 * a null check. An item can hold paragraphs, lists and tables, and a paragraph in turn holds its
 * own content, link, footnote and similar children, so whole trees are built by chaining these
 * getters.
 */
namespace MinoTia.HL7.CDA {
    using System.Xml.Serialization;
    
    
    /// <summary>
    /// XmlRoot names the element only when an item is serialized as the root object; when it sits
    /// inside another object, that parent's member attribute chooses the element name.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(ElementName="item", IsNullable=false)]
    public class item {
        
        /// <summary>
        /// Typed as xs:ID, so the value is meant to be an NCName unique within the whole document;
        /// keeping it unique is up to whoever assigns it.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="ID", DataType="ID")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        [System.Runtime.Serialization.DataMemberAttribute(Name="ID")]
        public string __ID;
        
        /// <summary>
        /// NMTOKEN allows one token with no spaces, unlike styleCode, which takes a list.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="language", DataType="NMTOKEN")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        [System.Runtime.Serialization.DataMemberAttribute(Name="language")]
        public string __language;
        
        /// <summary>
        /// NMTOKENS maps to a single string here, so several style codes go into this one value
        /// separated by single spaces.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="styleCode", DataType="NMTOKENS")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        [System.Runtime.Serialization.DataMemberAttribute(Name="styleCode")]
        public string __styleCode;

        /// <summary>
        /// A single optional caption; with IsNullable=false a null field writes no caption element.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Type=typeof(caption), ElementName="caption", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        [System.Runtime.Serialization.DataMemberAttribute(Name="caption")]
        public caption __caption;

        /// <summary>
        /// XmlElement on a list field, with no XmlArray wrapper, writes each entry as its own
        /// content element directly under item; an empty or null list writes none.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Type=typeof(content), ElementName="content", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        [System.Runtime.Serialization.DataMemberAttribute(Name="content")]
        public MinoTia.Types.Collection<content> __contentCollection;
        
        [System.Xml.Serialization.XmlElementAttribute(Type=typeof(linkHtml), ElementName="linkHtml", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        [System.Runtime.Serialization.DataMemberAttribute(Name="linkHtml")]
        public MinoTia.Types.Collection<linkHtml> __linkHtmlCollection;

        /// <summary>
        /// Each string becomes the text of one sub element, so three entries give three sibling sub
        /// elements.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Type=typeof(string), ElementName="sub", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="string")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        [System.Runtime.Serialization.DataMemberAttribute(Name="sub")]
        public MinoTia.Types.Collection<string> __subCollection;

        /// <summary>
        /// Same one-string-per-element mapping as sub, written as sup elements.
        /// </summary>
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

        /// <summary>
        /// footnoteRef entries live in a list separate from footnote entries, so a reference and a
        /// note are added through different collections.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Type=typeof(footnoteRef), ElementName="footnoteRef", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        [System.Runtime.Serialization.DataMemberAttribute(Name="footnoteRef")]
        public MinoTia.Types.Collection<footnoteRef> __footnoteRefCollection;

        [System.Xml.Serialization.XmlElementAttribute(Type=typeof(renderMultiMedia), ElementName="renderMultiMedia", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        [System.Runtime.Serialization.DataMemberAttribute(Name="renderMultiMedia")]
        public MinoTia.Types.Collection<renderMultiMedia> __renderMultiMediaCollection;
        
        /// <summary>
        /// Lets an item contain whole paragraph objects, whose own fields repeat most of the inline
        /// members declared above.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Type=typeof(paragraph), ElementName="paragraph", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        [System.Runtime.Serialization.DataMemberAttribute(Name="paragraph")]
        public MinoTia.Types.Collection<paragraph> __paragraphCollection;
        
        [System.Xml.Serialization.XmlElementAttribute(Type=typeof(list), ElementName="list", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        [System.Runtime.Serialization.DataMemberAttribute(Name="list")]
        public MinoTia.Types.Collection<list> __listCollection;
        
        /// <summary>
        /// Each collection is written as one group of its kind, in field declaration order from
        /// caption through table, so moving a field moves where its elements appear among the
        /// children.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Type=typeof(table), ElementName="table", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        [System.Runtime.Serialization.DataMemberAttribute(Name="table")]
        public MinoTia.Types.Collection<table> __tableCollection;

        /// <summary>
        /// Holds the element's character text; XmlText makes the serializer treat it as text
        /// content rather than as a child element.
        /// </summary>
        [System.Xml.Serialization.XmlTextAttribute(DataType="string")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public string __Value; // XmlText becomes value.

        /// <summary>
        /// Plain pass-through to __ID; XmlIgnore stops the property from being serialized a second
        /// time as an ID child element.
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

        /// <summary>
        /// Returns the raw space-separated string; splitting it into separate codes is left to the
        /// caller.
        /// </summary>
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
                // Unlike the collections, reading caption changes the output: the first get stores
                // a new caption, which is then written as a caption element even when left empty.
                if (this.__caption== null)
                    this.__caption= new  caption();
                return this.__caption;
            }
            // Setting null removes the caption element from output until the getter is read again.
            set {
                this.__caption= value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public MinoTia.Types.Collection<content> contentCollection {
            get {
                // Creates the list on first read so children can be added with
                // contentCollection.Add; an empty list still produces no content elements, so this
                // lazy creation does not alter the XML.
                if (this.__contentCollection == null) {
                    this.__contentCollection = new MinoTia.Types.Collection<content>();
                }
                return this.__contentCollection;
            }
            // A null assigned here is replaced by a fresh empty list on the next get, so the
            // getter never hands back null.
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
                // Strings added here are plain text; each becomes the body of one sub element,
                // with the usual XML escaping applied on write.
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
                // Footnote objects added here are written after the br entries and before the
                // footnoteRef ones.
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
        public MinoTia.Types.Collection<paragraph> paragraphCollection {
            get {
                // Paragraphs added here are serialized in list order, after the footnote,
                // footnoteRef and renderMultiMedia children.
                if (this.__paragraphCollection== null) {
                    this.__paragraphCollection= new MinoTia.Types.Collection<paragraph>();
                }
                return this.__paragraphCollection;
            }
            set {
                this.__paragraphCollection = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public MinoTia.Types.Collection<list> listCollection {
            get {
                if (this.__listCollection== null) {
                    this.__listCollection= new MinoTia.Types.Collection<list>();
                }
                return this.__listCollection;
            }
            set {
                this.__listCollection = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public MinoTia.Types.Collection<table> tableCollection {
            get {
                // Tables added here come last among the child elements, following the field
                // declaration order.
                if (this.__tableCollection== null) {
                    this.__tableCollection= new MinoTia.Types.Collection<table>();
                }
                return this.__tableCollection;
            }
            set {
                this.__tableCollection = value;
            }
        }
        
        /// <summary>
        /// Gives access to the same text that XmlText maps; setting it to null writes no text.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public string Value { // .NET CLR friendly property
            get {
                return this.__Value;
            }
            set {
                this.__Value = value;
            }
        }
    }
}
