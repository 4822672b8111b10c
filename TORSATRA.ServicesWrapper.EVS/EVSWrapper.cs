/*
 * Keeps one list of codes per vocabulary domain in a static dictionary shared by both wrapper
 * instances. A full GetCodes call fills a domain's list the first time that domain is asked for.
 * Writes go to the service first and then drop the concept's domain, so the next read reloads it,
 * and FlushCache drops every domain.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using MinoTia.EVS.CTSMAPI;
using MinoTia.HL7.ITS;

namespace TORSATRA.ServicesWrapper.EVS
{
    /// <summary>
    /// Serves a domain's codes from a process-wide cache, loaded whole on first use; the rest goes
    /// to the EVS service client.
    /// </summary>
    internal class EVSWrapper : IEVSWrapper
    {
        /// <summary>
        /// Keys are compared ignoring case, so "Gender" and "GENDER" share one entry.
        /// </summary>
        private static readonly ConcurrentDictionary<string, List<CD>> codesByDomain = new ConcurrentDictionary<string, List<CD>>(StringComparer.InvariantCultureIgnoreCase);
        private readonly bool _forwardSession;
        private EVSServiceClient _client;

        internal EVSWrapper(bool forwardSession)
        {
            _forwardSession = forwardSession;
        }

        private EVSServiceClient Client
        {
            get
            {
                var client = _client;
                // A faulted WCF client cannot be used again, so a new one is made through
                // EVSFactory; otherwise the held client is reused.
                if (client == null || client.State == CommunicationState.Faulted)
                    _client = client = EVSFactory.CreateClient(_forwardSession);
                return client;
            }
        }

        public List<CD> GetCodes(CodeFilterParameters filter)
        {
            // A null reply is stored as an empty list, so that domain is not requested again until
            // it is forgotten.
            List<CD> codes = codesByDomain.GetOrAdd(filter.VocabularyDomain,
                domain => Client.GetCodes(new CodeFilterParameters { VocabularyDomain = domain, MaxSelectedCodes = int.MaxValue }) ?? new List<CD>());
            // The limit applies to the cached list. With 500 codes cached and MaxSelectedCodes 20,
            // the first 20 are returned, and 0 gives an empty list.
            return codes.Take(filter.MaxSelectedCodes).ToList();
        }

        public List<CDWithProperties> GetCodesWithProperties(CodeFilterParametersWithProperty filter)
        {
            return Client.GetCodesWithProperties(filter);
        }

        public IEnumerable<CD> SearchConceptsWithPaging(CodeFilterParameters filter)
        {
            return Client.SearchConceptsWithPaging(filter);
        }

        public IEnumerable<CD> SearchConceptsWithPagingDB(CodeFilterParameters filter)
        {
            return Client.SearchConceptsWithPagingDB(filter);
        }

        public void InsertConcept(CD concept)
        {
            Client.InsertConcept(concept);
            Forget(concept);
        }

        public void UpdateConcept(CD concept)
        {
            Client.UpdateConcept(concept);
            Forget(concept);
        }

        public void DeleteConcept(CD concept)
        {
            Client.DeleteConcept(concept);
            Forget(concept);
        }

        public void FlushCache()
        {
            codesByDomain.Clear();
        }

        private static void Forget(CD concept)
        {
            List<CD> codes;
            // A null codeSystem becomes the empty key, and a domain that was never loaded is
            // simply not found.
            codesByDomain.TryRemove(concept.codeSystem ?? string.Empty, out codes);
        }
    }
}
