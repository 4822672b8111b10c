/*
 * Checks the facade's report lists and the protected query string behind a report address. It then
 * checks the in-place conversion of an object's date properties between UTC and a facility's time
 * zone. A test that changes facility settings puts them back in a finally block.
 */
using System;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Security;
using MinoTia.HL7.ITS;
using TORSATRA.Facade;
using TORSATRA.Facade.Data;
using Xunit;

namespace TORSATRA.Tests.Facade
{
    /// <summary>
    /// Tests in one xUnit collection run one after another, so a changed facility setting cannot
    /// meet a test running in parallel.
    /// </summary>
    [Collection("Services")]
    public class ReportsAndTimeZonesTests
    {
        [Fact]
        public void ReportListsAndAReportsAddress()
        {
            using (SignInTests.SignIn(@"TORSATRA\jdoe", "Spring-2024"))
            {
                var reports = FacadeManager.ReportsInterface;
                Assert.Contains(reports.GetReports(), r => r.Name == "Bed Occupancy");
                // Comparing sequences checks count and order, so exactly one other report must
                // come back.
                Assert.Equal(new[] { "Bed Cleaning Activity" }, reports.GetOtherReports().Select(r => r.Name));
                var inquiry = reports.GetPatientInquiryReport();
                inquiry.Parameters = new System.Collections.Generic.Dictionary<string, string> { { "PatientId", "42" } };

                var url = inquiry.Url;
                Assert.StartsWith("/Reporting/ReportViewer.aspx?", url);
                // The query is one URL-encoded token. UrlTokenDecode gives bytes, and Unprotect
                // with the purpose used to protect them yields a UTF-8 query string of path,
                // p:-prefixed parameters and server.
                var token = HttpUtility.UrlDecode(url.Substring(url.IndexOf('?') + 1));
                var query = HttpUtility.ParseQueryString(Encoding.UTF8.GetString(MachineKey.Unprotect(HttpServerUtility.UrlTokenDecode(token), "ReportUtil")));
                Assert.Equal("/Patient Inquiry", query["path"]);
                Assert.Equal("42", query["p:PatientId"]);
                Assert.Equal("http://127.0.0.1:8745/ReportServer", query["server"]);
            }
        }

        class Stay
        {
            public DateTime Admitted { get; set; }
            public DateTime? Discharged { get; set; }
        }

        [Fact]
        public void FacilityZoneConvertsObjectDatesBothWays()
        {
            var springfield = new II("TORSATRA", "d0000000-0000-0000-0000-000000000001");
            var zone = FacadeUtil.GetFacilityTimeZoneInfo(springfield);
            Assert.Equal("America/New_York", zone.Id);

            // Summer and winter cover both offsets of the zone: 16:00 UTC at UTC−4 is 12:00, and
            // 17:00 UTC at UTC−5 is 12:00 too.
            var stay = new Stay { Admitted = new DateTime(2026, 7, 1, 16, 0, 0), Discharged = new DateTime(2026, 12, 1, 17, 0, 0) };
            FacadeUtil.ConvertDateFromUTC(stay, springfield);
            Assert.Equal(new DateTime(2026, 7, 1, 12, 0, 0), stay.Admitted);
            Assert.Equal(new DateTime(2026, 12, 1, 12, 0, 0), stay.Discharged);
            DateTimeConverter.ConvertDateToUTC(stay, springfield);
            Assert.Equal(new DateTime(2026, 7, 1, 16, 0, 0), stay.Admitted);

            // A local time adjust shifts the zone by its hours in summer and in winter alike.
            var chicago = new II("TORSATRA", "d0000000-0000-0000-0000-000000000002");
            var settings = FacadeManager.ConfigurationInterface.GetFacilitySettings(chicago);
            settings.LocalTimeAdjust = 1;
            FacadeManager.ConfigurationInterface.SaveFacilitySettings(chicago, settings);
            try
            {
                stay = new Stay { Admitted = new DateTime(2026, 7, 1, 16, 0, 0), Discharged = new DateTime(2026, 12, 1, 17, 0, 0) };
                // With an adjust of 1 the expected values match the first facility's, so this
                // facility's zone must sit one hour behind it in both seasons.
                FacadeUtil.ConvertDateFromUTC(stay, chicago);
                Assert.Equal(new DateTime(2026, 7, 1, 12, 0, 0), stay.Admitted);
                Assert.Equal(new DateTime(2026, 12, 1, 12, 0, 0), stay.Discharged);
            }
            finally
            {
                // Restoring 0 in finally keeps the stored setting unchanged even when an assertion
                // fails.
                settings.LocalTimeAdjust = 0;
                FacadeManager.ConfigurationInterface.SaveFacilitySettings(chicago, settings);
            }
        }

        [Fact]
        public void UnknownFacilityZoneFallsBackOrFaults()
        {
            var unknown = new II("TORSATRA", "d0000000-0000-0000-0000-000000000003");
            Assert.Equal(TimeZoneInfo.Local, FacadeUtil.GetFacilityTimeZoneInfo(unknown));
            var stay = new Stay { Admitted = new DateTime(2026, 7, 1, 16, 0, 0) };
            // With a null facility the converter returns the very same instance.
            Assert.Same(stay, DateTimeConverter.ConvertDateFromUTC(stay, null));
        }
    }
}
