using System;
using System.Collections.Generic;
using MinoTia.HL7.ITS;

namespace TORSATRA.DataContracts
{
    /// <summary>A patient on a facility's waiting list, with the icons flagged on the patient.</summary>
    public class AdmissionInfo
    {
        public II Id { get; set; }

        public II PatientId { get; set; }

        public II RoomBedAssignedId { get; set; }

        public DateTime? CreationDate { get; set; }

        public List<int> IconFlagIdsOfPatient { get; set; }
    }

    /// <summary>A patient waiting for a bed.</summary>
    public class WaitingListItem
    {
        public II Id { get; set; }

        public II FacilityId { get; set; }

        public II PatientId { get; set; }

        public II RequestedBedId { get; set; }

        public II VistaSiteId { get; set; }

        public DateTime? RequestedDate { get; set; }

        /// <summary>When the patient left the waiting list; null while waiting.</summary>
        public DateTime? RemovedDate { get; set; }
    }

    public class WaitingListReport
    {
        public II PatientId { get; set; }

        public II RoomBedAssignedId { get; set; }

        public DateTime? CreationDate { get; set; }
    }

    public class PatientWaitingCount
    {
        public int WaitingListCount { get; set; }

        public int ScheduledAdmissionsCount { get; set; }
    }

    /// <summary>The bed and ward of a patient's current admission.</summary>
    public class PatientLocation
    {
        public II CurrentAdmissionBedId { get; set; }

        public II CurrentAdmissionWardId { get; set; }
    }

    /// <summary>An admission, movement or discharge of a patient.</summary>
    public class Act
    {
        public II Id { get; set; }

        public string Ien { get; set; }

        public DateTime? EventDate { get; set; }
    }

    /// <summary>A patient to move out in an evacuation, and the bed they are in.</summary>
    public class EvacuationPatient
    {
        public II PatientId { get; set; }

        public II BedId { get; set; }

        public II WardId { get; set; }
    }

    /// <summary>A patient's transfer from a community hospital (FacilityId) to a facility (AdmissionFacilityId).</summary>
    public class Transfer
    {
        public II Id { get; set; }

        public II PatientId { get; set; }

        public II FacilityId { get; set; }

        public II AdmissionFacilityId { get; set; }

        public DateTime? CreationDate { get; set; }
    }

    public class TransferInfo
    {
        public II Id { get; set; }

        public II PatientId { get; set; }

        public II FacilityId { get; set; }

        public DateTime? CreationDate { get; set; }
    }

    public class PatientWaitingStandardView
    {
        public II Id { get; set; }

        public II PatientId { get; set; }

        public II FacilityId { get; set; }

        public DateTime? CreationDate { get; set; }
    }

    public class PatientWaitingDateView
    {
        public II PatientId { get; set; }

        public II FacilityId { get; set; }

        public II AdmissionFacilityId { get; set; }

        public DateTime? DispositionDate { get; set; }
    }
}
