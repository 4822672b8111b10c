/*
 * Declares the reporting service contract and a client that forwards both of its operations
 * unchanged over its WCF channel; TORSATRAFactory builds the client from the "Reporting" endpoint.
 */
using System;
using System.ServiceModel;
using MinoTia.RS.DataContracts;

namespace TORSATRA.ServicesWrapper.BMService
{
    /// <summary>The reporting service: the report tree of the reporting server and its address.</summary>
    [ServiceContract]
    public interface IReportingService
    {
        [OperationContract]
        ReportsTree GetReports(string rootPath);

        [OperationContract]
        Uri GetReportingServerURL();
    }

    public partial class ReportingServiceClient : ClientBase<IReportingService>, IReportingService
    {
        public ReportingServiceClient(string endpointConfigurationName) : base(endpointConfigurationName)
        {
        }

        public ReportsTree GetReports(string rootPath)
        {
            // rootPath is sent as given, and the service builds the tree under it.
            return base.Channel.GetReports(rootPath);
        }

        public Uri GetReportingServerURL()
        {
            return base.Channel.GetReportingServerURL();
        }
    }
}
