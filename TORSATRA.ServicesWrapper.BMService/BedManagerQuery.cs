/*
 * Declares the bed manager's read-only query contract and a client that forwards every operation
 * unchanged to the service, over the WCF channel that ClientBase builds from a named endpoint.
 * Except for the home page read, each client method is a single pass-through, so its parameters,
 * results and faults are those of the remote service. The home page read differs: the contract
 * returns the last run date as its value, and the client also offers an overload that hands that
 * date back as a fourth out parameter. TORSATRAFactory keeps one shared instance of this client,
 * so many callers can use the same object.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using MinoTia.HL7.ITS;
using TORSATRA.DataContracts;
using TORSATRA.Utils;

namespace TORSATRA.ServicesWrapper.BMService
{
    /// <summary>The bed manager's query service: reads of beds, admissions, transfers, staff and job logs.</summary>
    [ServiceContract]
    public interface IBedManagerQueryService
    {
        /// <summary>
        /// The filter time and both flags travel unchanged; how they narrow the admissions is
        /// decided by the service.
        /// </summary>
        [OperationContract]
        List<AdmissionInfo> FilterAdmissions(Guid facilityUid, DateTime filterAdmissionCreationTime, bool isOnlyCurrentWaitingAdmission, bool isOnlyInHouseWaitingAdmission);

        /// <summary>
        /// Several home page reads are combined into one round trip: bed occupancy counts, new
        /// events and admissions come back as out lists, and the last run date comes back as the
        /// return value, which may be null.
        /// </summary>
        [OperationContract]
        /// <summary>The home page's data; it returns the last import date (Mono's WCF client loses a nullable out value).</summary>
        DateTime? GetHomePageTORSATRAData(Guid facilityId, string vistaSiteId, string wardIdList, int timeZoneMinutesOffset, DateTime filterAdmissionCreationTime, bool isOnlyCurrentWaitingAdmission, bool isOnlyInHouseWaitingAdmission, IList<DataRetrievalMethod> retrievalMethods, List<VistaDataType> dataTypes, IList<JobStatus> status, out List<BedOccupancyCount> bedOccupancyCount, out List<DataContracts.NewEvent> newEvents, out List<AdmissionInfo> admissions);

        /// <summary>
        /// Unlike most operations here, the site is identified by a Guid rather than by a string or
        /// an II value, so the caller must pass the matching form.
        /// </summary>
        [OperationContract]
        PatientWaitingCount GetPatientsWaitingCount(Guid facilityId, Guid vistaSiteId, string vistaDivisionCode, int timeZoneOffset);

        [OperationContract]
        List<WaitingListReport> FilterWaitingListReport(Guid facilityId, string filterBy);

        /// <summary>
        /// The ward selection is a single string, as in the other ward-based filters; its format is
        /// whatever the service parses.
        /// </summary>
        [OperationContract]
        List<BedCleanInfo> FilterBedClean(string wardList, DateTime startDate, DateTime endDate);

        [OperationContract]
        List<BedCleanInfo> FilterBedCleanAssignedAndPending(string wardList, string acceptedBy);

        [OperationContract]
        List<IconAssociation> FilterBedIconAssociation(string bedIds, Guid facilityId);

        [OperationContract]
        List<IconInfo> GetIcons();

        /// <summary>
        /// The ward list is a string and the facility is an II value; neither can stand in for the
        /// facility Guid that other operations take.
        /// </summary>
        [OperationContract]
        List<BedInfo> FilterBedOccupancy(string wardList, II facilityId);

        [OperationContract]
        List<BedDNDAndOOS> FilterBedsDNDAndOOS(string wardList);

        [OperationContract]
        List<BedStaffHistory> GetBedStaffHistory(II bedId);

        [OperationContract]
        List<OccupiedBedInfo> GetOccupiedBeds(II vistaSiteId);

        [OperationContract]
        List<BedOccupancyCount> GetPercentageOfOccupancy(string vistaSitesList, string wardsList);

        [OperationContract]
        List<EmsStaff> FilterEmsStaff(II facilityId);

        /// <summary>
        /// Only endDate is nullable; startDate is required. pagingContext and
        /// isViewOnlyLastInformation are passed through to the service.
        /// </summary>
        [OperationContract]
        List<JobLogInfo> FilterLogData(IList<string> vistaIds, IList<DataRetrievalMethod> retrievalMethods, List<VistaDataType> dataTypes, DateTime startDate, DateTime? endDate, IList<JobStatus> status, PagingContext pagingContext, bool isViewOnlyLastInformation);

        /// <summary>
        /// The result is nullable, so callers must handle a missing last run date; it takes the
        /// same retrieval method, data type and status filters as FilterLogData.
        /// </summary>
        [OperationContract]
        DateTime? FilterBPLastRun(string vistaId, IList<DataRetrievalMethod> retrievalMethods, List<VistaDataType> dataTypes, IList<JobStatus> status);

        /// <summary>
        /// This operation shares its parameter list with FilterNationalPatientWaitingStandardView;
        /// the two differ only in the row type they return.
        /// </summary>
        [OperationContract]
        List<PatientWaitingDateView> FilterNationalPatientWaitingDateView(bool isDisplayOnlyNationalPatients, string regionCode, string visnCode, string specialtyCode, string specialtyCodeSystem, DateTime transferDateTime, bool isCurrentWaitingList);

        [OperationContract]
        List<PatientWaitingStandardView> FilterNationalPatientWaitingStandardView(bool isDisplayOnlyNationalPatients, string regionCode, string visnCode, string specialtyCode, string specialtyCodeSystem, DateTime transferDateTime, bool isCurrentWaitingList);

        /// <summary>
        /// facilityId is nullable here, unlike the facility Guid of the other operations.
        /// </summary>
        [OperationContract]
        List<TransferInfo> FilterTransfers(Guid? facilityId, string visnNumber);

        [OperationContract]
        List<EvacuationPatient> GetEvacuationPatients(string wardList, II facilityId);

        [OperationContract]
        Act GetLastAct(II patientId, ActType actType, II vistaSiteId);

        [OperationContract]
        List<II> FilterUpdatingPatients(II vistaSiteId);

        [OperationContract]
        List<Order> GetCancelableOrders(II vistaSiteId);

        /// <summary>
        /// startDate and endDate are both required, here and in FilterMovementsWithoutBed, which
        /// takes the same three arguments.
        /// </summary>
        [OperationContract]
        List<MovementIen> GetMovementIens(DateTime startDate, DateTime endDate, II vistaSiteId);

        [OperationContract]
        List<MovementWithoutBed> FilterMovementsWithoutBed(DateTime startDate, DateTime endDate, II vistaSiteId);

        /// <summary>
        /// The admission IENs go to the service as one string, and the missing ones come back as a
        /// list of strings.
        /// </summary>
        [OperationContract]
        List<string> GetMissingAdmissions(string admissionIens, II vistaSiteId);
    }

    public partial class BedManagerQueryClient : ClientBase<IBedManagerQueryService>, IBedManagerQueryService
    {
        /// <summary>
        /// endpointConfigurationName names a client endpoint in the application configuration, and
        /// ClientBase reads the address and binding from it; TORSATRAFactory passes
        /// "BedManagerQuery".
        /// </summary>
        public BedManagerQueryClient(string endpointConfigurationName) : base(endpointConfigurationName)
        {
        }

        public List<AdmissionInfo> FilterAdmissions(Guid facilityUid, DateTime filterAdmissionCreationTime, bool isOnlyCurrentWaitingAdmission, bool isOnlyInHouseWaitingAdmission)
        {
            // In this method and in every pass-through below, a communication error or a service
            // fault is raised here as an exception; a client left Faulted is replaced by
            // TORSATRAFactory.Get the next time it is accessed.
            return base.Channel.FilterAdmissions(facilityUid, filterAdmissionCreationTime, isOnlyCurrentWaitingAdmission, isOnlyInHouseWaitingAdmission);
        }

        /// <summary>
        /// This public method is for callers holding the class: it has one more out parameter than
        /// the contract method, so it is a separate overload, and it returns the last run date
        /// through bpLastRunDate instead of as a value.
        /// </summary>
        public void GetHomePageTORSATRAData(Guid facilityId, string vistaSiteId, string wardIdList, int timeZoneMinutesOffset, DateTime filterAdmissionCreationTime, bool isOnlyCurrentWaitingAdmission, bool isOnlyInHouseWaitingAdmission, IList<DataRetrievalMethod> retrievalMethods, List<VistaDataType> dataTypes, IList<JobStatus> status, out List<BedOccupancyCount> bedOccupancyCount, out List<DataContracts.NewEvent> newEvents, out List<AdmissionInfo> admissions, out DateTime? bpLastRunDate)
        {
            // The contract's return value becomes the fourth out value, while the three lists are
            // passed straight through as out arguments of the channel call.
            bpLastRunDate = base.Channel.GetHomePageTORSATRAData(facilityId, vistaSiteId, wardIdList, timeZoneMinutesOffset, filterAdmissionCreationTime, isOnlyCurrentWaitingAdmission, isOnlyInHouseWaitingAdmission, retrievalMethods, dataTypes, status, out bedOccupancyCount, out newEvents, out admissions);
        }

        /// <summary>
        /// This explicit implementation satisfies the contract and is reachable only through an
        /// IBedManagerQueryService reference; it sends the same operation as the public overload.
        /// </summary>
        DateTime? IBedManagerQueryService.GetHomePageTORSATRAData(Guid facilityId, string vistaSiteId, string wardIdList, int timeZoneMinutesOffset, DateTime filterAdmissionCreationTime, bool isOnlyCurrentWaitingAdmission, bool isOnlyInHouseWaitingAdmission, IList<DataRetrievalMethod> retrievalMethods, List<VistaDataType> dataTypes, IList<JobStatus> status, out List<BedOccupancyCount> bedOccupancyCount, out List<DataContracts.NewEvent> newEvents, out List<AdmissionInfo> admissions)
        {
            return base.Channel.GetHomePageTORSATRAData(facilityId, vistaSiteId, wardIdList, timeZoneMinutesOffset, filterAdmissionCreationTime, isOnlyCurrentWaitingAdmission, isOnlyInHouseWaitingAdmission, retrievalMethods, dataTypes, status, out bedOccupancyCount, out newEvents, out admissions);
        }

        public PatientWaitingCount GetPatientsWaitingCount(Guid facilityId, Guid vistaSiteId, string vistaDivisionCode, int timeZoneOffset)
        {
            // The Guid site id is passed unchanged; it is not converted to the II form used
            // elsewhere.
            return base.Channel.GetPatientsWaitingCount(facilityId, vistaSiteId, vistaDivisionCode, timeZoneOffset);
        }

        public List<WaitingListReport> FilterWaitingListReport(Guid facilityId, string filterBy)
        {
            return base.Channel.FilterWaitingListReport(facilityId, filterBy);
        }

        public List<BedCleanInfo> FilterBedClean(string wardList, DateTime startDate, DateTime endDate)
        {
            return base.Channel.FilterBedClean(wardList, startDate, endDate);
        }

        public List<BedCleanInfo> FilterBedCleanAssignedAndPending(string wardList, string acceptedBy)
        {
            return base.Channel.FilterBedCleanAssignedAndPending(wardList, acceptedBy);
        }

        public List<IconAssociation> FilterBedIconAssociation(string bedIds, Guid facilityId)
        {
            return base.Channel.FilterBedIconAssociation(bedIds, facilityId);
        }

        public List<IconInfo> GetIcons()
        {
            return base.Channel.GetIcons();
        }

        public List<BedInfo> FilterBedOccupancy(string wardList, II facilityId)
        {
            // A null facilityId is sent as it is; the client checks none of the arguments of any
            // operation.
            return base.Channel.FilterBedOccupancy(wardList, facilityId);
        }

        public List<BedDNDAndOOS> FilterBedsDNDAndOOS(string wardList)
        {
            return base.Channel.FilterBedsDNDAndOOS(wardList);
        }

        public List<BedStaffHistory> GetBedStaffHistory(II bedId)
        {
            return base.Channel.GetBedStaffHistory(bedId);
        }

        public List<OccupiedBedInfo> GetOccupiedBeds(II vistaSiteId)
        {
            return base.Channel.GetOccupiedBeds(vistaSiteId);
        }

        public List<BedOccupancyCount> GetPercentageOfOccupancy(string vistaSitesList, string wardsList)
        {
            return base.Channel.GetPercentageOfOccupancy(vistaSitesList, wardsList);
        }

        public List<EmsStaff> FilterEmsStaff(II facilityId)
        {
            return base.Channel.FilterEmsStaff(facilityId);
        }

        public List<JobLogInfo> FilterLogData(IList<string> vistaIds, IList<DataRetrievalMethod> retrievalMethods, List<VistaDataType> dataTypes, DateTime startDate, DateTime? endDate, IList<JobStatus> status, PagingContext pagingContext, bool isViewOnlyLastInformation)
        {
            // pagingContext goes to the service as an argument; the client keeps no paging state
            // between calls.
            return base.Channel.FilterLogData(vistaIds, retrievalMethods, dataTypes, startDate, endDate, status, pagingContext, isViewOnlyLastInformation);
        }

        public DateTime? FilterBPLastRun(string vistaId, IList<DataRetrievalMethod> retrievalMethods, List<VistaDataType> dataTypes, IList<JobStatus> status)
        {
            return base.Channel.FilterBPLastRun(vistaId, retrievalMethods, dataTypes, status);
        }

        public List<PatientWaitingDateView> FilterNationalPatientWaitingDateView(bool isDisplayOnlyNationalPatients, string regionCode, string visnCode, string specialtyCode, string specialtyCodeSystem, DateTime transferDateTime, bool isCurrentWaitingList)
        {
            return base.Channel.FilterNationalPatientWaitingDateView(isDisplayOnlyNationalPatients, regionCode, visnCode, specialtyCode, specialtyCodeSystem, transferDateTime, isCurrentWaitingList);
        }

        public List<PatientWaitingStandardView> FilterNationalPatientWaitingStandardView(bool isDisplayOnlyNationalPatients, string regionCode, string visnCode, string specialtyCode, string specialtyCodeSystem, DateTime transferDateTime, bool isCurrentWaitingList)
        {
            return base.Channel.FilterNationalPatientWaitingStandardView(isDisplayOnlyNationalPatients, regionCode, visnCode, specialtyCode, specialtyCodeSystem, transferDateTime, isCurrentWaitingList);
        }

        public List<TransferInfo> FilterTransfers(Guid? facilityId, string visnNumber)
        {
            return base.Channel.FilterTransfers(facilityId, visnNumber);
        }

        public List<EvacuationPatient> GetEvacuationPatients(string wardList, II facilityId)
        {
            return base.Channel.GetEvacuationPatients(wardList, facilityId);
        }

        public Act GetLastAct(II patientId, ActType actType, II vistaSiteId)
        {
            return base.Channel.GetLastAct(patientId, actType, vistaSiteId);
        }

        public List<II> FilterUpdatingPatients(II vistaSiteId)
        {
            return base.Channel.FilterUpdatingPatients(vistaSiteId);
        }

        public List<Order> GetCancelableOrders(II vistaSiteId)
        {
            return base.Channel.GetCancelableOrders(vistaSiteId);
        }

        public List<MovementIen> GetMovementIens(DateTime startDate, DateTime endDate, II vistaSiteId)
        {
            // The date range is forwarded without any check that startDate comes before endDate.
            return base.Channel.GetMovementIens(startDate, endDate, vistaSiteId);
        }

        public List<MovementWithoutBed> FilterMovementsWithoutBed(DateTime startDate, DateTime endDate, II vistaSiteId)
        {
            return base.Channel.FilterMovementsWithoutBed(startDate, endDate, vistaSiteId);
        }

        public List<string> GetMissingAdmissions(string admissionIens, II vistaSiteId)
        {
            // This is the last pass-through: the list returned is the one from the service, and
            // the client keeps no copy or cache of it.
            return base.Channel.GetMissingAdmissions(admissionIens, vistaSiteId);
        }
    }
}
