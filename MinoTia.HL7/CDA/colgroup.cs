namespace MinoTia.HL7.CDA {
    using System;
    using System.Collections;
    using System.Xml.Serialization;
    using Types;
    using System.ComponentModel;
    
    
    /// <summary>
    /// Serialized column group. It also acts as a list of col through GetEnumerator, Add, the
    /// indexer, Count, Clear and Remove, which all forward to colCollection and so create it on
    /// first use.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(ElementName="colgroup", IsNullable=false)]
    public partial class colgroup {
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="ID", DataType="ID")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        [System.Runtime.Serialization.DataMemberAttribute(Name="ID")]
        public string __ID;
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="language", DataType="NMTOKEN")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        [System.Runtime.Serialization.DataMemberAttribute(Name="language")]
        public string __language;
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="styleCode", DataType="NMTOKENS")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        [System.Runtime.Serialization.DataMemberAttribute(Name="styleCode")]
        public string __styleCode;
        
        /// <summary>
        /// span and width are kept as free strings; no numeric check is made here.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="span", DataType="string")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        [System.Runtime.Serialization.DataMemberAttribute(Name="span")]
        public string __span;
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="width", DataType="string")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        [System.Runtime.Serialization.DataMemberAttribute(Name="width")]
        public string __width;
        
        /// <summary>
        /// Enum attribute. XmlSerializer writes it only when __alignSpecified is true, by the
        /// FieldNameSpecified convention.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="align")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        [System.Runtime.Serialization.DataMemberAttribute(Name="align")]
        public MinoTia.HL7.ITS.align __align;
        
        /// <summary>
        /// Set by the align property setter. Writing __align directly leaves this false, and the
        /// value is then dropped on output.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public bool __alignSpecified;
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="char", DataType="string")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        [System.Runtime.Serialization.DataMemberAttribute(Name="char")]
        public string __char;
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="charoff", DataType="string")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        [System.Runtime.Serialization.DataMemberAttribute(Name="charoff")]
        public string __charoff;
        
        /// <summary>
        /// Written only when __valignSpecified is true, so default enum values are not sent by
        /// accident.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="valign")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        [System.Runtime.Serialization.DataMemberAttribute(Name="valign")]
        public MinoTia.HL7.ITS.valign __valign;
        
        /// <summary>
        /// Set by the valign property setter; assigning __valign directly leaves the attribute
        /// unwritten.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public bool __valignSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(Type=typeof(col), ElementName="col", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        [System.Runtime.Serialization.DataMemberAttribute(Name="col")]
        public MinoTia.Types.Collection<col> __colCollection;

        /// <summary>
        /// DispId -4 marks this as the COM enumerator, so COM clients can iterate the columns with
        /// For Each.
        /// </summary>
        [System.Runtime.InteropServices.DispId(-4)]
        public IEnumerator GetEnumerator() {
            // Reading colCollection may allocate the list, so enumerating an empty group gives an
            // empty enumerator, not an exception.
            return ((IEnumerator)(this.colCollection.GetEnumerator()));
        }
        
        public void Add(col obj) {
            this.colCollection.Add(obj);
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public col this[int index] {
            get {
                return this.colCollection[index];
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public int Count {
            get {
                return this.colCollection.Count;
            }
        }
        
        public void Clear() {
            this.colCollection.Clear();
        }
        
        /// <summary>
        /// Removes the column at index and returns it.
        /// </summary>
        public col Remove(int index) {
            col item = this.colCollection[index];
            this.colCollection.RemoveAt(index);
            return item;
        }
        
        /// <summary>
        /// Removes the first matching instance by equality; nothing happens if the col is absent.
        /// </summary>
        public void Remove(col obj) {
            this.colCollection.Remove(obj);
        }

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
        public string span { // .NET CLR friendly property
            get {
                return this.__span;
            }
            set {
                this.__span = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public string width { // .NET CLR friendly property
            get {
                return this.__width;
            }
            set {
                this.__width = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public MinoTia.HL7.ITS.align align { // .NET CLR friendly property
            get {
                return this.__align;
            }
            // The setter also flags the value as specified, so any assignment, even the enum's
            // default, makes align appear in the output.
            set {
                this.__align = value;
                this.__alignSpecified = true;
            }
        }

        /// <summary>
        /// Verbatim identifier, because char is a C# keyword; it maps to the XML attribute char.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public string @char { // .NET CLR friendly property
            get {
                return this.__char;
            }
            set {
                this.__char = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public string charoff { // .NET CLR friendly property
            get {
                return this.__charoff;
            }
            set {
                this.__charoff = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public MinoTia.HL7.ITS.valign valign { // .NET CLR friendly property
            get {
                return this.__valign;
            }
            // Assigning marks valign specified so it is written, even for the default enum value.
            set {
                this.__valign = value;
                this.__valignSpecified = true;
            }
        }

        /// <summary>
        /// Lazily created. The list-style members above all go through this getter, never the
        /// field, so they never see null.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public MinoTia.Types.Collection<col> colCollection {
            get {
                if (this.__colCollection== null) {
                    this.__colCollection= new MinoTia.Types.Collection<col>();
                }
                return this.__colCollection;
            }
            set {
                this.__colCollection = value;
            }
        }
    }
}
