/*
 * Represents a table body that holds tr rows plus the ID, language, styleCode, align, char,
 * charoff and valign attributes, serialized by XmlSerializer from the public double-underscore
 * fields. Beside the plain property wrappers, it offers list-style members that forward to the
 * lazily created trCollection. This lets a tbody be filled, indexed and walked as if it were the
 * row list itself. The align and valign setters also raise their Specified flags, so only enum
 * attributes that were assigned are written.
 */
#pragma warning disable 1591

namespace MinoTia.HL7.CDA
{
    using System.Xml.Serialization;
    using System.Collections;
    using System.Xml.Schema;
    using System.ComponentModel;
    using MinoTia.Types;
    using System.Runtime.Serialization;
    
    
    [System.Serializable()]
    [System.Xml.Serialization.XmlRootAttribute("tbody", IsNullable=false)]
    public class tbody {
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
        /// align and valign are enums paired with Specified flags below. While a flag is false, the
        /// serializer leaves that attribute out.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="align")]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [DataMember(Name="align")]
        public global::MinoTia.HL7.ITS.align __align = default(global::MinoTia.HL7.ITS.align);
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public bool __alignSpecified = false;
        /// <summary>
        /// char and charoff are kept as free text, and this class neither parses nor checks them.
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
        /// Rows are the only child elements. This field stays null until something reads
        /// trCollection.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("tr", typeof(tr), Form=System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable=false)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [DataMember(Name="tr")]
        public Collection<tr> __trCollection = default(Collection<tr>);
        /// <summary>
        /// DispId -4 is the COM identifier for a collection enumerator. The public GetEnumerator
        /// also lets a C# foreach walk the rows, but items come out typed as object, so loops must
        /// cast them to tr.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(-4)]
        public IEnumerator GetEnumerator()
        {
            return ((IEnumerator)(this.trCollection.GetEnumerator()));
        }
        /// <summary>
        /// Going through trCollection rather than the field means the first Add on a new tbody
        /// creates the list.
        /// </summary>
        public void Add(tr obj)
        {
            this.trCollection.Add(obj);
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public tr this[int index]
        {
            get
            {
                return this.trCollection[index];
            }
        }
        /// <summary>
        /// Reading Count on a fresh tbody allocates the row list through the lazy getter.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public int Count
        {
            get
            {
                return this.trCollection.Count;
            }
        }
        public void Clear()
        {
            this.trCollection.Clear();
        }
        /// <summary>
        /// The row is fetched by index first, so a bad index throws before anything is removed. The
        /// removal itself is then done by position.
        /// </summary>
        public tr Remove(int index)
        {
            tr _tr = this.trCollection[index];
            this.trCollection.RemoveAt(index);
            return _tr;
        }
        /// <summary>
        /// Unlike the index overload, this removes by value and returns nothing, so the caller
        /// cannot learn from it whether the row was present.
        /// </summary>
        public void Remove(tr obj)
        {
            this.trCollection.Remove(obj);
        }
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
        public global::MinoTia.HL7.ITS.align align
        {
            get
            {
                return this.__align;
            }
            set
            {
                // Assigning even the default value marks the attribute for output. Only writing
                // __alignSpecified directly removes it again.
                this.__align = value;
                this.__alignSpecified = true;
            }
        }
        /// <summary>
        /// The @ prefix is required because char is a C# keyword.
        /// </summary>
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
                this.__valign = value;
                this.__valignSpecified = true;
            }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public Collection<tr> trCollection
        {
            get
            {
                // Every list-style member above depends on this getter never returning null. A
                // null assigned through the setter is replaced here on the next read.
                if ((this.__trCollection == null))
                    this.__trCollection = new Collection<tr>();
                return this.__trCollection;
            }
            set
            {
                this.__trCollection = value;
            }
        }
    }
}

#pragma warning restore 1591
