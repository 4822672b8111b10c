/*
 * Tests the Caché-backed VistA session of site 500 by opening it through the session factory with
 * a connection string and a password, then reading data or provoking failures. Every test goes
 * through Open, which makes the session for the shared Site and opens it, and the session is
 * disposed at the end of its using block. The period test hands the session's query to a shared
 * job helper. The error test checks which inner exception the connection exception wraps. The
 * culture test switches the thread to German formatting and restores it afterwards.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Threading;
using InterSystems.Data.CacheClient;
using TORSATRA.VistaIntegration.Cache;
using TORSATRA.VistaIntegration.Data;
using TORSATRA.VistaIntegration.Exceptions;
using TORSATRA.VistaIntegration.VistA;
using Xunit;

namespace TORSATRA.Tests.Cache
{
    /// <summary>
    /// The Caché session of site 500 over the stand-in provider's database (vista-site.db, built
    /// from stubs/InterSystems.Data.CacheClient/vista-site.sql beside the tests).
    /// </summary>
    public class CacheVistAQueryTests
    {
        private const string ConnectionString = "Server=127.0.0.1;Port=1972;Database=vista-site.db;Schema=VISTA";
        private static readonly VistASite Site = new VistASite("1", "STANDIN", "500", TimeZoneInfo.Utc, null);

        /// <summary>
        /// The session is made first and then opened, and any failure of Open propagates to the
        /// caller, which the error test relies on. The user is always BEDMGR, and the returned
        /// session is open and owned by the caller.
        /// </summary>
        private static IVistASession Open(string connectionString, string password)
        {
            var session = new CacheVistASessionFactory().MakeVistASession(Site);
            session.Open(new VistAConnectionInfo(connectionString, "BEDMGR", password));
            return session;
        }

        [Fact]
        public void ReadsWardsBedsPatientsAndMovementsOfAPeriodPageByPage()
        {
            using (var session = Open(ConnectionString, "STANDIN-CACHE"))
                VistAQueryJob.ReadsWardsBedsPatientsAndMovementsOfAPeriodPageByPage(session.MakeQuery());
        }

        [Fact]
        public void AWrongPasswordOrServerGivesTheConnectionError()
        {
            // A wrong password gives a VistAConnectionException that wraps the provider's
            // CacheException, whose message begins with Access Denied.
            var e = Assert.Throws<VistAConnectionException>(() => Open(ConnectionString, "WRONG"));
            Assert.IsType<CacheException>(e.InnerException);
            Assert.StartsWith("Access Denied", e.InnerException.Message);

            // An unknown host also fails inside Open. Only the inner message is checked, and it
            // names the host and the port 1972 taken from the connection string.
            e = Assert.Throws<VistAConnectionException>(() => Open(ConnectionString.Replace("127.0.0.1", "otherhost"), "STANDIN-CACHE"));
            Assert.Equal("Cannot connect to server otherhost port 1972", e.InnerException.Message);
        }

        [Fact]
        public void PeriodsAndAPatientsAppointmentsAreReadUnderAnyCulture()
        {
            // The culture is saved so that the finally block restores it even when an assertion
            // fails; otherwise later code on this thread would keep German formatting.
            var culture = Thread.CurrentThread.CurrentCulture;
            // German culture writes dates day first and uses a comma as the decimal separator, so
            // any culture-dependent parsing of the provider's dates would go wrong here.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                using (var session = Open(ConnectionString, "STANDIN-CACHE"))
                {
                    var query = session.MakeQuery();
                    // ReadAll gathers every page of the appointment query between the two days,
                    // and Single fails unless exactly one appointment matches.
                    var appointment = VistAQueryJob.ReadAll(() => query.GetPatientAppointments(new DateTime(2024, 1, 22), new DateTime(2024, 1, 24), "3", new[] { "4" })).Single();
                    Assert.Equal(new DateTime(2024, 1, 22, 9, 0, 0), appointment.DateTime);
                    Assert.Equal(new[] { "1", "3" }, appointment.PatientIens);
                }
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }
    }
}
