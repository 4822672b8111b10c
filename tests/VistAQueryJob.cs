using System;
using System.Collections.Generic;
using System.Linq;
using TORSATRA.VistaIntegration.VistA;
using Xunit;

namespace TORSATRA.Tests
{
    /// <summary>
    /// The reading job that a VistA query serves whatever the session (MDWS, Caché): the wards,
    /// beds, patients and movements of a period of site 500, which both stand-ins hold.
    /// </summary>
    internal static class VistAQueryJob
    {
        public static List<T> ReadAll<T>(Func<IList<T>> nextPage)
        {
            var all = new List<T>();
            for (var page = nextPage(); page != null; page = nextPage())
                all.AddRange(page);
            return all;
        }

        /// <summary>Reads two rows a page, so that every list takes more than one page.</summary>
        public static void ReadsWardsBedsPatientsAndMovementsOfAPeriodPageByPage(IVistAQuery query)
        {
            query.BulkCount = 2;

            Assert.Equal(new[] { "3 NORTH", "3 SOUTH", "ICU" }, ReadAll(query.GetWardLocations).Select(w => w.Name));
            var beds = ReadAll(query.GetRoomBeds);
            Assert.Equal(new[] { "301-A", "301-B", "302-A", "ICU-1", "ICU-2" }, beds.Select(b => b.Name));
            Assert.Equal(new[] { "3 NORTH", "3 SOUTH" }, beds[2].Wards.Select(w => w.Name));

            var patients = ReadAll(() => query.GetPatients(new DateTime(2024, 1, 11), new DateTime(2024, 1, 17)));
            Assert.Equal(new[] { "PATIENT,TWO", "PATIENT,THREE" }, patients.Select(p => p.Name));
            Assert.Equal("PROVIDER,ONE", patients[1].AttendingPhysician.Name);

            var movements = ReadAll(() => query.GetPatientMovements(new DateTime(2024, 1, 15), new DateTime(2024, 1, 17)));
            Assert.Equal(new[] { "1", "2", "3", "4" }, movements.Select(m => m.IEN));
            var transfer = movements[2];
            Assert.Equal(new DateTime(2024, 1, 16, 8, 0, 0), transfer.DateTime);
            Assert.Equal(new[] { "2", "1", "2" }, new[] { transfer.TransactionTypeId, transfer.PatientIen, transfer.TypeOfMovementIen });
            Assert.Equal("3 SOUTH", transfer.Ward.Name);
            Assert.Equal("302-A", transfer.Bed.Name);
            Assert.Equal(new[] { "3 NORTH", "3 SOUTH" }, transfer.Bed.Wards.Select(w => w.Name));
        }
    }
}
