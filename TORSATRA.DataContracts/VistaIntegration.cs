using System;
using TORSATRA.Utils;

namespace TORSATRA.DataContracts
{
    /// <summary>The log of one import job of a VistA data type.</summary>
    public class JobLogInfo
    {
        public int Id { get; set; }

        public string VistaId { get; set; }

        public string VistaName { get; set; }

        public VistaDataType RetrievedDataType { get; set; }

        public DataRetrievalMethod RetrievalMethod { get; set; }

        public JobLaunchType LaunchType { get; set; }

        public JobStatus Status { get; set; }

        public DateTime StartDate { get; set; }

        public DateTime? EndDate { get; set; }

        public DateTime? QueryStartDate { get; set; }

        public DateTime? QueryEndDate { get; set; }

        public int RetrievedEntriesNumber { get; set; }

        public string ErrorMessage { get; set; }

        public string Details { get; set; }
    }

    /// <summary>The import bookkeeping of one data type of a VistA site.</summary>
    public class VistaOperation
    {
        public string VistaSiteId { get; set; }

        public VistaDataType DataType { get; set; }

        /// <summary>The end (UTC) of the last imported window.</summary>
        public DateTime? LastRunning { get; set; }

        /// <summary>Consecutive failures of the import.</summary>
        public int CounterFailed { get; set; }
    }

    /// <summary>An entry of a VistA file that an import pass reads: the file's short name ("PM", "OR") and the entry's IEN.</summary>
    public class VistaIntegrationLog
    {
        public string File { get; set; }

        public string Ien { get; set; }
    }
}
