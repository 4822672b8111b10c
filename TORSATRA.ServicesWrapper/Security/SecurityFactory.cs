using MinoTia.Security.Authorization.PolicyAdministrationPoint;
using TORSATRA.Security;

namespace TORSATRA.ServicesWrapper.Security
{
    /// <summary>
    /// Hands out the security service wrapper. Instance acts for the user of the current web
    /// session (its session id goes with each call, so the service knows the signed-in user);
    /// InstanceWindows acts for the service's own account.
    /// </summary>
    public static class SecurityFactory
    {
        private static readonly ISecurityWrapper forUser = new SecurityWrapper(true), forService = new SecurityWrapper(false);

        public static ISecurityWrapper Instance
        {
            get { return forUser; }
        }

        public static ISecurityWrapper InstanceWindows
        {
            get { return forService; }
        }

        internal static AdministrativeFunctionsClient CreateClient(bool forwardSession)
        {
            AdministrativeFunctionsClient client;
            lock (TORSATRA.Utils.ProxyManager.ClientCreationLock)
                client = new AdministrativeFunctionsClient("PAP");
            if (forwardSession)
                client.Endpoint.Behaviors.Add(new HttpSessionEndpointBehavior());
            client.Open();
            return client;
        }
    }
}
