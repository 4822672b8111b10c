/*
 * Declares on-demand VistA imports, connection tests and job log queries, filtered by retrieval
 * method, data type and job status. The alias fixes VistaDataType to the Admin namespace's type.
 */
using System;
using System.Collections.Generic;
using TORSATRA.Utils;
using TORSATRA.VistaIntegration.FacadeContracts;
using TORSATRA.VistaIntegration.FacadeContracts.Admin;
using VistaDataType = TORSATRA.VistaIntegration.FacadeContracts.Admin.VistaDataType;

namespace TORSATRA.Facade.Service
{
    /// <summary>On-demand imports, connection tests and the job logs of the VistA integration.</summary>
    public interface IVistAIntegrationOperations
    {
        /// <summary>
        /// startDate and endDate are nullable. Here types is a single value, while the log filters
        /// take a list of data types.
        /// </summary>
        void RunOnDemand(VistASite site, VistaDataType types, DateTime? startDate, DateTime? endDate, DataRetrievalMethod retrievalMethod);

        string TestConnection(VistASite site, DataRetrievalMethod retrievalMethod);

        IList<JobLogInfo> FilterLogData(IList<string> vistaIds, IList<DataRetrievalMethod> retrievalMethods, IList<VistaDataType> dataTypes, DateTime startDate, DateTime? endDate, IList<JobStatus> status, PagingContext pagingContext, bool is_view_only_last_information);

        /// <summary>
        /// Returns a nullable date of the last matching run for a single VistA id.
        /// </summary>
        DateTime? FilterBPLastRun(string vistaId, IList<DataRetrievalMethod> retrievalMethod, IList<VistaDataType> dataTypes, IList<JobStatus> status);
    }
}
