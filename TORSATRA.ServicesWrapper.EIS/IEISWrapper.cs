using System.Collections.Generic;
using MinoTia.HL7.ITS;
using TORSATRA.Facade.Data;

namespace TORSATRA.ServicesWrapper.EIS
{
    /// <summary>
    /// The entity service as the application uses it: places and beds come from the process-wide
    /// EISCache (a site's beds load on first use), patients and medical persons from the service.
    /// </summary>
    public interface IEISWrapper
    {
        #region Service calls behind the cache
        IEnumerable<string> GetDomains();

        IEnumerable<Place> GetPlaces(Place prototype, II vistaSiteId = null);

        Place GetEntityById(Place prototype);

        List<Bed> GetBedsByVistaTrait(II vistaSiteId);
        #endregion

        #region Beds
        /// <summary>Null for an unknown bed or site.</summary>
        Bed GetBed(II bedId, II vistaSiteId);

        Bed GetBed(string bedIen, II vistaSiteId);

        IList<Bed> GetBeds(List<II> bedIds, II vistaSiteId);

        List<Bed> GetBedsByVista(II vistaSiteId);

        IEnumerable<Bed> GetBedsInDivision(II divisionId, II vistaSiteId);

        /// <summary>Saves the bed in the service and refreshes it in the cache.</summary>
        void UpdateBed(Bed bed);

        /// <summary>Adds a bed, ward or hospital location that has its id already, and caches it.</summary>
        void InsertPlace(Place place);
        #endregion

        #region Places
        Region GetRegion(II regionId);

        Visn GetVisn(II visnId);

        IList<Visn> GetVisns();

        VistaSite GetVistaSite(II vistaSiteId);

        IList<VistaSite> GetVistaSites();

        Division GetDivision(II divisionId);

        IEnumerable<Division> GetDivisions(II facilityId);

        /// <summary>The divisions that keep a comment on the bed; null for an unknown bed.</summary>
        IEnumerable<Division> GetDivisionsForBed(II bedId, II vistaSiteId);

        Facility GetFacility(II facilityId);

        IList<Facility> GetFacilities();

        /// <summary>The facilities of the VistA sites with this station number.</summary>
        IList<Facility> GetFacilitiesBySiteNumber(string vistaSiteNumber);

        IList<Facility> GetFacilitiesByVisn(II visnId);

        Ward GetWard(II wardId);

        Ward GetWard(string wardIen, II vistaSiteId);

        IList<Ward> GetWards(List<II> wardIds);

        IList<Ward> GetWardsByVistaSiteId(II vistaSiteId);

        IList<Ward> GetWardsByDivision(II divisionId);
        #endregion

        #region Patients and medical persons
        IList<Patient> GetPatientsByIds(IEnumerable<II> patientIds, string vistaSiteName = null);

        Patient GetPatientById(II patientId, string vistaSiteName);

        /// <summary>Null when no patient has this SSN (root "SSN", extension "123-45-6789").</summary>
        Patient GetPatientBySsn(II ssn, string vistaSiteName = null);

        IList<Person> GetMedicalPersonsByIds(List<II> personIds);

        void InsertPatient(Patient patient);

        void UpdatePatient(Patient patient);

        /// <summary>Null when no patient has this IEN at the site.</summary>
        Patient GetPatientByIen(string ien, string vistaSiteName);
        #endregion
    }
}
