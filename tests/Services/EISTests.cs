/*
 * Tests the EIS wrapper from EISFactory: the lookups of facilities, divisions, wards, beds and
 * patients, and the rules of its cache. These cover id case, the empty guid, unknown ids and an
 * update being seen through the other factory instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MinoTia.HL7.ITS;
using TORSATRA.Facade.Data;
using TORSATRA.ServicesWrapper.EIS;
using Xunit;

namespace TORSATRA.Tests.Services
{
    [Collection("Services")]
    public class EISTests
    {
        /// <summary>
        /// Builds a TORSATRA id from an 8-character prefix and a number padded to 12 digits. For
        /// example, Id("c0000000", 1) gives "c0000000-0000-0000-0000-000000000001".
        /// </summary>
        static II Id(string prefix, int n)
        {
            return new II("TORSATRA", string.Format("{0}-0000-0000-0000-{1:D12}", prefix, n));
        }

        static readonly II Springfield = Id("c0000000", 1), Shelbyville = Id("c0000000", 2);

        [Fact]
        public void SitesBedsAndPatientsComeThroughTheFactory()
        {
            IEISWrapper eis = EISFactory.InstanceWindows;
            // Single throws unless exactly one facility of site 500 has code SPR.
            Facility facility = eis.GetFacilitiesBySiteNumber("500").Single(f => f.Code == "SPR");
            // Sorted so that the order the service returns does not matter.
            Assert.Equal(new[] { "Springfield East", "Springfield Main" }, eis.GetDivisions(facility.Id).Select(d => d.Name).OrderBy(n => n));
            // The VistA imports of site 500 add their wards and beds to SPRINGFIELD's.
            Assert.Superset(new HashSet<string> { "3 NORTH", "4 SOUTH" }, new HashSet<string>(eis.GetWardsByVistaSiteId(facility.VistaSite.Id).Select(w => w.Name)));

            // Superset allows beds beyond these three.
            Assert.Superset(new HashSet<string> { "101", "102", "201" }, new HashSet<string>(eis.GetBedsByVista(Springfield).Select(b => b.Ien)));
            Assert.Equal("4S-201-A", eis.GetBed(Id("1b000000", 3), Springfield).Name);
            // This overload finds a bed by its IEN at a site, not by its id.
            Assert.Equal("2W-301-A", eis.GetBed("101", Shelbyville).Name);
            Assert.Equal(new[] { "4S-201-A" }, eis.GetBedsInDivision(Id("e0000000", 2), Springfield).Select(b => b.Name));
            // An unknown bed gives null rather than an exception, as does an unknown SSN.
            Assert.Null(eis.GetBed(Id("1b000000", 99), Springfield));

            Patient patient = eis.GetPatientBySsn(new II("SSN", "123-45-6789"));
            Assert.Equal("Smith", patient.LastName);
            Assert.Equal("9001", eis.GetPatientById(patient.Id, "SHELBYVILLE").IENList.Single().extension);
            Assert.Null(eis.GetPatientBySsn(new II("SSN", "000-00-0000")));
        }

        [Fact]
        public void CacheRules()
        {
            IEISWrapper eis = EISFactory.Instance;
            // Ids match whatever their case; the empty guid is no site; unknown ids are skipped.
            Assert.Equal("3N-101-A", eis.GetBed(new II("TORSATRA", "1B000000-0000-0000-0000-000000000001"), new II("TORSATRA", Springfield.extension.ToUpper())).Name);
            Assert.Null(eis.GetBedsByVista(new II("TORSATRA", Guid.Empty.ToString())));
            // Two ids are asked for and one comes back, because id 99 is unknown.
            Assert.Single(eis.GetBeds(new List<II> { Id("1b000000", 1), Id("1b000000", 99) }, Springfield));

            // An updated bed is saved and refreshed in the cache.
            Bed bed = eis.GetBed(Id("1b000000", 2), Springfield);
            // A new Bed carries every field of the one that was read, except the name.
            eis.UpdateBed(new Bed { Id = bed.Id, Name = "3N-102-B", Ien = bed.Ien, VistaSite = bed.VistaSite, WardList = bed.WardList, CommentList = bed.CommentList });
            // Read through the other factory instance by IEN, so the new name has to reach it.
            Assert.Equal("3N-102-B", EISFactory.InstanceWindows.GetBed("102", Springfield).Name);
        }
    }
}
