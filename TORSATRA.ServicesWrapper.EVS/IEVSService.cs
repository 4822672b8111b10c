using System.Collections.Generic;
using System.ServiceModel;
using MinoTia.EVS.CTSMAPI;
using MinoTia.HL7.ITS;

namespace TORSATRA.ServicesWrapper.EVS
{
    /// <summary>
    /// Contract of the vocabulary service (EVS). A concept's vocabulary domain is its codeSystem.
    /// </summary>
    [ServiceContract(Namespace = "urn:torsatra:evs")]
    public interface IEVSService
    {
        /// <summary>The domain's codes, at most MaxSelectedCodes of them.</summary>
        [OperationContract]
        List<CD> GetCodes(CodeFilterParameters filter);

        [OperationContract]
        List<CDWithProperties> GetCodesWithProperties(CodeFilterParametersWithProperty filter);

        /// <summary>The domain's codes that match the match text, at most MaxSelectedCodes.</summary>
        [OperationContract]
        List<CD> SearchConceptsWithPaging(CodeFilterParameters filter);

        /// <summary>The same search made on the service's database rather than its index.</summary>
        [OperationContract]
        List<CD> SearchConceptsWithPagingDB(CodeFilterParameters filter);

        [OperationContract]
        void InsertConcept(CD concept);

        [OperationContract]
        void UpdateConcept(CD concept);

        [OperationContract]
        void DeleteConcept(CD concept);
    }
}
