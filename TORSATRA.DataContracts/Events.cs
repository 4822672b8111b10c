using System;
using MinoTia.HL7.ITS;

namespace TORSATRA.DataContracts
{
    public class AdmissionEvent
    {
        public II WardId { get; set; }

        public II BedId { get; set; }

        public DateTime AdmissionDate { get; set; }

        public DateTime EnteredDate { get; set; }

        public CD MovementType { get; set; }
    }

    public class MovementEvent
    {
        public II AdmissionId { get; set; }

        public II WardId { get; set; }

        public II BedId { get; set; }

        public DateTime MovementDate { get; set; }

        public DateTime EnteredDate { get; set; }

        public CD MovementType { get; set; }
    }

    public class DischargeEvent
    {
        public DateTime DischargedDate { get; set; }

        public DateTime EnteredDate { get; set; }

        public CD MovementType { get; set; }
    }

    public class SpecialtyTransfer
    {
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
