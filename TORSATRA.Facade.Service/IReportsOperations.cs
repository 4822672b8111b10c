/*
 * Declares the report lookups of the facade. Each result is an IReportInfo, whose Clone gives a
 * copy that can be changed on its own.
 */
using System.Collections.Generic;
using TORSATRA.Facade.Data;

namespace TORSATRA.Facade.Service
{
    /// <summary>The reports of the reporting server.</summary>
    public interface IReportsOperations
    {
        IList<IReportInfo> GetReports();

        IList<IReportInfo> GetOtherReports();

        IReportInfo GetPatientInquiryReport();
    }
}
