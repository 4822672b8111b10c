using System.Collections.Generic;
using MinoTia.EVS.CTSMAPI;
using MinoTia.HL7.ITS;

namespace TORSATRA.ServicesWrapper.EVS
{
    /// <summary>
    /// The vocabulary service as the application uses it. A domain's codes are kept in a
    /// process-wide cache until FlushCache or a change of a concept of that domain.
    /// </summary>
    public interface IEVSWrapper
    {
        List<CD> GetCodes(CodeFilterParameters filter);

        List<CDWithProperties> GetCodesWithProperties(CodeFilterParametersWithProperty filter);

        IEnumerable<CD> SearchConceptsWithPaging(CodeFilterParameters filter);

        IEnumerable<CD> SearchConceptsWithPagingDB(CodeFilterParameters filter);

        void InsertConcept(CD concept);

        void UpdateConcept(CD concept);

        void DeleteConcept(CD concept);

        void FlushCache();
    }
}
