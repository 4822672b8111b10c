using MinoTia.HL7.ITS;

namespace TORSATRA.DataContracts
{
    public class AdmissionInfo
    {
    }

    /// <summary>A patient waiting for a bed.</summary>
    public class WaitingListItem
    {
        public II FacilityId { get; set; }

        public II PatientId { get; set; }

        public II RequestedBedId { get; set; }

        public II VistaSiteId { get; set; }
    }

    public class WaitingListReport
    {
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

    public class Act
    {
    }

    public class EvacuationPatient
    {
    }

    public class Transfer
    {
    }

    public class TransferInfo
    {
        public II FacilityId { get; set; }
    }

    public class PatientWaitingStandardView
    {
        public II FacilityId { get; set; }
    }

    public class PatientWaitingDateView
    {
        public II FacilityId { get; set; }

        public II AdmissionFacilityId { get; set; }
    }
}
