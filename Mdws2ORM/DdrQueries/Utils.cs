using System.Configuration;
using TORSATRA.VistaIntegration.Data;
using Mdws2ORM.QuerySvcService;

namespace Mdws2ORM.DdrQueries
{
    public static class Utils
    {
        /// <summary>
        /// Visits the site again, as the visitor of the visitor* settings, after disconnecting the
        /// client's session; true when the session is connected afterwards.
        /// </summary>
        public static bool IsAlive(QuerySvcSoap client, VistASite vistaSite)
        {
            var settings = ConfigurationManager.AppSettings;
            client.disconnect();
            var result = client.visitSite(settings["visitorAppPwd"], vistaSite.Number, settings["visitorUserSiteCode"], settings["visitorUserName"],
                settings["visitorUserDuz"], settings["visitorUserSsn"], settings["visitorContext"]);
            return result.fault == null || result.fault.message.Contains("already connected");
        }
    }
}
