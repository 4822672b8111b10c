using System;
using System.Collections.Generic;

namespace TORSATRA.VistaIntegration.Data
{
    /// <summary>An appointment time of a clinic (sub-file 44.001 of file 44) and its patients.</summary>
    public class PatientAppointment
    {
        public DateTime DateTime { get; set; }
        /// <summary>IEN of the clinic (hospital location).</summary>
        public string HospitalLocationId { get; set; }
        public List<string> PatientIens { get; set; }
    }
}
