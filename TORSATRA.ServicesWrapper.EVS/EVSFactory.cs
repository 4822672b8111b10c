using TORSATRA.Security;

namespace TORSATRA.ServicesWrapper.EVS
{
    /// <summary>
    /// Hands out the vocabulary service wrapper: Instance and InstanceFromWCF for the user of the
    /// current web session, InstanceWindows for the service's own account.
    /// </summary>
    public static class EVSFactory
    {
        public static IEVSWrapper Instance
        {
            get { return new EVSWrapper(true); }
        }

        public static IEVSWrapper InstanceFromWCF
        {
            get { return new EVSWrapper(true); }
        }

        public static IEVSWrapper InstanceWindows
        {
            get { return new EVSWrapper(false); }
        }

        internal static EVSServiceClient CreateClient(bool forwardSession)
        {
            EVSServiceClient client;
            lock (TORSATRA.Utils.ProxyManager.ClientCreationLock)
                client = new EVSServiceClient("EVS");
            if (forwardSession)
                client.Endpoint.Behaviors.Add(new HttpSessionEndpointBehavior());
            return client;
        }
    }
}
