/*
 * Declares the facade's bed-board views. BedInfo flattens one bed, with its ward, division,
 * patient and statuses, into display strings and codes. The other types wrap cleaning requests,
 * unavailability, staff history, icons, occupancy, occupied beds and modules. Where the matching
 * data contracts carry ids or CD values, several of these hold resolved Bed, Ward, Division and
 * site objects or plain code strings instead. None has logic, so whatever fills them sets the
 * defaults and null cases.
 */
using System;
using System.Collections.Generic;
using MinoTia.HL7.ITS;

namespace TORSATRA.Facade.Data
{
    /// <summary>One bed of the bed board: the bed, its patient and their flags.</summary>
    public class BedInfo
    {
        public II AdmissionId { get; set; }

        public II BedId { get; set; }

        public II PatientId { get; set; }

        public II WaitingListPatientId { get; set; }

        public II WardId { get; set; }

        /// <summary>
        /// A plain code string, where the data contract has a CD; DND, BED_OOS_BEDBOARD or
        /// BED_OOS_VISTA mean the bed is unavailable.
        /// </summary>
        public string BedAvailabilityStatusCode { get; set; }

        public string BedCleaningStatusCode { get; set; }

        public string BedName { get; set; }

        public string Comment { get; set; }

        /// <summary>
        /// Code of the pending way out of the bed; DischargeDate gives its time.
        /// </summary>
        public string DischargeStatusCode { get; set; }

        public string DivisionName { get; set; }

        public string LevelOfCareCode { get; set; }

        public string PT { get; set; }

        public string PatientFirstName { get; set; }

        public string PatientGender { get; set; }

        public string PatientLastName { get; set; }

        public string Provider { get; set; }

        public string Reason { get; set; }

        public string SSN { get; set; }

        public string StaffName { get; set; }

        public string WaitingListInfo { get; set; }

        public string WardName { get; set; }

        public string PatientTreatingSpecialty { get; set; }

        /// <summary>The date of the pending discharge or transfer, in the facility's time.</summary>
        public DateTime? DischargeDate { get; set; }

        /// <summary>
        /// DivisionList and HasMultipleDivisionsAssigned are set separately, and nothing here keeps
        /// the flag in step with the list's count.
        /// </summary>
        public List<Division> DivisionList { get; set; }

        public bool HasMultipleComments { get; set; }

        public bool HasMultipleDivisionsAssigned { get; set; }

        public bool IsBedHold { get; set; }

        /// <summary>
        /// The four lists hold integer ids of icons flagged on the bed and on the patient, each
        /// with a facility counterpart, as in the data contract but with List added to the names.
        /// </summary>
        public List<int> IconFlagFacilityIdsOfBedList { get; set; }

        public List<int> IconFlagFacilityIdsOfPatientList { get; set; }

        public List<int> IconFlagIdsOfBedList { get; set; }

        public List<int> IconFlagIdsOfPatientList { get; set; }
    }

    /// <summary>The icons flagged on a bed and on its patient.</summary>
    public class IconAssociation
    {
        public Bed Bed { get; set; }

        public List<int> ListIconFlagFacilityIdsOfBed { get; set; }

        public List<int> ListIconFlagFacilityIdsOfPatient { get; set; }

        public List<int> ListIconFlagIdsOfBed { get; set; }

        public List<int> ListIconFlagIdsOfPatient { get; set; }

        public string WaitingListInfo { get; set; }

        public II WaitingListPatientId { get; set; }
    }

    /// <summary>A bed board icon (isolation, EMS notified ...).</summary>
    public class IconInfo
    {
        /// <summary>
        /// Unlike the data contract's IconInfo, this class has no FacilityId, so an icon shown for
        /// every facility cannot be told apart from a facility's own icon.
        /// </summary>
        public int IconId { get; set; }

        public string Code { get; set; }

        public string Name { get; set; }

        public bool Active { get; set; }
    }

    /// <summary>A bed on the cleaning list.</summary>
    public class BedCleanInfo
    {
        public II Id { get; set; }

        public Bed Bed { get; set; }

        public Ward Ward { get; set; }

        public string WardName { get; set; }

        public DateTime? RequestedDate { get; set; }

        public DateTime? AcceptedDate { get; set; }

        public DateTime? CompletedDate { get; set; }

        public string AcceptedBy { get; set; }

        public string CompletedBy { get; set; }

        public bool IsIsolation { get; set; }

        /// <summary>
        /// A bool, where BedClean keeps EMSNotify as a string that reads Yes once the cleaning
        /// staff were mailed.
        /// </summary>
        public bool IsEMSNotified { get; set; }
    }

    /// <summary>A bed cleaning request.</summary>
    public class BedClean
    {
        public II Id { get; set; }

        public Bed Bed { get; set; }

        public VistaSite VistaSite { get; set; }

        public Ward Ward { get; set; }

        public Division Division { get; set; }

        public DateTime? RequestedDate { get; set; }

        public DateTime? AcceptedDate { get; set; }

        public DateTime? CompletedDate { get; set; }

        public string AcceptedBy { get; set; }

        public string CompletedBy { get; set; }

        public string EMSNotify { get; set; }
    }

    public class BedUnavailable
    {
        public II Id { get; set; }

        public Bed Bed { get; set; }

        public VistaSite VistaSite { get; set; }

        public CD Reason { get; set; }

        public CD Type { get; set; }
    }

    public class BedUnavailableHistory
    {
        public II Id { get; set; }

        public Bed Bed { get; set; }

        public VistaSite VistaSite { get; set; }

        public CD Reason { get; set; }

        /// <summary>
        /// As in the data contract, a null Type on a history row means the bed was made available
        /// again.
        /// </summary>
        public CD Type { get; set; }

        public string UserName { get; set; }

        public DateTime? CreationDate { get; set; }
    }

    public class BedStaffHistory
    {
        public Bed Bed { get; set; }

        public string Staff { get; set; }

        public DateTime? CreationDate { get; set; }
    }

    public class BedOccupancyCount
    {
        public II FacilityId { get; set; }

        /// <summary>
        /// Unlike the per-bed data contract, this counts per facility as a whole-number percent;
        /// since it is an int, 2 of 3 beds cannot be stored as 66.67.
        /// </summary>
        public int OccupancyPercent { get; set; }
    }

    /// <summary>A bed occupied by a current admission or movement.</summary>
    public class OccupiedBedInfo
    {
        public II Id { get; set; }

        public string ActIEN { get; set; }

        /// <summary>
        /// Ids are strings here, where the data contract's OccupiedBedInfo holds Guids for bed,
        /// ward and patient.
        /// </summary>
        public string PatientUID { get; set; }

        public string BedIEN { get; set; }

        public string BedName { get; set; }

        public string WardIEN { get; set; }

        public string WardName { get; set; }

        public DateTime? EnteredDate { get; set; }

        public DateTime? EventDate { get; set; }

        public bool IsAdmission { get; set; }
    }

    /// <summary>A bed board module and whether the facility uses it.</summary>
    public class Module
    {
        public string Code { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// A CD rather than a bool; read through CDExtensions.IsYes, only a Yes code in any letter
        /// case counts as in use, and null counts as not in use.
        /// </summary>
        public CD CurrentlyInUse { get; set; }
    }
}
