/*
 * Each method passes its arguments unchanged to one call on a wrapper instance from EISFactory and
 * returns that call's result as it is. Nothing is cached, checked or converted here, so null ids,
 * missing entities and service errors reach the caller exactly as the wrapper reports them.
 */
using System.Collections.Generic;
using MinoTia.HL7.ITS;
using TORSATRA.Facade.Data;
using TORSATRA.Facade.Service;
using TORSATRA.ServicesWrapper.EIS;

namespace TORSATRA.Facade.Implementation
{
    /// <summary>
    /// The site hierarchy and patients, through the entity service wrapper: for the signed-in
    /// user, or with the service's own account for the "UsingWindowsAuthentication" members.
    /// </summary>
    public class EntityOperationsImplementation : IEntityOperations
    {
        public Region GetRegion(II regionId)
        {
            return EISFactory.Instance.GetRegion(regionId);
        }

        public Visn GetVisn(II visnId)
        {
            return EISFactory.Instance.GetVisn(visnId);
        }

        public IEnumerable<Visn> GetVisns()
        {
            return EISFactory.Instance.GetVisns();
        }

        public VistaSite GetVistaSite(II vistaSiteId)
        {
            return EISFactory.Instance.GetVistaSite(vistaSiteId);
        }

        /// <summary>
        /// One of the two members that go through InstanceWindows; it returns an IList, where the
        /// other list methods return IEnumerable.
        /// </summary>
        public IList<VistaSite> GetVistaSitesUsingWindowsAuthentication()
        {
            return EISFactory.InstanceWindows.GetVistaSites();
        }

        public Facility GetFacility(II facilityId)
        {
            return EISFactory.Instance.GetFacility(facilityId);
        }

        public IEnumerable<Facility> GetFacilities()
        {
            return EISFactory.Instance.GetFacilities();
        }

        public IEnumerable<Facility> GetFacilitiesByVisn(II visnId)
        {
            return EISFactory.Instance.GetFacilitiesByVisn(visnId);
        }

        public IEnumerable<Facility> GetFacilitiesUsingWindowsAuthentication()
        {
            return EISFactory.InstanceWindows.GetFacilities();
        }

        /// <summary>
        /// The facade's ById names map onto the wrapper's plain GetDivision and GetWard calls.
        /// </summary>
        public Division GetDivisionById(II divisionId)
        {
            return EISFactory.Instance.GetDivision(divisionId);
        }

        public IEnumerable<Division> GetDivisions(II facilityId)
        {
            return EISFactory.Instance.GetDivisions(facilityId);
        }

        public Ward GetWardById(II wardId)
        {
            return EISFactory.Instance.GetWard(wardId);
        }

        public IEnumerable<Ward> GetWardsByDivisionId(II divisionId)
        {
            return EISFactory.Instance.GetWardsByDivision(divisionId);
        }

        /// <summary>
        /// The VistA site name is passed through alongside the patient id.
        /// </summary>
        public Patient GetPatientById(II patientId, string vistaSiteName)
        {
            return EISFactory.Instance.GetPatientById(patientId, vistaSiteName);
        }
    }
}
