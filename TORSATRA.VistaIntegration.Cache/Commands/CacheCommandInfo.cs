/*
 * Holds the parameters and paging state for one command query against the Caché database: the
 * query text, an optional date range and row limit, IEN filters, patient SSNs and a transaction
 * type.
 */
using System;
using System.Collections.Generic;
using Uti = TORSATRA.Utils;

namespace TORSATRA.VistaIntegration.Cache.Commands
{
    public class CacheCommandInfo
    {
        public CacheCommandInfo(string commandQuery)
        {
            // A new command starts with HasMore true, LastIen set to "0" and bed holds counted as
            // supported.
            this.HasMore = true;
            this.CommandQuery = commandQuery;
            this.LastIen = "0";
            this.IsBedHoldSupported = true;
        }

        public DateTime? StartDate { get; set; }

        public DateTime? EndDate { get; set; }

        public int? RowCount { get; set; }

        public string LastIen { get; set; }

        public string FromIen { get; set; }

        public bool HasMore { get; set; }

        public string CommandQuery { get; set; }

        public string Ien { get; set; }

        public IEnumerable<string> OrderableItemsIen { get; set; }

        public IEnumerable<string> ClinicsIen { get; set; }

        public Uti.MovementTransactionType TransactionType { get; set; }

        public bool IsBedHoldSupported { get; set; }

        public String PatientSsns { get; set; }
    }
}
