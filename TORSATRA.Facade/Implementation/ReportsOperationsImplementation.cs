/*
 * Lists the reports published on a reporting server and splits them by whether their path contains
 * "/Others/". All three public lookups go through GetAllReports. Under a static lock,
 * GetAllReports either returns the list already stored in the ASP.NET session or calls
 * FetchReports and stores the result there. FetchReports reads the root folder from the
 * ReportsPath app setting and flattens the server's folder tree into a list of leaf reports. It
 * also sets up the ReportUtil defaults with the server URL. Every call needs HttpContext.Current
 * with a session.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Web;
using TORSATRA.Facade.Fault;
using TORSATRA.Facade.Service;
using TORSATRA.ServicesWrapper;
using TORSATRA.ServicesWrapper.BMService;
using TORSATRA.Utils;
using Data = TORSATRA.Facade.Data;
using System.Security.Principal;

namespace TORSATRA.Facade.Implementation
{
    public class ReportsOperationsImplementation : IReportsOperations
    {
        /// <summary>
        /// The lock is static, so every instance and every session waits on the same lock. A slow
        /// fetch for one session therefore holds up report lookups for all the others.
        /// </summary>
        private static object lockObject = new object();
        /// <summary>
        /// The match is case-insensitive and can fall anywhere in the path, so "/reports/others/x"
        /// counts as an "other" report.
        /// </summary>
        private static readonly string OTHER_REPORTS_PATH = "/Others/";

        public IList<Data.IReportInfo> GetReports()
        {
            List<Data.IReportInfo> reports = this.GetAllReports();

            // This keeps only reports whose path has no "/Others/" segment; GetOtherReports
            // returns exactly the rest.
            var validReports = from r in reports
                               where r.Path.IndexOf(OTHER_REPORTS_PATH, StringComparison.InvariantCultureIgnoreCase) == -1
                               select r;
            return validReports.ToList();
        }

        public IList<Data.IReportInfo> GetOtherReports()
        {
            List<Data.IReportInfo> reports = this.GetAllReports();

            var validReports = from r in reports
                               where r.Path.IndexOf(OTHER_REPORTS_PATH, StringComparison.InvariantCultureIgnoreCase) >= 0
                               select r;
            return validReports.ToList();
        }

        public Data.IReportInfo GetPatientInquiryReport()
        {
            //find the Patient Inquiry report
            IList<Data.IReportInfo> reports = this.GetAllReports();

            // The name must match exactly, including case. When no report has this name,
            // FirstOrDefault returns null.
            var query = from r in reports
                        where r.Name == "Patient Inquiry"
                        select r;
            Data.IReportInfo piReport = query.FirstOrDefault();
            return piReport;
        }

        private List<Data.IReportInfo> FetchReports()
        {
            //Get the available reports
            string rootPath = System.Configuration.ConfigurationManager.AppSettings["ReportsPath"];
            // A missing or empty setting makes the walk start at the server root "/".
            if (string.IsNullOrEmpty(rootPath))
            {
                rootPath = "/";
            }

            MinoTia.RS.DataContracts.ReportsTree reportTree = TORSATRAFactory.ReportingServiceClient.GetReports(rootPath);

            Uri reportingServerURL = TORSATRAFactory.ReportingServiceClient.GetReportingServerURL();

            //dumb flatten out
            List<Data.IReportInfo> reports = new List<Data.IReportInfo>();
            // Only leaf nodes become entries, in depth-first tree order.
            AddChildReports(reports, reportTree.Root);

            // This runs on each fetch, which happens once per session whenever the session holds
            // no list yet.
            ReportUtil.SetDefaultProperties(reportingServerURL.ToString(), null, null, null);
            ReportUtil.CreateDefaultInstance();
            return reports;
        }

        private List<Data.IReportInfo> GetAllReports()
        {
            lock (lockObject)
            {
                // The session holds one list per user session, so each new session pays for a full
                // fetch from the server.
                List<Data.IReportInfo> reports = this.GetFromCache<List<Data.IReportInfo>>("ReportInfoList");
                if (reports != null)
                {
                    //Report objects in HttpContext.Current.Session contains Parameters which is a dictionary
                    //so we reset it here
                    foreach (Data.IReportInfo report in reports)
                    {
                        // These are the same objects stored in the session, so clearing them here
                        // also empties the cached copies. Each caller therefore starts with no
                        // leftover parameter values from an earlier request.
                        if (report.Parameters != null)
                        {
                            report.Parameters.Clear();
                            report.Parameters = null;
                        }
                    }

                    return reports;
                }
                else
                {
                    List<Data.IReportInfo> fetchedReports = this.FetchReports();

                    // This is only reached when the key holds nothing. Session.Add would overwrite
                    // an existing entry anyway.
                    this.SetToCache("ReportInfoList", fetchedReports);

                    return fetchedReports;
                }
            }
        }

        private void SetToCache<T1>(string key, T1 value)
        {
            HttpContext.Current.Session.Add(key, value);
        }

        private T1 GetFromCache<T1>(string key)
        {
            // A missing key reads as null, which GetAllReports treats as a cache miss. An entry of
            // another type would fail the cast.
            return (T1)HttpContext.Current.Session[key];
        }

        private void AddChildReports(List<Data.IReportInfo> reports, MinoTia.RS.DataContracts.ReportsTree.Node node)
        {
            // A node with no Lnk collection counts as a report. A folder whose Lnk collection is
            // empty adds nothing to the list.
            if (null == node.Lnk)
            {
                reports.Add(new ReportInfo { Name = node.Name, Path = node.Path });
            }
            else
            {
                foreach (MinoTia.RS.DataContracts.ReportsTree.Node nodeChild in node.Lnk)
                {
                    this.AddChildReports(reports, nodeChild);
                }
            }
        }
    }
}
