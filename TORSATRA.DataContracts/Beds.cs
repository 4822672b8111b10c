using System;
using System.Collections.Generic;
using MinoTia.HL7.ITS;

namespace TORSATRA.DataContracts
{
    /// <summary>
    /// One bed of the bed board as the query gives it: its patient, waiting patient, statuses and
    /// icons. WaitingListInfo is a format string whose {0} takes the waiting patient's last name.
    /// </summary>
    public class BedInfo
    {
        public II BedId { get; set; }

        public II WardId { get; set; }

        public II AdmissionId { get; set; }

        public II PatientId { get; set; }

        public II WaitingListPatientId { get; set; }

        public string WaitingListInfo { get; set; }

        public string StaffName { get; set; }

        /// <summary>DND, BED_OOS_BEDBOARD or BED_OOS_VISTA when the bed is unavailable.</summary>
        public CD BedAvailabilityStatus { get; set; }

        public CD Reason { get; set; }

        public CD BedCleaningStatus { get; set; }

        public CD LevelOfCare { get; set; }

        /// <summary>The pending way out of the bed: DISCH_ORD, ANTIC_DISCH, DISCH_APP or TRSF_ORD.</summary>
        public CD DischargeStatus { get; set; }

        public DateTime? DischargeDate { get; set; }

        public List<int> IconFlagIdsOfBed { get; set; }

        public List<int> IconFlagFacilityIdsOfBed { get; set; }

        public List<int> IconFlagIdsOfPatient { get; set; }

        public List<int> IconFlagFacilityIdsOfPatient { get; set; }
    }

    public class BedOccupancyCount
    {
        public II BedId { get; set; }

        public bool IsOccupiedBed { get; set; }

        public bool IsUnavailableBed { get; set; }
    }

    /// <summary>A bed marked do-not-display or out of service.</summary>
    public class BedDNDAndOOS
    {
        public II BedId { get; set; }

        public bool? IsUnavailableFromVista { get; set; }

        public string UnavailableTypeCode { get; set; }
    }

    /// <summary>A bed held by a patient's admission or movement.</summary>
    public class OccupiedBedInfo
    {
        /// <summary>The id of the admission or movement event.</summary>
        public II Id { get; set; }

        public bool IsAdmission { get; set; }

        public string ActIEN { get; set; }

        public Guid BedUID { get; set; }

        public Guid WardUID { get; set; }

        public Guid PatientUID { get; set; }

        public DateTime? EnteredDate { get; set; }

        public DateTime? EventDate { get; set; }
    }

    /// <summary>Why and how a bed is unavailable (Type: DND, BED_OOS_BEDBOARD, BED_OOS_VISTA).</summary>
    public class BedUnavailable
    {
        public II Id { get; set; }

        public II BedId { get; set; }

        public II VistaSiteId { get; set; }

        public CD Reason { get; set; }

        public CD Type { get; set; }
    }

    /// <summary>A change of a bed's availability; a null Type makes the bed available again.</summary>
    public class BedUnavailableHistory
    {
        public II Id { get; set; }

        public II BedId { get; set; }

        public II VistaSiteId { get; set; }

        public CD Reason { get; set; }

        public CD Type { get; set; }

        public string UserName { get; set; }

        public DateTime? CreationDate { get; set; }
    }

    /// <summary>A request to clean a bed, and who accepted and completed it.</summary>
    public class BedCleaningOperation
    {
        public II Id { get; set; }

        public II BedId { get; set; }

        public II VistaSiteId { get; set; }

        public II WardId { get; set; }

        public II DivisionId { get; set; }

        public DateTime? RequestedDate { get; set; }

        public DateTime? AcceptedDate { get; set; }

        public DateTime? CompletedDate { get; set; }

        public string AcceptedBy { get; set; }

        public string CompletedBy { get; set; }

        /// <summary>"Yes" once the cleaning staff was mailed about the dirty bed.</summary>
        public string EMSNotify { get; set; }
    }

    /// <summary>A bed cleaning request as the cleaning list shows it, with the icons flagged on the bed.</summary>
    public class BedCleanInfo
    {
        public II Id { get; set; }

        public II BedId { get; set; }

        public II WardId { get; set; }

        public DateTime? RequestedDate { get; set; }

        public DateTime? AcceptedDate { get; set; }

        public DateTime? CompletedDate { get; set; }

        public string AcceptedBy { get; set; }

        public string CompletedBy { get; set; }

        public List<int> IconFlagIdsOfBed { get; set; }
    }

    /// <summary>The icons flagged on a bed and on its patient, and the bed's waiting patient.</summary>
    public class IconAssociation
    {
        public II BedId { get; set; }

        public List<int> IconFlagIdsOfBed { get; set; }

        public List<int> IconFlagFacilityIdsOfBed { get; set; }

        public List<int> IconFlagIdsOfPatient { get; set; }

        public List<int> IconFlagFacilityIdsOfPatient { get; set; }

        public II WaitingListPatientId { get; set; }

        /// <summary>A format string whose {0} takes the waiting patient's last name.</summary>
        public string WaitingListInfo { get; set; }
    }

    /// <summary>How many events of one kind are new, and how many of all kinds.</summary>
    public class NewEvent
    {
        /// <summary>One of the TORSATRA.Utils.NewEvent names.</summary>
        public string EventName { get; set; }

        public int EventCount { get; set; }

        public int TotalCount { get; set; }
    }
}
