using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace MinoTia.HL7.ITS
{
    /// <summary>Instance identifier: a root (an OID, a GUID or a domain name) and an extension.</summary>
    [Serializable]
    [DataContract(Namespace = "urn:hl7-org:v3")]
    [XmlType(Namespace = "urn:hl7-org:v3")]
    public class II : ANY
    {
        [XmlAttribute("root")]
        [DataMember]
        public string root;

        [XmlAttribute("extension")]
        [DataMember]
        public string extension;

        public II()
        {
        }

        public II(string root, string extension)
        {
            this.root = root;
            this.extension = extension;
        }

        /// <summary>Two identifiers are equal when root and extension match, ignoring case.</summary>
        public override bool Equals(object obj)
        {
            var other = obj as II;
            return other != null
                && string.Equals(root, other.root, StringComparison.InvariantCultureIgnoreCase)
                && string.Equals(extension, other.extension, StringComparison.InvariantCultureIgnoreCase);
        }

        public override int GetHashCode()
        {
            return (root ?? string.Empty).ToLowerInvariant().GetHashCode() ^ (extension ?? string.Empty).ToLowerInvariant().GetHashCode();
        }
    }
}
