// Stand-in for the bed manager's configuration service (IConfigurationOperationsService). It keeps
// the application configuration of each domain (sections of elements, selected by a section key
// prefix or by one section key) and the user profiles in memory, loaded at start from
// data/configuration.xml; what is set is kept until the host stops.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Xml.Serialization;
using MinoTia.HL7.ITS;
using MinoTia.HL7.V3.RIM;
using TORSATRA.DataContracts;
using TORSATRA.FaultContracts;
using TORSATRA.ServicesWrapper.BMService;

namespace ServicesHost
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, IncludeExceptionDetailInFaults = true)]
    public class ConfigurationOperationsService : IConfigurationOperationsService
    {
        /// <summary>The sections of each domain, by section key (keys match case-sensitively).</summary>
        private readonly Dictionary<string, Dictionary<string, List<Element>>> domains = new Dictionary<string, Dictionary<string, List<Element>>>();

        /// <summary>The profiles, by domain and user name.</summary>
        private readonly Dictionary<string, Configuration> profiles = new Dictionary<string, Configuration>(StringComparer.OrdinalIgnoreCase);

        public ConfigurationOperationsService(string dataFolder)
        {
            ConfigurationData data;
            using (var reader = File.OpenText(Path.Combine(dataFolder, "configuration.xml")))
                data = (ConfigurationData)new XmlSerializer(typeof(ConfigurationData), new[] { typeof(EntityIdentification) }).Deserialize(reader);
            foreach (var domain in data.Domains)
                domains[domain.Id] = domain.Sections.ToDictionary(s => s.Key, s => s.Elements.Select(e => e.ToElement()).ToList());
            foreach (var profile in data.Profiles)
                profiles[profile.Domain + "\\" + profile.UserName] = new Configuration
                {
                    ConfigType = profile.ConfigType,
                    Domain = profile.Domain,
                    UserName = profile.UserName,
                    SectionList = profile.Sections.ToDictionary(s => s.Key, s => s.Elements.Select(e => e.ToElement()).ToList())
                };
        }

        public Configuration GetApplicationConfiguration(string domainId, string keyPrefix, string configId)
        {
            lock (domains)
            {
                Dictionary<string, List<Element>> stored;
                var sections = domains.TryGetValue(domainId ?? string.Empty, out stored)
                    ? stored.Where(s => string.IsNullOrEmpty(configId) ? s.Key.StartsWith(keyPrefix, StringComparison.Ordinal) : s.Key == configId).ToList()
                    : new List<KeyValuePair<string, List<Element>>>();
                if (sections.Count == 0)
                    return new Configuration();
                return new Configuration
                {
                    ConfigType = ConfigType.Domain,
                    Domain = domainId,
                    UserName = string.Empty,
                    SectionList = sections.ToDictionary(s => s.Key, s => s.Value)
                };
            }
        }

        public void SetApplicationConfiguration(Configuration config, string keyPrefix, string configId)
        {
            lock (domains)
            {
                Dictionary<string, List<Element>> stored;
                if (!domains.TryGetValue(config.Domain, out stored))
                    domains[config.Domain] = stored = new Dictionary<string, List<Element>>();
                var given = config.SectionList ?? new Dictionary<string, List<Element>>();
                if (!string.IsNullOrEmpty(configId))
                {
                    if (given.ContainsKey(configId))
                        stored[configId] = given[configId];
                    else
                        stored.Remove(configId);
                    return;
                }
                foreach (var key in stored.Keys.Where(k => k.StartsWith(keyPrefix, StringComparison.Ordinal)).ToList())
                    stored.Remove(key);
                foreach (var section in given.Where(s => s.Key.StartsWith(keyPrefix, StringComparison.Ordinal)))
                    stored[section.Key] = section.Value;
            }
        }

        public Configuration GetUserProfile(string userName, string domainId)
        {
            lock (domains)
            {
                Configuration profile;
                if (!profiles.TryGetValue(domainId + "\\" + userName, out profile))
                    throw new FaultException<DefaultConfigException>(new DefaultConfigException(), "No profile is stored for " + userName + "; the default one applies.");
                return profile;
            }
        }

        public void SetUserProfile(Configuration config)
        {
            lock (domains)
                profiles[config.Domain + "\\" + config.UserName] = config;
        }

        public Dictionary<string, Configuration> GetApplicationConfigurationForHomePage(string domainId, List<string> configIds)
        {
            return configIds.ToDictionary(id => id, id => GetApplicationConfiguration(domainId, id, string.Empty));
        }

        /// <summary>The data file: the domains' sections and the user profiles.</summary>
        [XmlRoot("Configuration")]
        public class ConfigurationData
        {
            [XmlElement("Domain")]
            public List<DomainData> Domains = new List<DomainData>();

            [XmlElement("Profile")]
            public List<ProfileData> Profiles = new List<ProfileData>();
        }

        public class DomainData
        {
            [XmlAttribute]
            public string Id;

            [XmlElement("Section")]
            public List<SectionData> Sections = new List<SectionData>();
        }

        public class ProfileData
        {
            [XmlAttribute]
            public string Domain;

            [XmlAttribute]
            public string UserName;

            [XmlAttribute]
            public ConfigType ConfigType;

            [XmlElement("Section")]
            public List<SectionData> Sections = new List<SectionData>();
        }

        public class SectionData
        {
            [XmlAttribute]
            public string Key;

            [XmlElement("Element")]
            public List<ElementData> Elements = new List<ElementData>();
        }

        /// <summary>An element; its value is written with its type, e.g. xsi:type="hl7:CD" or xsi:type="EntityIdentification".</summary>
        public class ElementData
        {
            [XmlAttribute]
            public string Key;

            [XmlAttribute]
            public string FriendlyName = string.Empty;

            public ANY Value;

            public Element ToElement()
            {
                return new Element { Key = Key, FriendlyName = FriendlyName, Value = Value };
            }
        }
    }
}
