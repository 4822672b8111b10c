using System;
using System.Configuration;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Configuration;
using TORSATRA.FaultContracts;
using TORSATRA.ServicesWrapper.BMService;
using TORSATRA.Utils;
using TORSATRA.VistaIntegration;
using TORSATRA.VistaIntegration.Commands;
using TORSATRA.VistaIntegration.Dal;
using TORSATRA.VistaIntegration.VistA;
using DataContracts = TORSATRA.DataContracts;
using VistASite = TORSATRA.VistaIntegration.Data.VistASite;

namespace TORSATRAService
{
    /// <summary>
    /// The VistA query service that the facade calls: on-demand imports and connection tests of a
    /// VistA site, and the flags that make the service reload its scheduled jobs. It is hosted at
    /// the address of the VistaQuery client endpoint.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, IncludeExceptionDetailInFaults = true)]
    public class VistaQueryService : IVistaQueryService
    {
        private readonly Crawler crawler;
        private readonly ISessionFactory sessionFactory = new SessionFactory();
        private ServiceHost host;

        public VistaQueryService(Crawler crawler)
        {
            this.crawler = crawler;
        }

        /// <summary>The job calendars changed: every scheduled job is to be set again.</summary>
        public event EventHandler RefreshSchedulers;

        public event EventHandler RefreshNumiCommands;

        public event EventHandler RefreshWhiteboardReportCommands;

        public void RunOnDemand(DataContracts.VistASite site, VistaDataType types, DateTime? startDate, DateTime? endDate, DataRetrievalMethod retrievalMethod)
        {
            new RunOnDemandCommand(crawler, sessionFactory.MakeSession(retrievalMethod)).Run(ToVistASite(site), ToConnectionInfo(site), types, startDate, endDate);
        }

        /// <summary>Opens and closes a session to the site; a connection error is the VistAException fault's message.</summary>
        public void TestConnection(DataContracts.VistASite site, DataRetrievalMethod retrievalMethod)
        {
            var command = new TestConnectionCommand(sessionFactory.MakeSession(retrievalMethod));
            command.Run(ToVistASite(site), ToConnectionInfo(site));
            if (!command.Succes)
                throw new FaultException<VistAException>(new VistAException { ErrorMessage = command.ErrorMessage }, command.ErrorMessage);
        }

        public void SetRefreshSchedulersFlag()
        {
            crawler.RefreshCommands();
            Raise(RefreshSchedulers);
        }

        public void SetRefreshVistACommandsFlag()
        {
            crawler.RefreshCommands();
        }

        public void SetRefreshNumiCommandsFlag()
        {
            Raise(RefreshNumiCommands);
        }

        public void SetRefreshWhiteboardReportCommandsFlag()
        {
            Raise(RefreshWhiteboardReportCommands);
        }

        public void Open()
        {
            var endpoint = ((ClientSection)ConfigurationManager.GetSection("system.serviceModel/client")).Endpoints
                .Cast<ChannelEndpointElement>().First(e => e.Contract == typeof(IVistaQueryService).FullName);
            host = new ServiceHost(this, endpoint.Address);
            host.AddServiceEndpoint(typeof(IVistaQueryService), new BasicHttpBinding(), string.Empty);
            host.Open();
        }

        /// <summary>Closes the service and stops the imports (those running end as aborted).</summary>
        public void Close()
        {
            host.Close();
            crawler.Stop();
        }

        private void Raise(EventHandler handler)
        {
            if (handler != null)
                handler(this, EventArgs.Empty);
        }

        /// <summary>The site as the import reaches it: its MDWS address is the setting its MdwsEndpointConfigKey names.</summary>
        private static VistASite ToVistASite(DataContracts.VistASite site)
        {
            return new VistASite(site.Id, site.VistaName, site.Number, TimeZoneInfo.FindSystemTimeZoneById(site.TimeZoneId),
                site.MdwsEndpointConfigKey == null ? null : ConfigurationManager.AppSettings[site.MdwsEndpointConfigKey]);
        }

        private static VistAConnectionInfo ToConnectionInfo(DataContracts.VistASite site)
        {
            return new VistAConnectionInfo(site.ConnectionString, site.AccessCode, site.VerifyCode);
        }
    }
}
