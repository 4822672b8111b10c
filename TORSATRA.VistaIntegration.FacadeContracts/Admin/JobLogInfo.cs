/*
 * Carries one import run's values for display as a settable property bag with no logic.
 */
using System;
using TORSATRA.Utils;

namespace TORSATRA.VistaIntegration.FacadeContracts.Admin
{
    /// <summary>One run of a data type import for a site, as the facade shows it.</summary>
    public class JobLogInfo
    {
        public int Id { get; set; }

        public DateTime StartDate { get; set; }

        /// <summary>
        /// Nullable, so a run with no end time set can still be shown.
        /// </summary>
        public DateTime? EndDate { get; set; }

        /// <summary>
        /// A flags value, so it may hold several data types at once.
        /// </summary>
        public VistaDataType RetrievedDataType { get; set; }

        /// <summary>
        /// Running, Executing and Waiting share one value and cannot be told apart.
        /// </summary>
        public JobStatus Status { get; set; }

        public string VistaId { get; set; }

        public string VistaName { get; set; }

        public DataRetrievalMethod RetrievalMethod { get; set; }

        public DateTime? QueryStartDate { get; set; }

        public DateTime? QueryEndDate { get; set; }

        public string ErrorMessage { get; set; }

        public string Details { get; set; }

        public int RetrievedEntriesNumber { get; set; }

        /// <summary>
        /// Scheduler equals Automatic, so those two launch types read back the same.
        /// </summary>
        public JobLaunchType LaunchType { get; set; }
    }
}
