/*
 * Answers place and bed queries from EISCache and sends patient, person and raw place queries
 * straight to the service client. For each place or bed query it builds a new cache object, and
 * fills it under a static lock when the cache reports no VistA sites. Writes of beds and places go
 * to the service first and then hand the entity's id to the cache. Most list methods turn a null
 * from the cache into an empty list, while the single-entity lookups pass null on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using MinoTia.HL7.ITS;
using TORSATRA.Facade.Data;

namespace TORSATRA.ServicesWrapper.EIS
{
    /// <summary>
    /// Serves places and beds from the shared EISCache, filled on first use, and the rest through
    /// the EIS service client.
    /// </summary>
    internal class EISWrapper : IEISWrapper
    {
        /// <summary>
        /// Static, so every EISWrapper instance, whether it acts for a user or for the service,
        /// checks and fills the cache under this one lock.
        /// </summary>
        private static readonly object fillLock = new object();
        /// <summary>
        /// Passed to EISFactory.CreateClient each time a client is made.
        /// </summary>
        private readonly bool _forwardSession;
        private EISServiceClient _client;

        internal EISWrapper(bool forwardSession)
        {
            _forwardSession = forwardSession;
        }

        private EISServiceClient Client
        {
            get
            {
                var client = _client;
                // A faulted client cannot carry further calls, so it is replaced; a client in any
                // other state is reused across calls.
                if (client == null || client.State == CommunicationState.Faulted)
                    _client = client = EISFactory.CreateClient(_forwardSession);
                return client;
            }
        }

        /// <summary>The cache, filled first when it holds no VistA site.</summary>
        private EISCache Cache
        {
            get
            {
                var cache = new EISCache(this);
                lock (fillLock)
                {
                    // Checking and filling under the same lock keeps two callers from running
                    // FillCache at the same time.
                    if (cache.GetVistaSites() == null)
                        cache.FillCache();
                }
                return cache;
            }
        }

        #region Service calls behind the cache
        public IEnumerable<string> GetDomains()
        {
            return Client.GetDomains();
        }

        public IEnumerable<Place> GetPlaces(Place prototype, II vistaSiteId = null)
        {
            return Client.GetPlaces(prototype, vistaSiteId);
        }

        public Place GetEntityById(Place prototype)
        {
            return Client.GetEntityById(prototype);
        }

        public List<Bed> GetBedsByVistaTrait(II vistaSiteId)
        {
            return Client.GetBedsByVistaTrait(vistaSiteId);
        }
        #endregion

        #region Beds
        public Bed GetBed(II bedId, II vistaSiteId)
        {
            // Only the extension of the bed id goes to the cache, with the site id alongside. A
            // null bedId throws before the cache is reached.
            return Cache.GetBedById(bedId.extension, vistaSiteId);
        }

        public Bed GetBed(string bedIen, II vistaSiteId)
        {
            return Cache.GetBedByIenAndVista(bedIen, vistaSiteId);
        }

        public IList<Bed> GetBeds(List<II> bedIds, II vistaSiteId)
        {
            // ToList also copies a non-null cache result, so callers get a list of their own.
            return (Cache.GetBedsByIds(bedIds, vistaSiteId) ?? new List<Bed>()).ToList();
        }

        public List<Bed> GetBedsByVista(II vistaSiteId)
        {
            return Cache.GetBedsByVista(vistaSiteId);
        }

        public IEnumerable<Bed> GetBedsInDivision(II divisionId, II vistaSiteId)
        {
            return Cache.GetBedsByDivision(divisionId.extension, vistaSiteId) ?? new List<Bed>();
        }

        public void UpdateBed(Bed bed)
        {
            Client.UpdateBed(bed);
            // Runs only after the service call returns, so a failed update leaves the cache
            // untouched. The cache is handed only bed.Id, not the passed object.
            Cache.CacheBed(bed.Id);
        }

        public void InsertPlace(Place place)
        {
            Client.InsertPlace(place);
            // One cache object serves the type checks below. A place that is none of the three
            // kinds is stored in the service but not cached.
            EISCache cache = Cache;
            if (place is Bed)
                cache.CacheBed(place.Id);
            else if (place is Ward)
                cache.CacheWard(place.Id);
            else if (place is HospitalLocation)
                cache.CacheHospitalLocation(place.Id);
        }
        #endregion

        #region Places
        public Region GetRegion(II regionId)
        {
            return Cache.GetRegionById(regionId.extension);
        }

        public Visn GetVisn(II visnId)
        {
            return Cache.GetVisnById(visnId.extension);
        }

        public IList<Visn> GetVisns()
        {
            return Cache.GetVisns() ?? new List<Visn>();
        }

        public VistaSite GetVistaSite(II vistaSiteId)
        {
            return Cache.GetVistaSiteById(vistaSiteId.extension);
        }

        public IList<VistaSite> GetVistaSites()
        {
            return Cache.GetVistaSites() ?? new List<VistaSite>();
        }

        public Division GetDivision(II divisionId)
        {
            return Cache.GetDivisionById(divisionId.extension);
        }

        public IEnumerable<Division> GetDivisions(II facilityId)
        {
            return Cache.GetDivisionsByFacility(facilityId.extension);
        }

        public IEnumerable<Division> GetDivisionsForBed(II bedId, II vistaSiteId)
        {
            EISCache cache = Cache;
            Bed bed = cache.GetBedById(bedId.extension, vistaSiteId);
            if (bed == null)
                return null;
            // Each bed comment names a division, and those ids are looked up in the cache.
            // Divisions the cache does not know are dropped, and Distinct removes repeats. For
            // example, comments naming one cached division and one uncached division yield just
            // the cached one. A bed with no comment list yields an empty list.
            return (bed.CommentList ?? new List<BedComment>()).Select(c => cache.GetDivisionById(c.Division.Id.extension)).Where(d => d != null).Distinct().ToList();
        }

        public Facility GetFacility(II facilityId)
        {
            return Cache.GetFacilityById(facilityId.extension);
        }

        public IList<Facility> GetFacilities()
        {
            return Cache.GetFacilities() ?? new List<Facility>();
        }

        public IList<Facility> GetFacilitiesBySiteNumber(string vistaSiteNumber)
        {
            EISCache cache = Cache;
            // Station numbers are compared with ==, so the match is exact and case-sensitive. When
            // several sites share the number, their facilities are concatenated in site order.
            return (cache.GetVistaSites() ?? new List<VistaSite>()).Where(s => s.Number == vistaSiteNumber)
                .SelectMany(s => cache.GetFacilitiesByVistaSite(s.Id.extension) ?? new List<Facility>()).ToList();
        }

        public IList<Facility> GetFacilitiesByVisn(II visnId)
        {
            return Cache.GetFacilitiesByVisn(visnId.extension) ?? new List<Facility>();
        }

        public Ward GetWard(II wardId)
        {
            return Cache.GetWardById(wardId.extension);
        }

        public Ward GetWard(string wardIen, II vistaSiteId)
        {
            return Cache.GetWardByIenAndVista(wardIen, vistaSiteId);
        }

        public IList<Ward> GetWards(List<II> wardIds)
        {
            return Cache.GetWardsByIds(wardIds) ?? new List<Ward>();
        }

        public IList<Ward> GetWardsByVistaSiteId(II vistaSiteId)
        {
            return Cache.GetWardsByVistaSite(vistaSiteId.extension) ?? new List<Ward>();
        }

        public IList<Ward> GetWardsByDivision(II divisionId)
        {
            return Cache.GetWardsByDivision(divisionId.extension) ?? new List<Ward>();
        }
        #endregion

        #region Patients and medical persons
        public IList<Patient> GetPatientsByIds(IEnumerable<II> patientIds, string vistaSiteName = null)
        {
            // Copies the ids into a List because the service contract takes one. A null patientIds
            // throws here.
            return Client.GetPatientsByIds(patientIds.ToList(), vistaSiteName);
        }

        public Patient GetPatientById(II patientId, string vistaSiteName)
        {
            // Null when the service returns no patient for the id.
            return GetPatientsByIds(new[] { patientId }, vistaSiteName).FirstOrDefault();
        }

        public Patient GetPatientBySsn(II ssn, string vistaSiteName = null)
        {
            return Client.GetPatientBySsn(ssn, vistaSiteName);
        }

        public IList<Person> GetMedicalPersonsByIds(List<II> personIds)
        {
            return Client.GetMedicalPersonsByIds(personIds);
        }

        public void InsertPatient(Patient patient)
        {
            Client.InsertPatient(patient);
        }

        public void UpdatePatient(Patient patient)
        {
            Client.UpdatePatient(patient);
        }

        public Patient GetPatientByIen(string ien, string vistaSiteName)
        {
            return Client.GetPatientByIen(ien, vistaSiteName);
        }
        #endregion
    }
}
