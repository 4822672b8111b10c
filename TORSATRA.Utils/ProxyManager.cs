using System.Web;

namespace TORSATRA.Utils
{
    public static class ProxyManager
    {
        /// <summary>
        /// Taken while a service client is made from the configuration: Mono's reading of the
        /// client configuration keeps caches that two threads must not fill at once.
        /// </summary>
        public static readonly object ClientCreationLock = new object();

        /// <summary>The ASP.NET session id of the current request; empty outside a request.</summary>
        public static string GetCurrentSessionID2()
        {
            var context = HttpContext.Current;
            if (context == null || context.Session == null)
                return string.Empty;
            return context.Session.SessionID;
        }
    }
}
