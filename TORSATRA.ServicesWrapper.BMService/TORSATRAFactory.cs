using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.ServiceModel;

namespace TORSATRA.ServicesWrapper.BMService
{
    /// <summary>
    /// The clients of the bed manager services, each made once from its endpoint in the
    /// configuration and made again when it has faulted. The variants of a client are the same
    /// client over the same endpoint: the FromWCF ones serve callers that are themselves WCF
    /// services, and the Windows ones would carry the service account's Windows credentials,
    /// which the endpoints used here (BasicHttpBinding, no security) do not ask for.
    /// </summary>
    public static partial class TORSATRAFactory
    {
        private static readonly Dictionary<string, ICommunicationObject> clients = new Dictionary<string, ICommunicationObject>();

        public static BedManagerQueryClient BedManagerQueryClient
        {
            get { return Get(() => new BedManagerQueryClient("BedManagerQuery")); }
        }

        public static BedManagerQueryClient BedManagerQueryClientFromWCF
        {
            get { return Get(() => new BedManagerQueryClient("BedManagerQuery")); }
        }

        public static BedManagerQueryClient BedManagerQueryClientWindows
        {
            get { return Get(() => new BedManagerQueryClient("BedManagerQuery")); }
        }

        public static BedManagerOperationsClient BedManagerOperationsClient
        {
            get { return Get(() => new BedManagerOperationsClient("BedManagerOperations")); }
        }

        public static BedManagerOperationsClient BedManagerOperationsClientFromWCF
        {
            get { return Get(() => new BedManagerOperationsClient("BedManagerOperations")); }
        }

        public static BedManagerOperationsClient BedManagerOperationsClientWindows
        {
            get { return Get(() => new BedManagerOperationsClient("BedManagerOperations")); }
        }

        public static ConfigurationOperationsClient ConfigurationOperationsClientFromWCF
        {
            get { return Get(() => new ConfigurationOperationsClient("ConfigurationOperations")); }
        }

        public static ConfigurationOperationsClient ConfigurationOperationsClientWindows
        {
            get { return Get(() => new ConfigurationOperationsClient("ConfigurationOperations")); }
        }

        public static VistaQueryClient VistaQueryClient
        {
            get { return Get(() => new VistaQueryClient("VistaQuery")); }
        }

        public static VistaQueryClient VistaQueryClientWindows
        {
            get { return Get(() => new VistaQueryClient("VistaQuery")); }
        }

        public static ReportingServiceClient ReportingServiceClient
        {
            get { return Get(() => new ReportingServiceClient("Reporting")); }
        }

        private static T Get<T>(Func<T> create, [CallerMemberName] string name = null) where T : ICommunicationObject
        {
            lock (clients)
            {
                ICommunicationObject client;
                if (clients.TryGetValue(name, out client) && client.State != CommunicationState.Faulted && client.State != CommunicationState.Closed)
                    return (T)client;
                if (client != null)
                    client.Abort();
                lock (TORSATRA.Utils.ProxyManager.ClientCreationLock)
                    clients[name] = client = create();
                // Opened here: the client is shared, and two threads' first calls would both open it.
                client.Open();
                return (T)client;
            }
        }
    }
}
