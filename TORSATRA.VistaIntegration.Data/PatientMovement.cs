using System;

namespace TORSATRA.VistaIntegration.Data
{
    /// <summary>A VistA patient movement (file 405): admission, transfer, discharge ...</summary>
    public class PatientMovement
    {
        public string IEN { get; set; }
        public DateTime DateTime { get; set; }
        public DateTime? EnteredOnDateTime { get; set; }
        /// <summary>The MAS movement transaction type ("1" admission, "2" transfer, "3" discharge, "6" specialty transfer ...).</summary>
        public string TransactionTypeId { get; set; }
        public string PatientIen { get; set; }
        public string TypeOfMovementIen { get; set; }
        public string CurrentAdmissionIen { get; set; }
        public string WardLocationId { get; set; }
        public string RoomBedId { get; set; }
        /// <summary>The ward of WardLocationId, filled by the query.</summary>
        public WardLocation Ward { get; set; }
        /// <summary>The bed of RoomBedId, filled by the query.</summary>
        public RoomBed Bed { get; set; }
    }
}
