using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Security;

namespace TORSATRA.Facade
{
    /// <summary>
    /// What the report viewer page needs to show one report: the reporting server, its
    /// credentials, the report and its parameters, carried in the page's query string protected
    /// with the application's machine key.
    /// </summary>
    public class ReportUtil
    {
        private const string Purpose = "ReportUtil";

        private static string defaultServerUrl;
        private static string defaultUserName;
        private static string defaultPassword;
        private static string defaultDomain;

        public ReportUtil()
        {
            Parameters = new Dictionary<string, string>();
        }

        public string ServerUrl { get; set; }

        public string UserName { get; set; }

        public string Password { get; set; }

        public string Domain { get; set; }

        public string ReportName { get; set; }

        public string ReportPath { get; set; }

        public Dictionary<string, string> Parameters { get; private set; }

        /// <summary>Sets the server and credentials that new instances start with.</summary>
        public static void SetDefaultProperties(string reportServerUrl, string userName, string password, string domain)
        {
            defaultServerUrl = reportServerUrl;
            defaultUserName = userName;
            defaultPassword = password;
            defaultDomain = domain;
        }

        public static ReportUtil CreateDefaultInstance()
        {
            return new ReportUtil { ServerUrl = defaultServerUrl, UserName = defaultUserName, Password = defaultPassword, Domain = defaultDomain };
        }

        /// <summary>The report as a protected, URL-safe text.</summary>
        public static string Encrypt(ReportUtil report)
        {
            var values = new Dictionary<string, string>
            {
                { "server", report.ServerUrl },
                { "user", report.UserName },
                { "password", report.Password },
                { "domain", report.Domain },
                { "name", report.ReportName },
                { "path", report.ReportPath }
            };
            foreach (var parameter in report.Parameters)
                values["p:" + parameter.Key] = parameter.Value;
            var text = string.Join("&", values.Select(v => HttpUtility.UrlEncode(v.Key) + "=" + HttpUtility.UrlEncode(v.Value ?? string.Empty)).ToArray());
            return HttpServerUtility.UrlTokenEncode(MachineKey.Protect(Encoding.UTF8.GetBytes(text), Purpose));
        }
    }
}
