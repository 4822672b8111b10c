/*
 * Declares the admission, waiting-list, transfer and home-page queries of the facade. The
 * interface holds no code, so every result depends on the implementation. Some overloads identify
 * the same kind of item by different keys. GetHomePageTORSATRAData returns its results through out
 * parameters instead of a return value.
 */
using System;
using System.Collections.Generic;
using MinoTia.HL7.ITS;
using TORSATRA.Facade.Data;
using TORSATRA.Utils;

namespace TORSATRA.Facade.Service
{
    /// <summary>Admissions, waiting lists, transfers and the home page counters.</summary>
    public interface IADTOperations
    {
        IList<AdmissionInfo> GetWaitingList(Guid facilityUid, DateTime filterAdmissionCreationTime, bool isOnlyCurrentWaitingAdmission, bool isOnlyInHouseWaitingAdmission, II facilityId);

        WaitingListItem GetWaitingListItem(II id, User user);

        /// <summary>
        /// This overload finds a waiting-list item by its id and a patient uid string instead of by
        /// a user.
        /// </summary>
        WaitingListItem GetWaitingListItem(II waitingListItemId, string patientUid);

        void ModifyWaitingListItem(WaitingListItem waitingListItem, Facility facility);

        List<WaitingListReport> GetWaitingListReport(II facilityId, string filterBy, string filterPatientName, string filterGender);

        /// <summary>
        /// timeZoneOffset is a bare int with no unit in its name, unlike the minutes offset of
        /// GetHomePageTORSATRAData.
        /// </summary>
        PatientWaitingCount GetPatientWaitingCount(II facilityId, II vistaSiteId, string vistaDivisionCode, int timeZoneOffset);

        IList<TransferInfo> GetPatientsInCommunityHospitals(Facility facility, Visn facilityVISN);

        Transfer GetTransferById(II id, User user);

        /// <summary>
        /// Takes the same filters as the date view below, but returns TransferInfo rows where the
        /// date view returns DateView rows.
        /// </summary>
        IList<TransferInfo> GetPatientsInCommunityHospitalsStandardView(bool isDisplayOnlyNationalPatients, string regionCode, string VISNCode, CD specialty, bool isCurrentWaitingList, DateTime transferDateTime);

        IList<DateView> GetPatientsInCommunityHospitalsDateView(bool isDisplayOnlyNationalPatients, string regionCode, string VISNCode, CD specialty, bool isCurrentWaitingList, DateTime transferDateTime);

        PatientLocation GetPatientLocation(II patientId, II vistaSiteId);

        Act GetLastAct(string patientSSN, ActType actType, string vistaSiteNumber);

        IList<EvacuationPatient> GetEvacuationPatients(II facilityId, string wardList);

        /// <summary>
        /// Fills four out values in one call: the bed occupancy counts, a new events count, the
        /// facility waiting list and a nullable last run date.
        /// </summary>
        void GetHomePageTORSATRAData(II vistaSiteId, II facilityId, string wardIdList, List<Module> flags, int timeZoneMinutesOffset, DateTime filterAdmissionCreationTime, bool isOnlyCurrentWaitingAdmission, bool isOnlyInHouseWaitingAdmission, IList<DataRetrievalMethod> retrievalMethods, IList<TORSATRA.VistaIntegration.FacadeContracts.Admin.VistaDataType> dataTypes, IList<JobStatus> status, out List<BedOccupancyCount> bedOccupancylist, out int newEventsCount, out List<AdmissionInfo> facilityWaitingList, out DateTime? bpLastRunDate);
    }
}
