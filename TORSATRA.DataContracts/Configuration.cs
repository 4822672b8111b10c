using System.Collections.Generic;
using System.Runtime.Serialization;
using MinoTia.HL7.ITS;
using MinoTia.HL7.V3.RIM;

namespace TORSATRA.DataContracts
{
    /// <summary>Whom a stored configuration belongs to.</summary>
    public enum ConfigType
    {
        Domain,
        Setup,
        User
    }

    /// <summary>
    /// A stored configuration of a domain or a user: named sections, each a list of elements.
    /// SectionList is null when the configuration service holds nothing for the request.
    /// </summary>
    public class Configuration
    {
        public ConfigType ConfigType { get; set; }

        public string Domain { get; set; }

        public string UserName { get; set; }

        public Dictionary<string, List<Element>> SectionList { get; set; }
    }

    /// <summary>One setting of a section; its value is any HL7 datatype (ST, CD, INT, BL ...) or an entity reference.</summary>
    [KnownType(typeof(EntityIdentification))]
    public class Element
    {
        public string Key { get; set; }

        public ANY Value { get; set; }

        public string FriendlyName { get; set; }
    }
}
