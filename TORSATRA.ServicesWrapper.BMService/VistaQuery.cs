/*
 * Declares the contract of the VistA query service and a client that forwards each operation
 * unchanged over its WCF channel; TORSATRAFactory builds the client from the "VistaQuery"
 * endpoint. Only TestConnection declares a typed fault. The four flag setters take no arguments
 * and return nothing, so their only effect is on the service.
 */
using System;
using System.ServiceModel;
using TORSATRA.DataContracts;
using TORSATRA.FaultContracts;
using TORSATRA.Utils;

namespace TORSATRA.ServicesWrapper.BMService
{
    /// <summary>
    /// The VistA query service of the TORSATRA service program: on-demand imports, connection
    /// tests, and the flags that make it reload its schedulers and commands.
    /// </summary>
    [ServiceContract]
    public interface IVistaQueryService
    {
        /// <summary>
        /// startDate and endDate are nullable; every argument goes to the service unchanged.
        /// </summary>
        [OperationContract]
        void RunOnDemand(VistASite site, VistaDataType types, DateTime? startDate, DateTime? endDate, DataRetrievalMethod retrievalMethod);

        [OperationContract]
        [FaultContract(typeof(VistAException))]
        void TestConnection(VistASite site, DataRetrievalMethod retrievalMethod);

        [OperationContract]
        void SetRefreshSchedulersFlag();

        [OperationContract]
        void SetRefreshVistACommandsFlag();

        [OperationContract]
        void SetRefreshNumiCommandsFlag();

        [OperationContract]
        void SetRefreshWhiteboardReportCommandsFlag();
    }

    public partial class VistaQueryClient : ClientBase<IVistaQueryService>, IVistaQueryService
    {
        public VistaQueryClient(string endpointConfigurationName) : base(endpointConfigurationName)
        {
        }

        public void RunOnDemand(VistASite site, VistaDataType types, DateTime? startDate, DateTime? endDate, DataRetrievalMethod retrievalMethod)
        {
            base.Channel.RunOnDemand(site, types, startDate, endDate, retrievalMethod);
        }

        public void TestConnection(VistASite site, DataRetrievalMethod retrievalMethod)
        {
            // A VistAException fault raised by the service reaches this caller as
            // FaultException<VistAException>, which lets it tell a failed connection test apart
            // from a communication error.
            base.Channel.TestConnection(site, retrievalMethod);
        }

        public void SetRefreshSchedulersFlag()
        {
            // As a request-reply operation with no result, this call returns when the service
            // replies; the client keeps no flag state of its own.
            base.Channel.SetRefreshSchedulersFlag();
        }

        public void SetRefreshVistACommandsFlag()
        {
            base.Channel.SetRefreshVistACommandsFlag();
        }

        public void SetRefreshNumiCommandsFlag()
        {
            base.Channel.SetRefreshNumiCommandsFlag();
        }

        public void SetRefreshWhiteboardReportCommandsFlag()
        {
            base.Channel.SetRefreshWhiteboardReportCommandsFlag();
        }
    }
}
