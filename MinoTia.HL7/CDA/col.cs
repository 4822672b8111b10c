/*
 * Holds one col element that sets formatting for table columns. The serializer works on the public
 * fields, and the properties only relay values. For the align and valign attributes, a Specified
 * flag decides whether the attribute is written. The property setters raise that flag, so
 * assigning through the property is what makes the value appear in the output.
 */
namespace MinoTia.HL7.CDA {
	using System;
	using System.Xml.Serialization;
	using System.ComponentModel;
	
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlRootAttribute(ElementName="col",IsNullable=false)]
	public class col {
		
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
		
		/// <summary>
		/// span and width are kept as raw strings; no number parsing or range check happens here.
		/// </summary>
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
		
		/// <summary>
		/// Written only while __alignSpecified is true. XmlSerializer pairs a member with the bool
		/// member of the same name plus Specified, and sets that bool when it reads the attribute
		/// in.
		/// </summary>
		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName="align")]
		[System.Runtime.Serialization.DataMemberAttribute(Name="align")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public MinoTia.HL7.ITS.align __align;
		
		/// <summary>
		/// Setting __align directly leaves this flag unchanged, so a value stored that way is not
		/// written unless the flag is set too.
		/// </summary>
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
				// Any assignment sets the flag, including assigning the enum's default value;
				// clearing it needs a direct write to __alignSpecified.
				this.__alignSpecified = true;
			}
		}
		
		/// <summary>
		/// The @ prefix lets the C# keyword char be used as the property name; the XML attribute
		/// name comes from the field's mapping.
		/// </summary>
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
				// Same rule as align: the setter marks valign as present for serialization.
				this.__valignSpecified = true;
			}
		}
	}
}
