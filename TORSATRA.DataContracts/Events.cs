using System;
using MinoTia.HL7.ITS;

namespace TORSATRA.DataContracts
{
    /// <summary>
    /// The acts that the VistA integration writes from a site's patient movements: each has the
    /// IEN of its movement, and the later ones the IEN of their admission's movement.
    /// </summary>
    public class AdmissionEvent
    {
        public II Id { get; set; }

        public string Ien { get; set; }

        public II PatientId { get; set; }

        public II VistaSiteId { get; set; }

        public II WardId { get; set; }

        public II BedId { get; set; }

        public DateTime AdmissionDate { get; set; }

        public DateTime EnteredDate { get; set; }

        public CD MovementType { get; set; }
    }

    public class MovementEvent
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

    public class DischargeEvent
    {
        public II Id { get; set; }

        public string Ien { get; set; }

        public II VistaSiteId { get; set; }

        public string AdmissionIen { get; set; }

        public II AdmissionId { get; set; }

        public DateTime DischargedDate { get; set; }

        public DateTime EnteredDate { get; set; }

        public CD MovementType { get; set; }
    }

    public class SpecialtyTransfer
    {
        public II Id { get; set; }

        public string Ien { get; set; }

        public II VistaSiteId { get; set; }

        public string AdmissionIen { get; set; }

        public II AdmissionId { get; set; }

        public DateTime DateTime { get; set; }

        public CD TypeOfMovement { get; set; }
    }

    /// <summary>A patient's move to another bed of the same ward.</summary>
    public class BedSwitch
    {
        public II Id { get; set; }

        public II PatientId { get; set; }

        public II VistaSiteId { get; set; }

        public II WardId { get; set; }

        public II BedId { get; set; }

        public II OldBedId { get; set; }

        public DateTime EnteredDate { get; set; }

        public string Ien { get; set; }
    }

    /// <summary>A patient's appointment in a clinic (a hospital location of the VistA site).</summary>
    public class AppointmentEvent
    {
        public II Id { get; set; }

        public II PatientId { get; set; }

        public II ClinicId { get; set; }

        public II VistaSiteId { get; set; }

        public DateTime AppointmentDate { get; set; }
    }

    /// <summary>An admission reserved for a patient at a VistA site (its VistA IEN).</summary>
    public class ScheduledAdmissionEvent
    {
        public II Id { get; set; }

        public string Ien { get; set; }

        public II PatientId { get; set; }

        public II VistaSiteId { get; set; }

        public DateTime? ReservationDate { get; set; }
    }

    /// <summary>A stored patient movement by its VistA IEN, for reconciliation with the site.</summary>
    public class MovementIen
    {
        public Guid Id { get; set; }

        public string Ien { get; set; }

        public string PatientUid { get; set; }

        public string CurrentAdmissionIen { get; set; }

        /// <summary>The VistA transaction type: "1" admission, "2" transfer, "3" discharge, "6" specialty transfer.</summary>
        public string TransactionTypeId { get; set; }

        /// <summary>The type of movement code, "&lt;site&gt;_&lt;ien&gt;".</summary>
        public string TypeOfMovementCode { get; set; }

        public DateTime EnteredDate { get; set; }

        public DateTime MovementDate { get; set; }
    }

    /// <summary>A stored movement that has no bed yet.</summary>
    public class MovementWithoutBed
    {
        public string MovementIen { get; set; }
    }
}
