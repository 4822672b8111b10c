using System;

namespace TORSATRA.VistaIntegration.Data
{
    /// <summary>A VistA scheduled admission (file 41.1).</summary>
    public class ScheduledAdmission
    {
        public string IEN { get; set; }
        public string PatientIen { get; set; }
        public DateTime? ReservationDateTime { get; set; }
    }
}
