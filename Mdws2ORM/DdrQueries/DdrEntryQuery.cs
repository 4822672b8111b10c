using System.Collections.Generic;
using TORSATRA.VistaIntegration.Data;
using Mdws2ORM.Core;
using Mdws2ORM.DdrQueries.Commands;
using Mdws2ORM.QuerySvcService;

namespace Mdws2ORM.DdrQueries
{
    /// <summary>The new query methods: the DDR lister command, with its retries and identifier replies.</summary>
    public class DdrEntryQuery : IEntryQuery
    {
        private readonly QuerySvcSoap client;

        public DdrEntryQuery(QuerySvcSoap client)
        {
            this.client = client;
        }

        public IList<Entry> List(QueryParam queryParam, ListParam listParam, VistASite vistaSite, string iens = "")
        {
            return DdrListerCommand.Execute(client, queryParam, listParam, vistaSite, iens);
        }
    }
}
