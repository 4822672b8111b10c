// Stand-in host for the outside services that the TORSATRA parts call (entities, vocabularies,
// security, authentication, the bed manager data services, Numi, MDWS, SMTP). It is not the real
// back end: each stand-in keeps its data in memory, loaded at start from a file in data/, and does
// the work of each called operation on that data.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Configuration;
using System.Threading;
using TORSATRA.ServicesWrapper.BMService;

namespace ServicesHost
{
    public static class Program
    {
        /// <summary>The stand-in of each service contract, created with the data folder.</summary>
        public static readonly Dictionary<Type, Func<string, object>> Services = new Dictionary<Type, Func<string, object>>
        {
            { typeof(IBedManagerQueryService), dataFolder => new BedManagerQueryService(BedManagerStore.Load(dataFolder)) },
            { typeof(IBedManagerOperationsService), dataFolder => new BedManagerOperationsService(BedManagerStore.Load(dataFolder)) },
            { typeof(IConfigurationOperationsService), dataFolder => new ConfigurationOperationsService(dataFolder) },
            { typeof(IReportingService), dataFolder => new ReportingService(dataFolder) },
            { typeof(TORSATRA.ServicesWrapper.EIS.IEISService), dataFolder => new EISService(dataFolder) },
            { typeof(TORSATRA.ServicesWrapper.EVS.IEVSService), dataFolder => new EVSService(dataFolder) },
            { typeof(MinoTia.Security.Authorization.PolicyAdministrationPoint.IAdministrativeFunctions), dataFolder => new PolicyAdministrationService(dataFolder) },
            { typeof(MinoTia.Security.Authentication.IAuthenticationService), dataFolder => new AuthenticationService(dataFolder) },
            { typeof(Mdws2ORM.QuerySvcService.QuerySvcSoap), dataFolder => new MdwsQueryService(dataFolder) },
            { typeof(TORSATRA.ServicesWrapper.Proxy.InpatientSoap), dataFolder => new NumiService(dataFolder) },
        };

        public static void Main(string[] args)
        {
            var dataFolder = args.Length > 0 ? args[0] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data");
            var stop = new ManualResetEvent(false);
            Console.CancelKeyPress += (s, e) => { e.Cancel = true; stop.Set(); };
            new Thread(() => { while (Console.In.ReadLine() != null) { } stop.Set(); }) { IsBackground = true }.Start();

            var hosts = Start(dataFolder);
            foreach (var host in hosts)
                Console.WriteLine("{0} at {1}", host.Description.ServiceType.Name, host.BaseAddresses[0]);
            stop.WaitOne();
            foreach (var host in hosts)
                host.Close();
        }

        /// <summary>
        /// Opens one host per stand-in, at the address of the client endpoint of its contract in
        /// this program's configuration (the same endpoints the clients read).
        /// </summary>
        public static List<ServiceHost> Start(string dataFolder)
        {
            // Mono's WCF dispatch waits on thread-pool threads: with the pool's default minimum the
            // first requests wait seconds for the pool to grow, and the process's other work with them.
            // The higher minimum takes effect once the pool has run some work.
            ThreadPool.SetMinThreads(64, 64);
            // The mail server, on the SmtpHost that the programs send through (port 25 needs root).
            try
            {
                SmtpSink.Start(ConfigurationManager.AppSettings["SmtpHost"], 25, Path.Combine(dataFolder, "mail"));
            }
            catch (System.Net.Sockets.SocketException e)
            {
                Console.Error.WriteLine("SMTP sink not started: " + e.Message);
            }
            var warmUp = System.Diagnostics.Stopwatch.StartNew();
            while (warmUp.ElapsedMilliseconds < 500)
                System.Threading.Tasks.Parallel.For(0, 64, i => Thread.Sleep(1));
            var clients = (ClientSection)ConfigurationManager.GetSection("system.serviceModel/client");
            var hosts = new List<ServiceHost>();
            foreach (var service in Services)
            {
                var endpoint = clients.Endpoints.Cast<ChannelEndpointElement>()
                    .First(e => e.Contract == service.Key.FullName || e.Contract == ConfigurationName(service.Key));
                var host = new ServiceHost(service.Value(dataFolder), endpoint.Address);
                host.AddServiceEndpoint(service.Key, new BasicHttpBinding { MaxReceivedMessageSize = int.MaxValue }, "");
                host.Open();
                hosts.Add(host);
            }
            return hosts;
        }

        private static string ConfigurationName(Type contract)
        {
            var attribute = (ServiceContractAttribute)Attribute.GetCustomAttribute(contract, typeof(ServiceContractAttribute));
            return attribute == null ? null : attribute.ConfigurationName;
        }
    }
}
