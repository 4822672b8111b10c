// The records of the bed manager stand-ins' store (BedManagerStore) that no data contract holds
// whole: the bed manager's beds, the patients' acts (admission, movement, discharge; the facade
// reads them, the VistA integration writes them as its admission, movement and discharge events),
// transfers from community hospitals, icon flags and the new-event log. Dates are UTC.
using System;
using System.Collections.Generic;
using MinoTia.HL7.ITS;

namespace ServicesHost
{
    /// <summary>A bed as the bed manager knows it: its VistA site and the wards it belongs to.</summary>
    public class BedRecord
    {
        public II Id { get; set; }

        public II VistaSiteId { get; set; }

        public List<II> WardIds { get; set; }
    }

    /// <summary>A patient's admission to a ward and bed; ExpectedExit is its pending way out (DISCH_ORD, ANTIC_DISCH, DISCH_APP, TRSF_ORD).</summary>
    public class Admission
    {
        public II Id { get; set; }

        public string Ien { get; set; }

        public II PatientId { get; set; }

        public II VistaSiteId { get; set; }

        public II WardId { get; set; }

        public II BedId { get; set; }

        public DateTime AdmissionDate { get; set; }

        public DateTime EnteredDate { get; set; }

        public CD ExpectedExit { get; set; }

        public DateTime? ExpectedExitDate { get; set; }

        public CD MovementType { get; set; }
    }

    /// <summary>A move of an admitted patient to another ward or bed.</summary>
    public class Movement
    {
        public II Id { get; set; }

        public string Ien { get; set; }

        public II VistaSiteId { get; set; }

        public string AdmissionIen { get; set; }

        public II AdmissionId { get; set; }

        public II WardId { get; set; }

        public II BedId { get; set; }

        public DateTime MovementDate { get; set; }

        public DateTime EnteredDate { get; set; }

        public CD MovementType { get; set; }
    }

    public class Discharge
    {
        public II Id { get; set; }

        public string Ien { get; set; }

        public II VistaSiteId { get; set; }

        public string AdmissionIen { get; set; }

        public II AdmissionId { get; set; }

        public DateTime DischargeDate { get; set; }

        public DateTime EnteredDate { get; set; }

        public CD MovementType { get; set; }
    }

    /// <summary>
    /// A patient waiting in a community hospital (FacilityId, of the VISN and region given) for a
    /// transfer to a facility (AdmissionFacilityId); disposed once DispositionDate is set.
    /// </summary>
    public class TransferRecord
    {
        public II Id { get; set; }

        public II PatientId { get; set; }

        public II FacilityId { get; set; }

        public II AdmissionFacilityId { get; set; }

        public string VisnNumber { get; set; }

        public string RegionCode { get; set; }

        public CD Specialty { get; set; }

        public bool IsNational { get; set; }

        public DateTime CreationDate { get; set; }

        public DateTime? DispositionDate { get; set; }
    }

    /// <summary>An icon flagged on a bed or on a patient.</summary>
    public class IconFlag
    {
        public int IconId { get; set; }

        public II BedId { get; set; }

        public II PatientId { get; set; }
    }

    /// <summary>An entry of the new-event log (one of the TORSATRA.Utils.NewEvent names) on a ward.</summary>
    public class EventRecord
    {
        public string Name { get; set; }

        public II WardId { get; set; }

        public DateTime Date { get; set; }
    }
}
