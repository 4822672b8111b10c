/*
 * Runs query tests against a site served by the endpoint named in app settings, plus a test
 * against a recording stub and a date-conversion theory. Open builds a session through
 * MdwsVistASessionFactory and opens it with connection info whose values are all null. Each test
 * then takes a query from MakeQuery inside the using block, so the session stays open while the
 * query is used. Paged lists are gathered through VistAQueryJob.ReadAll.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using Mdws2ORM;
using Mdws2ORM.Core;
using Mdws2ORM.DdrQueries.Commands;
using Mdws2ORM.QuerySvcService;
using TORSATRA.Utils;
using TORSATRA.VistaIntegration.Data;
using TORSATRA.VistaIntegration.Exceptions;
using TORSATRA.VistaIntegration.Mdws;
using TORSATRA.VistaIntegration.VistA;
using Xunit;

namespace TORSATRA.Tests.Mdws
{
    [Collection("Services")]
    public class MdwsVistAQueryTests
    {
        /// <summary>
        /// Site 500 on UTC. The endpoint comes from the MdwsEndpoint app setting, so these tests
        /// need that key set.
        /// </summary>
        private static readonly VistASite Site = new VistASite("1", "STANDIN", "500", TimeZoneInfo.Utc, ConfigurationManager.AppSettings["MdwsEndpoint"]);

        private static IVistASession Open(VistASite site)
        {
            var session = new MdwsVistASessionFactory().MakeVistASession(site);
            session.Open(new VistAConnectionInfo(null, null, null));
            return session;
        }

        [Fact]
        public void ReadsWardsBedsPatientsAndMovementsOfAPeriodPageByPage()
        {
            using (var session = Open(Site))
                VistAQueryJob.ReadsWardsBedsPatientsAndMovementsOfAPeriodPageByPage(session.MakeQuery());
        }

        [Fact]
        public void OnlyTheSitesTheServiceHoldsOpenAndSsnsAreFoundWithDashes()
        {
            // Opening a site the service does not hold fails, and the service's own message
            // arrives as the inner exception.
            var e = Assert.Throws<VistAConnectionException>(() => Open(new VistASite("2", "OTHER", "999", TimeZoneInfo.Utc, null)));
            Assert.Equal("Site 999 is not in the site table", e.InnerException.Message);

            using (var session = Open(Site))
                Assert.Equal("PATIENT,TWO", session.MakeQuery().GetPatients(new[] { "666-00-0002" }).Single().Name);
        }

        [Fact]
        public void AMovementWhoseRoomBedIsGoneHasNoBedAndTheBedListStaysWhole()
        {
            using (var session = Open(Site))
            {
                var query = session.MakeQuery();
                // Movement 6 names room-bed 6, which the site no longer holds.
                Assert.Null(VistAQueryJob.ReadAll(() => query.GetPatientMovements(new DateTime(2024, 3, 1), new DateTime(2024, 3, 2))).Single().Bed);
                // The lookups by patient and time, by IEN and by admission each return a null Bed
                // for the missing room-bed, instead of failing.
                Assert.Null(query.GetPatientMovement("4", new DateTime(2024, 3, 1, 9, 0, 0), MovementTransactionType.Admission).Bed);
                Assert.Null(query.GetPatientMovementByIen("6").Bed);
                Assert.Null(query.GetPatientMovementsForAdmission("6").Single().Bed);
                // The bed lookups above leave the site's bed list whole.
                Assert.Equal(5, VistAQueryJob.ReadAll(query.GetRoomBeds).Count);
            }
        }

        [Fact]
        public void NoOrderableItemsGiveNoOrdersAndALostConnectionFailsTheNextPage()
        {
            using (var session = Open(Site))
            {
                var query = session.MakeQuery();
                // No orderable items exist in this range, so no order actions come back.
                Assert.Empty(query.GetOrderActions(new DateTime(2024, 1, 15), new DateTime(2024, 1, 18)));

                // With BulkCount set to 2, one GetWardLocations call returns a page of two
                // records.
                query.BulkCount = 2;
                Assert.Equal(2, query.GetWardLocations().Count);
                // The connection is lost: the next page fails instead of ending the list.
                ((System.ServiceModel.ICommunicationObject)((MdwsVistASession)session).Client).Abort();
                // ThrowsAny accepts any exception type, since the failure comes from the aborted
                // channel.
                Assert.ThrowsAny<Exception>(() => query.GetWardLocations());
            }
        }

        /// <summary>
        /// Stub of the query service that records the fields string passed to ddrLister and returns
        /// an empty list; its other calls return null.
        /// </summary>
        private class RecordingClient : QuerySvcSoap
        {
            public string Fields;

            public UserTO visitSite(string pwd, string sitecode, string mySitecode, string myName, string myDUZ, string mySSN, string context) { return null; }

            public TaggedTextArray disconnect() { return null; }

            public TextArray ddrLister(string file, string iens, string fields, string flags, string maxrex, string from, string part, string xref, string screen, string identifier)
            {
                Fields = fields;
                return new TextArray { text = new string[0] };
            }
        }

        [Fact]
        public void AnIdentifierReplacesOnlyItsOwnFieldInTheFieldList()
        {
            var client = new RecordingClient();
            var withIdentifier = new ListParamBuilder().Identity("D EN^DDIOL(1)").Build();
            // Field ".01;1001;100" becomes ".01;1001": "100" is removed but "1001" is kept
            // although it starts with "100", so whole fields are matched, not substrings.
            DdrListerCommand.Execute(client, new QueryParam("405.4", ".01;1001;100", new[] { ".01", "1001", "100" }), withIdentifier, Site);
            Assert.Equal(".01;1001", client.Fields);
            // Likewise ".01;2.5;2" loses "2" but keeps "2.5".
            DdrListerCommand.Execute(client, new QueryParam("44.001", ".01;2.5;2", new[] { ".01", "2.5", "2" }), withIdentifier, Site);
            Assert.Equal(".01;2.5", client.Fields);
        }

        [Theory]
        [InlineData("3240115.093", 2024, 1, 15, 9, 30, 0)]
        [InlineData("3240115", 2024, 1, 15, 0, 0, 0)]
        [InlineData("2991231.235959", 1999, 12, 31, 23, 59, 59)]
        public void FileManDatesConvertBothWays(string fileManDate, int year, int month, int day, int hour, int minute, int second)
        {
            // Internal form: a three-digit year counted from 1700, then month and day, with a
            // fraction holding hours, minutes and seconds. Trailing zeros are dropped, so ".093"
            // means 09:30 and a time of midnight leaves no fraction at all.
            var date = new DateTime(year, month, day, hour, minute, second);
            Assert.Equal(fileManDate, date.ToInternalFormat());
            Assert.Equal(date, Converters.ToDateTime(fileManDate));
        }
    }
}
