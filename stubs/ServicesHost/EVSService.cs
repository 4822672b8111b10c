// Stand-in for the vocabulary service (EVS): keeps the vocabulary domains of data/EVS.xml in
// memory, answers code lists and searches from them and stores inserted, updated and deleted
// concepts. A concept's codeSystem names its domain.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Xml.Serialization;
using MinoTia.EVS.CTSMAPI;
using MinoTia.HL7.ITS;
using TORSATRA.ServicesWrapper.EVS;

namespace ServicesHost
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public class EVSService : IEVSService
    {
        private readonly List<Vocabulary> vocabularies;

        public EVSService(string dataFolder)
        {
            using (var file = File.OpenRead(Path.Combine(dataFolder, "EVS.xml")))
                vocabularies = (List<Vocabulary>)new XmlSerializer(typeof(List<Vocabulary>), new XmlRootAttribute("EVS")).Deserialize(file);
        }

        public List<CD> GetCodes(CodeFilterParameters filter)
        {
            return ConceptsOf(filter.VocabularyDomain).Take(filter.MaxSelectedCodes).Select(c => ToCD(c, filter.VocabularyDomain)).ToList();
        }

        public List<CDWithProperties> GetCodesWithProperties(CodeFilterParametersWithProperty filter)
        {
            return ConceptsOf(filter.VocabularyDomain).Take(filter.MaxSelectedCodes).Select(c => new CDWithProperties
            {
                code = c.Code,
                displayName = c.DisplayName,
                codeSystem = filter.VocabularyDomain,
                Properties = c.Properties.Where(p => filter.Properties != null && filter.Properties.Contains(p.Name))
                    .Select(p => new ConceptProperty { PropertyName = p.Name, PropertyValue = new ST(p.Value) }).ToList()
            }).ToList();
        }

        public List<CD> SearchConceptsWithPaging(CodeFilterParameters filter)
        {
            // isContainedIn on the code is the one match algorithm and property there are.
            return ConceptsOf(filter.VocabularyDomain).Where(c => c.Code.IndexOf(filter.MatchText ?? string.Empty, StringComparison.InvariantCultureIgnoreCase) >= 0)
                .Take(filter.MaxSelectedCodes).Select(c => ToCD(c, filter.VocabularyDomain)).ToList();
        }

        public List<CD> SearchConceptsWithPagingDB(CodeFilterParameters filter)
        {
            return SearchConceptsWithPaging(filter);
        }

        public void InsertConcept(CD concept)
        {
            Vocabulary vocabulary = vocabularies.FirstOrDefault(v => v.Domain == concept.codeSystem);
            if (vocabulary == null)
                vocabularies.Add(vocabulary = new Vocabulary { Domain = concept.codeSystem });
            if (vocabulary.Concepts.Any(c => c.Code == concept.code))
                throw new FaultException("The concept " + concept.code + " already exists in " + concept.codeSystem + ".");
            vocabulary.Concepts.Add(new Concept { Code = concept.code, DisplayName = concept.displayName });
        }

        public void UpdateConcept(CD concept)
        {
            Find(concept).DisplayName = concept.displayName;
        }

        public void DeleteConcept(CD concept)
        {
            vocabularies.First(v => v.Domain == concept.codeSystem).Concepts.Remove(Find(concept));
        }

        private IEnumerable<Concept> ConceptsOf(string domain)
        {
            Vocabulary vocabulary = vocabularies.FirstOrDefault(v => v.Domain == domain);
            return vocabulary == null ? new List<Concept>() : vocabulary.Concepts;
        }

        private Concept Find(CD concept)
        {
            Concept found = ConceptsOf(concept.codeSystem).FirstOrDefault(c => c.Code == concept.code);
            if (found == null)
                throw new FaultException("No concept " + concept.code + " in " + concept.codeSystem + ".");
            return found;
        }

        private static CD ToCD(Concept concept, string domain)
        {
            return new CD { code = concept.Code, displayName = concept.DisplayName, codeSystem = domain };
        }

        public class Vocabulary
        {
            [XmlAttribute]
            public string Domain { get; set; }

            [XmlElement("Concept")]
            public List<Concept> Concepts { get; set; } = new List<Concept>();
        }

        public class Concept
        {
            [XmlAttribute("code")]
            public string Code { get; set; }

            [XmlAttribute("displayName")]
            public string DisplayName { get; set; }

            [XmlElement("Property")]
            public List<Property> Properties { get; set; } = new List<Property>();
        }

        public class Property
        {
            [XmlAttribute]
            public string Name { get; set; }

            [XmlText]
            public string Value { get; set; }
        }
    }
}
