using System;

namespace TORSATRA.VistaIntegration.Data
{
    /// <summary>The keys of a VistA patient movement (file 405), read to reconcile stored movements.</summary>
    public class PatientMovementIen
    {
        public string IEN { get; set; }
        public string PatientIen { get; set; }
        public string CurrentAdmissionIen { get; set; }
        public DateTime EnteredDate { get; set; }
        public DateTime MovementDate { get; set; }
        public string TransactionTypeId { get; set; }
        public string TypeOfMovementIen { get; set; }
        public string WardLocationId { get; set; }
        public string RoomBedId { get; set; }
    }
}
