using System.Collections.Generic;
using System.Linq;
using TORSATRA.VistaIntegration.Data;
using Mdws2ORM.Core;
using Mdws2ORM.Exceptions;
using Mdws2ORM.QuerySvcService;

namespace Mdws2ORM.DdrQueries
{
    /// <summary>
    /// The old query methods: one DDR lister call as asked, no retry; the pieces of each line
    /// after the IEN are the fields in order, a "~" list becoming a "," list.
    /// </summary>
    public class SingleCallEntryQuery : IEntryQuery
    {
        private readonly QuerySvcSoap client;

        public SingleCallEntryQuery(QuerySvcSoap client)
        {
            this.client = client;
        }

        public IList<Entry> List(QueryParam queryParam, ListParam listParam, VistASite vistaSite, string iens = "")
        {
            var result = client.ddrLister(queryParam.File, iens, queryParam.FieldParam, listParam.Flags, listParam.Number, listParam.From,
                listParam.Partial, listParam.Index, listParam.Screen, listParam.Identity);
            if (result.fault != null)
                throw new QueryFaultException(result.fault);

            return result.text.Select(line => line.Split('^')).Select(pieces => new Entry(queryParam.File, pieces[0],
                queryParam.Fields.Select((field, i) => new Entry.Field(field, i + 1 < pieces.Length ? pieces[i + 1].Replace('~', ',') : null)).ToArray())).ToList();
        }
    }
}
