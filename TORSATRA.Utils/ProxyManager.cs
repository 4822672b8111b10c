using System.Web;

namespace TORSATRA.Utils
{
    public static class ProxyManager
    {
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
