using System.Collections.Generic;
using MinoTia.EVS.CTSMAPI;

namespace TORSATRA.ServicesWrapper.EVS
{
    /// <summary>Which codes of a vocabulary domain to give, and how a search matches them.</summary>
    public class CodeFilterParameters
    {
        public string VocabularyDomain { get; set; }

        public int MaxSelectedCodes { get; set; }

        public MatchAlgorithm MatchAlgorithm { get; set; }

        public MatchProperty MatchProperty { get; set; }

        public string MatchText { get; set; }
    }

    /// <summary>Codes with the values of the named properties.</summary>
    public class CodeFilterParametersWithProperty : CodeFilterParameters
    {
        public List<string> Properties { get; set; }
    }
}
