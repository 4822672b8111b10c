/*
 * Declares the facade's admission, transfer and waiting-list views. The data contracts of the same
 * names hold only ids; these add resolved Facility, Patient, Bed and Ward objects and display
 * strings such as names, gender and SSN digits. They are plain property bags with no logic, so
 * every default and null case comes from the code that fills them.
 */
using System;
using MinoTia.HL7.ITS;

namespace TORSATRA.Facade.Data
{
    /// <summary>A patient on a facility's waiting list.</summary>
    public class AdmissionInfo
    {
        public II Id { get; set; }

        public II RoomBedAssignedId { get; set; }

        public string RoomBedAssigned { get; set; }

        /// <summary>
        /// The patient id is kept here as two strings rather than one II, so comparing patients
        /// means comparing both strings.
        /// </summary>
        public string RootPatientId { get; set; }

        public string ExtensionPatientId { get; set; }

        public string PatientName { get; set; }

        public string Gender { get; set; }

        public string PatientLastFourDigitsOfSSN { get; set; }

        public DateTime? CreationDate { get; set; }

        public bool IsIsolation { get; set; }
    }

    /// <summary>A patient waiting in a community hospital for a transfer.</summary>
    public class TransferInfo
    {
        public II Id { get; set; }

        public II PatientId { get; set; }

        public Facility FacilityFrom { get; set; }

        public string PatientName { get; set; }

        public string SSN { get; set; }

        public string FacilityTimeZoneCode { get; set; }

        public string SCRating { get; set; }

        public DateTime? CreationDate { get; set; }
    }

    public class Transfer
    {
        public II Id { get; set; }

        /// <summary>
        /// The class holds both the id and the resolved Patient, and nothing here ties them
        /// together, so whoever sets one must keep the other consistent.
        /// </summary>
        public II PatientId { get; set; }

        public Patient Patient { get; set; }

        public Facility FacilityFrom { get; set; }

        public Facility FacilityTo { get; set; }

        public DateTime? CreationDate { get; set; }
    }

    public class DateView
    {
        public II PatientId { get; set; }

        public DateTime? DispositionDate { get; set; }

        public Facility FacilityFrom { get; set; }

        public Facility FacilityTo { get; set; }

        public string PatientName { get; set; }

        public string PatientSSN { get; set; }

        /// <summary>
        /// Each side of the move has its own time-zone code, so times at the two facilities may
        /// need different offsets.
        /// </summary>
        public string FacilityFromTimeZoneCode { get; set; }

        public string FacilityToTimeZoneCode { get; set; }
    }

    public class WaitingListItem
    {
        public II Id { get; set; }

        public Facility Facility { get; set; }

        public Patient Patient { get; set; }

        public Bed RequestedBed { get; set; }

        public DateTime? RequestedDate { get; set; }

        /// <summary>
        /// Null while the patient is still on the list, as with the data contract's RemovedDate.
        /// </summary>
        public DateTime? RemovedDate { get; set; }
    }

    public class Act
    {
        public II Id { get; set; }

        public string Ien { get; set; }

        public DateTime? EventDate { get; set; }
    }

    public class WaitingListReport
    {
        public II PatientId { get; set; }

        public II RoomBedAssignedId { get; set; }

        public string RoomBedAssigned { get; set; }

        public string PatientName { get; set; }

        public string PatientGender { get; set; }

        public DateTime? CreationDate { get; set; }
    }

    public class PatientLocation
    {
        /// <summary>
        /// These are resolved objects, where the data contract has CurrentAdmissionBedId and
        /// CurrentAdmissionWardId.
        /// </summary>
        public Bed CurrentAdmissionBed { get; set; }

        public Ward CurrentAdmissionWard { get; set; }
    }

    public class PatientWaitingCount
    {
        public int WaitingListCount { get; set; }

        public int ScheduledAdmissionsCount { get; set; }
    }

    public class EvacuationPatient
    {
        public II PatientId { get; set; }

        public Patient Patient { get; set; }

        public Bed Bed { get; set; }

        public Ward Ward { get; set; }
    }
}
