/*
 * Forwards each IEVSService operation unchanged to the WCF channel of ClientBase.
 * EVSFactory.CreateClient builds this client from the "EVS" endpoint and opens it, and EVSWrapper
 * adds caching on top.
 */
using System.Collections.Generic;
using System.ServiceModel;
using MinoTia.EVS.CTSMAPI;
using MinoTia.HL7.ITS;

namespace TORSATRA.ServicesWrapper.EVS
{
    /// <summary>Client of the vocabulary service (endpoint "EVS").</summary>
    public partial class EVSServiceClient : ClientBase<IEVSService>, IEVSService
    {
        public EVSServiceClient()
        {
        }

        public EVSServiceClient(string endpointConfigurationName)
            : base(endpointConfigurationName)
        {
        }

        /// <summary>
        /// Passes the filter as given, so MaxSelectedCodes limits the reply here. EVSWrapper calls
        /// this with int.MaxValue to load a whole domain.
        /// </summary>
        public List<CD> GetCodes(CodeFilterParameters filter)
        {
            return Channel.GetCodes(filter);
        }

        public List<CDWithProperties> GetCodesWithProperties(CodeFilterParametersWithProperty filter)
        {
            return Channel.GetCodesWithProperties(filter);
        }

        public List<CD> SearchConceptsWithPaging(CodeFilterParameters filter)
        {
            return Channel.SearchConceptsWithPaging(filter);
        }

        public List<CD> SearchConceptsWithPagingDB(CodeFilterParameters filter)
        {
            return Channel.SearchConceptsWithPagingDB(filter);
        }

        /// <summary>
        /// The three write operations return nothing, so the caller learns of a failure only
        /// through the exception the channel throws.
        /// </summary>
        public void InsertConcept(CD concept)
        {
            Channel.InsertConcept(concept);
        }

        public void UpdateConcept(CD concept)
        {
            Channel.UpdateConcept(concept);
        }

        public void DeleteConcept(CD concept)
        {
            Channel.DeleteConcept(concept);
        }
    }
}
