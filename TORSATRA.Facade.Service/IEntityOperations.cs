/*
 * Declares lookups down the site hierarchy, from region and VISN through facility and division to
 * ward, plus a patient lookup. Single items are fetched by their II, and most lists are fetched by
 * their parent's id.
 */
using System.Collections.Generic;
using MinoTia.HL7.ITS;
using TORSATRA.Facade.Data;

namespace TORSATRA.Facade.Service
{
    /// <summary>The site hierarchy and patients of the entity service.</summary>
    public interface IEntityOperations
    {
        Region GetRegion(II regionId);

        Visn GetVisn(II visnId);

        IEnumerable<Visn> GetVisns();

        VistaSite GetVistaSite(II vistaSiteId);

        IList<VistaSite> GetVistaSitesUsingWindowsAuthentication();

        Facility GetFacility(II facilityId);

        IEnumerable<Facility> GetFacilities();

        IEnumerable<Facility> GetFacilitiesByVisn(II visnId);

        IEnumerable<Facility> GetFacilitiesUsingWindowsAuthentication();

        Division GetDivisionById(II divisionId);

        IEnumerable<Division> GetDivisions(II facilityId);

        Ward GetWardById(II wardId);

        IEnumerable<Ward> GetWardsByDivisionId(II divisionId);

        /// <summary>
        /// Needs the VistA site's name as well as the patient id, which matches Patient.IENList,
        /// whose root is the site's name.
        /// </summary>
        Patient GetPatientById(II patientId, string vistaSiteName);
    }
}
