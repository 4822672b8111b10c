// Stand-in for the bed manager's query service (IBedManagerQueryService). It answers from the
// records of BedManagerStore (data/bedmanager.xml, and what the operations stand-in has stored
// since): EMS staff of a facility and VistA import job logs. The other queries are not served yet.
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using MinoTia.HL7.ITS;
using TORSATRA.DataContracts;
using TORSATRA.ServicesWrapper.BMService;
using TORSATRA.Utils;

namespace ServicesHost
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, IncludeExceptionDetailInFaults = true)]
    public partial class BedManagerQueryService : IBedManagerQueryService
    {
        private readonly BedManagerStore store;

        public BedManagerQueryService(BedManagerStore store)
        {
            this.store = store;
        }

        public List<AdmissionInfo> FilterAdmissions(Guid facilityUid, DateTime filterAdmissionCreationTime, bool isOnlyCurrentWaitingAdmission, bool isOnlyInHouseWaitingAdmission)
        {
            throw BedManagerStore.NotServed();
        }

        public void GetHomePageTORSATRAData(Guid facilityId, string vistaSiteId, string wardIdList, int timeZoneMinutesOffset, DateTime filterAdmissionCreationTime, bool isOnlyCurrentWaitingAdmission, bool isOnlyInHouseWaitingAdmission, IList<DataRetrievalMethod> retrievalMethods, List<VistaDataType> dataTypes, IList<JobStatus> status, out List<BedOccupancyCount> bedOccupancyCount, out List<TORSATRA.DataContracts.NewEvent> newEvents, out List<AdmissionInfo> admissions, out DateTime? bpLastRunDate)
        {
            throw BedManagerStore.NotServed();
        }

        public PatientWaitingCount GetPatientsWaitingCount(Guid facilityId, Guid vistaSiteId, string vistaDivisionCode, int timeZoneOffset)
        {
            throw BedManagerStore.NotServed();
        }

        public List<WaitingListReport> FilterWaitingListReport(Guid facilityId, string filterBy)
        {
            throw BedManagerStore.NotServed();
        }

        public List<BedCleanInfo> FilterBedClean(string wardList, DateTime startDate, DateTime endDate)
        {
            throw BedManagerStore.NotServed();
        }

        public List<BedCleanInfo> FilterBedCleanAssignedAndPending(string wardList, string acceptedBy)
        {
            throw BedManagerStore.NotServed();
        }

        public List<IconAssociation> FilterBedIconAssociation(string bedIds, Guid facilityId)
        {
            throw BedManagerStore.NotServed();
        }

        public List<IconInfo> GetIcons()
        {
            throw BedManagerStore.NotServed();
        }

        public List<BedInfo> FilterBedOccupancy(string wardList, II facilityId)
        {
            throw BedManagerStore.NotServed();
        }

        public List<BedDNDAndOOS> FilterBedsDNDAndOOS(string wardList)
        {
            throw BedManagerStore.NotServed();
        }

        public List<BedStaffHistory> GetBedStaffHistory(II bedId)
        {
            throw BedManagerStore.NotServed();
        }

        public List<BedOccupancyCount> GetPercentageOfOccupancy(string vistaSitesList, string wardsList)
        {
            throw BedManagerStore.NotServed();
        }

        public List<EmsStaff> FilterEmsStaff(II facilityId)
        {
            lock (store)
                return store.EmsStaff.Where(e => Equals(e.FacilityId, facilityId)).ToList();
        }

        public List<JobLogInfo> FilterLogData(IList<string> vistaIds, IList<DataRetrievalMethod> retrievalMethods, List<VistaDataType> dataTypes, DateTime startDate, DateTime? endDate, IList<JobStatus> status, PagingContext pagingContext, bool isViewOnlyLastInformation)
        {
            lock (store)
            {
                var logs = Filter(vistaIds, retrievalMethods, dataTypes, status)
                    .Where(l => l.StartDate >= startDate && (endDate == null || l.StartDate <= endDate))
                    .OrderByDescending(l => l.StartDate);
                // The last information is the latest log of each site and data type.
                return isViewOnlyLastInformation
                    ? logs.GroupBy(l => new { l.VistaId, l.RetrievedDataType }).Select(g => g.First()).ToList()
                    : logs.ToList();
            }
        }

        public DateTime? FilterBPLastRun(string vistaId, IList<DataRetrievalMethod> retrievalMethods, List<VistaDataType> dataTypes, IList<JobStatus> status)
        {
            lock (store)
                return Filter(new[] { vistaId }, retrievalMethods, dataTypes, status).Max(l => (DateTime?)l.StartDate);
        }

        public List<PatientWaitingDateView> FilterNationalPatientWaitingDateView(bool isDisplayOnlyNationalPatients, string regionCode, string visnCode, string specialtyCode, string specialtyCodeSystem, DateTime transferDateTime, bool isCurrentWaitingList)
        {
            throw BedManagerStore.NotServed();
        }

        public List<PatientWaitingStandardView> FilterNationalPatientWaitingStandardView(bool isDisplayOnlyNationalPatients, string regionCode, string visnCode, string specialtyCode, string specialtyCodeSystem, DateTime transferDateTime, bool isCurrentWaitingList)
        {
            throw BedManagerStore.NotServed();
        }

        public List<TransferInfo> FilterTransfers(Guid? facilityId, string visnNumber)
        {
            throw BedManagerStore.NotServed();
        }

        public List<EvacuationPatient> GetEvacuationPatients(string wardList, II facilityId)
        {
            throw BedManagerStore.NotServed();
        }

        public Act GetLastAct(II patientId, ActType actType, II vistaSiteId)
        {
            throw BedManagerStore.NotServed();
        }

        /// <summary>The job logs of the given sites, retrieval methods, data types and statuses; an empty or missing list selects all.</summary>
        private IEnumerable<JobLogInfo> Filter(IList<string> vistaIds, IList<DataRetrievalMethod> retrievalMethods, List<VistaDataType> dataTypes, IList<JobStatus> status)
        {
            return store.JobLogs.Where(l => Selects(vistaIds, l.VistaId) && Selects(retrievalMethods, l.RetrievalMethod)
                && Selects(dataTypes, l.RetrievedDataType) && Selects(status, l.Status));
        }

        private static bool Selects<T>(IList<T> values, T value)
        {
            return values == null || values.Count == 0 || values.Contains(value);
        }
    }
}
