using TORSATRA.Security;

namespace TORSATRA.ServicesWrapper.EVS
{
    /// <summary>
    /// Hands out the vocabulary service wrapper: Instance and InstanceFromWCF for the user of the
    /// current web session, InstanceWindows for the service's own account.
    /// </summary>
    public static class EVSFactory
    {
        private static readonly IEVSWrapper forUser = new EVSWrapper(true), forService = new EVSWrapper(false);

        public static IEVSWrapper Instance
        {
            get { return forUser; }
        }

        public static IEVSWrapper InstanceFromWCF
        {
            get { return forUser; }
        }

        public static IEVSWrapper InstanceWindows
        {
            get { return forService; }
        }

        internal static EVSServiceClient CreateClient(bool forwardSession)
        {
            EVSServiceClient client;
            lock (TORSATRA.Utils.ProxyManager.ClientCreationLock)
                client = new EVSServiceClient("EVS");
            if (forwardSession)
                client.Endpoint.Behaviors.Add(new HttpSessionEndpointBehavior());
            client.Open();
            return client;
        }
    }
}
