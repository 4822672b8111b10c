namespace MinoTia.HL7.CDA {
	using System;
	using System.Xml.Serialization;
	using Types;
	using System.ComponentModel;
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlRootAttribute(ElementName="colgroup",IsNullable=false)]
	public partial class colgroup {
		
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
		
		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName="styleCode",
			DataType="NMTOKENS")]
		[System.Runtime.Serialization.DataMemberAttribute(Name="styleCode")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public string __styleCode;
		
		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName="span",
			DataType="string")]
		[System.Runtime.Serialization.DataMemberAttribute(Name="span")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public string __span;
		
		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName="width",
			DataType="string")]
		[System.Runtime.Serialization.DataMemberAttribute(Name="width")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public string __width;
		
		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName="align")]
		[System.Runtime.Serialization.DataMemberAttribute(Name="align")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public MinoTia.HL7.ITS.align __align;
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool __alignSpecified;
		
		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName="char",
			DataType="string")]
		[System.Runtime.Serialization.DataMemberAttribute(Name="char")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public string __char;
		
		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName="charoff",
			DataType="string")]
		[System.Runtime.Serialization.DataMemberAttribute(Name="charoff")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public string __charoff;
		
		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName="valign")]
		[System.Runtime.Serialization.DataMemberAttribute(Name="valign")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public MinoTia.HL7.ITS.valign __valign;
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool __valignSpecified;
		
		[System.Xml.Serialization.XmlElementAttribute(Type=typeof(col),
			ElementName="col",
			IsNullable=false,
			Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
		[System.Runtime.Serialization.DataMemberAttribute(Name="col")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public MinoTia.Types.Collection<MinoTia.HL7.CDA.col> __colCollection;
		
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
		public string span {
			get { return this.__span; }
			set { this.__span = value;  }
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public string width {
			get { return this.__width; }
			set { this.__width = value;  }
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public MinoTia.HL7.ITS.align align {
			get {
				return this.__align;
			}
			set {
				this.__align = value;
				this.__alignSpecified = true;
			}
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public string @char {
			get { return this.__char; }
			set { this.__char = value;  }
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public string charoff {
			get { return this.__charoff; }
			set { this.__charoff = value;  }
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public MinoTia.HL7.ITS.valign valign {
			get {
				return this.__valign;
			}
			set {
				this.__valign = value;
				this.__valignSpecified = true;
			}
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public MinoTia.Types.Collection<col> colCollection {
			get {
				if (__colCollection == null) __colCollection = new MinoTia.Types.Collection<col>();
				return this.__colCollection;
			}
			set { this.__colCollection = value;  }
		}
	}
}
