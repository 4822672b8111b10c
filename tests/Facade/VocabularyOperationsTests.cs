/*
 * Reads coded vocabularies through the facade while signed in, and takes one concept through
 * insert, update and delete. Lists are compared in the order they are returned. The concept test
 * inserts before signing in and deletes at the end, so the division list is left as it was.
 */
using System.Linq;
using MinoTia.EVS.CTSMAPI;
using MinoTia.HL7.ITS;
using TORSATRA.Facade;
using TORSATRA.Facade.Data.Util;
using Xunit;

namespace TORSATRA.Tests.Facade
{
    [Collection("Services")]
    public class VocabularyOperationsTests
    {
        [Fact]
        public void VocabulariesTheCallersNameAreRead()
        {
            using (SignInTests.SignIn(@"TORSATRA\jdoe", "Spring-2024"))
            {
                var vocabularies = FacadeManager.VocabularyInterface;
                Assert.Equal(new[] { "No", "Yes" }, vocabularies.GetVocabulary(Vocabulary.Yes_No_Values).Select(c => c.code));
                // Both vocabulary names must give the same codes in the same order.
                Assert.Equal(vocabularies.GetVocabulary(Vocabulary.GENDER).Select(c => c.code), vocabularies.GetVocabulary(Vocabulary.Gender).Select(c => c.code));
                Assert.Contains(vocabularies.GetVocabulary(Vocabulary.Time_Zone), c => c.displayName == "America/New_York");
                Assert.Equal(new[] { "Springfield East", "Springfield Main" }, vocabularies.GetVocabulary(Vocabulary.LOC_DIVISION).Select(c => c.displayName));
                // Reasons are compared in order, with the facility-specific reason first.
                Assert.Equal(new[] { "SPRINGFIELD_SPR_CARDIOLOGY", "NATIONAL_ISOLATION" }, vocabularies.GetReasons().Select(c => c.code));
                // The IEN property value is cast to BIN to read its text; the cast throws if the
                // value has another type.
                Assert.Equal("41", ((BIN)vocabularies.GetAdtOrderableItems().First(c => c.code == "SPRINGFIELD_41").Properties.Single(p => p.PropertyName == "IEN").PropertyValue).text);
            }
        }

        [Fact]
        public void ConceptsAreInsertedUpdatedAndDeleted()
        {
            var vocabularies = FacadeManager.VocabularyInterface;
            var concept = new CD { code = "SPRINGFIELD_TEST", codeSystem = "LOC_DIVISION", displayName = "Test division" };
            // The concept is inserted before sign-in, then read, renamed and deleted inside the
            // signed-in scope, always under the same code.
            vocabularies.InsertConcept(concept);
            using (SignInTests.SignIn(@"TORSATRA\jdoe", "Spring-2024"))
            {
                Assert.Contains(vocabularies.GetVocabulary(Vocabulary.LOC_DIVISION), c => c.displayName == "Test division");
                concept.displayName = "Renamed division";
                vocabularies.UpdateConcept(concept);
                Assert.Contains(vocabularies.GetVocabulary(Vocabulary.LOC_DIVISION), c => c.displayName == "Renamed division");
                // After the delete, no concept with the SPRINGFIELD_TEST code remains in the
                // division list.
                vocabularies.DeleteConcept(concept);
                Assert.DoesNotContain(vocabularies.GetVocabulary(Vocabulary.LOC_DIVISION), c => c.code == "SPRINGFIELD_TEST");
            }
        }
    }
}
