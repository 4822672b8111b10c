/*
 * Declares the bed board, bed cleaning, bed unavailability and whiteboard export operations. Ward
 * filters come in two forms: a List<Ward> for some calls and a single ward list string for others.
 * Most bed-cleaning calls also take the facility id.
 */
using System;
using System.Collections.Generic;
using MinoTia.HL7.ITS;
using TORSATRA.Facade.Data;

namespace TORSATRA.Facade.Service
{
    /// <summary>The bed board, bed cleaning, bed unavailability and the whiteboard export.</summary>
    public interface IBedOperations
    {
        Bed GetBed(II bedId, II vistaSiteId);

        void UpdateBed(Bed bed);

        IList<Bed> GetBedsDNDAndOOS(string wardList, II facilityId);

        /// <summary>
        /// Returns ids only, chosen by a type code string, where GetBedsDNDAndOOS returns whole
        /// beds for a facility.
        /// </summary>
        List<II> GetBedsDNDOrOOS(string wardList, string typeCode);

        IList<BedInfo> GetBedOccupancy(List<Ward> wardList, II divisionId, Facility facility, CD bedStatus, bool isDoNotDisplay, string sortBy);

        IList<BedOccupancyCount> GetPercentageOfOccupancy(string vistaSitesList, string wardsList, IList<II> facilityIdList);

        IList<OccupiedBedInfo> GetOccupiedBeds(II vistaSiteId);

        void DeleteIconAssociation(Guid patientUID);

        void ManageBedStaff(Bed bed, Division division, string staff, Patient patient, Facility facility);

        List<BedStaffHistory> GetBedStaffHistory(II bedId, II facilityId);

        /// <summary>
        /// The caller passes the facility's time zone itself; the method does not derive it from
        /// the facility id.
        /// </summary>
        IList<BedCleanInfo> GetBedsClean(string wardList, II divisionId, II facilityId, DateTime startDate, DateTime endDate, TimeZoneInfo facilityTimeZone);

        BedClean GetBedCleanById(II bedCleanId, II facilityId);

        BedClean GetBedCleanByBedId(II bedId, II facilityId);

        void UpdateBedCleaning(BedClean bedclean, II facilityId);

        List<BedCleanInfo> FilterBedCleanAssignedAndPending(List<Ward> wardList, string acceptedBy, II facilityId);

        void SendCleanDirtyBedNotifications(BedClean bedClean);

        BedUnavailable GetBedUnavailable(II bedId, II facilityId);

        void InsertBedUnavailableHistory(BedUnavailableHistory bedUnavailableHistory, II facilityId);

        /// <summary>
        /// Takes the facilities to export in the same List&lt;Facility&gt; form that a
        /// WhiteboardReportConfigEntry holds.
        /// </summary>
        void ExportWhiteboardReportData(List<Facility> facilities);
    }
}
