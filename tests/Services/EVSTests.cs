using System.Collections.Generic;
using System.Linq;
using MinoTia.EVS.CTSMAPI;
using MinoTia.HL7.ITS;
using TORSATRA.ServicesWrapper.EVS;
using Xunit;

namespace TORSATRA.Tests.Services
{
    [Collection("Services")]
    public class EVSTests
    {
        [Fact]
        public void CodesPropertiesSearchAndConceptChangesComeThroughTheFactory()
        {
            IEVSWrapper evs = EVSFactory.Instance;
            var movements = new CodeFilterParameters { VocabularyDomain = "TypeOfMovement", MaxSelectedCodes = int.MaxValue };
            Assert.Equal(new[] { "SPRINGFIELD_1", "SPRINGFIELD_13", "SHELBYVILLE_1" }, evs.GetCodes(movements).Select(c => c.code));

            evs.InsertConcept(new CD { code = "SPRINGFIELD_4", displayName = "TRANSFER IN", codeSystem = "TypeOfMovement" });
            Assert.Contains(evs.GetCodes(movements), c => c.code == "SPRINGFIELD_4");
            var search = new CodeFilterParameters { VocabularyDomain = "TypeOfMovement", MaxSelectedCodes = 10, MatchAlgorithm = MatchAlgorithm.isContainedIn, MatchProperty = MatchProperty.code, MatchText = "SPRINGFIELD_" };
            Assert.Equal(new[] { "SPRINGFIELD_1", "SPRINGFIELD_13", "SPRINGFIELD_4" }, evs.SearchConceptsWithPaging(search).Select(c => c.code));
            evs.DeleteConcept(new CD { code = "SPRINGFIELD_4", codeSystem = "TypeOfMovement" });
            Assert.Equal(3, evs.GetCodes(movements).Count);

            var orderable = new CodeFilterParametersWithProperty { VocabularyDomain = "OrderableItems", MaxSelectedCodes = int.MaxValue, Properties = new List<string> { "IEN" } };
            CDWithProperties admit = evs.GetCodesWithProperties(orderable).First();
            Assert.Equal("41", ((BIN)admit.Properties.Single().PropertyValue).text);
        }
    }
}
