using TORSATRA.Security;

namespace TORSATRA.ServicesWrapper.EIS
{
    /// <summary>
    /// Hands out the entity service wrapper. Instance and InstanceFromWCF act for the user of the
    /// current web session (its session id goes with each call); InstanceWindows acts for the
    /// service's own account (scheduled jobs). All share one cache.
    /// </summary>
    public static class EISFactory
    {
        private static readonly IEISWrapper forUser = new EISWrapper(true), forService = new EISWrapper(false);

        public static IEISWrapper Instance
        {
            get { return forUser; }
        }

        public static IEISWrapper InstanceFromWCF
        {
            get { return forUser; }
        }

        public static IEISWrapper InstanceWindows
        {
            get { return forService; }
        }

        internal static EISServiceClient CreateClient(bool forwardSession)
        {
            EISServiceClient client;
            lock (TORSATRA.Utils.ProxyManager.ClientCreationLock)
                client = new EISServiceClient("EIS");
            if (forwardSession)
                client.Endpoint.Behaviors.Add(new HttpSessionEndpointBehavior());
            client.Open();
            return client;
        }
    }
}
