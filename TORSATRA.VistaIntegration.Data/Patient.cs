using System;

namespace TORSATRA.VistaIntegration.Data
{
    /// <summary>A VistA patient (file 2).</summary>
    public class Patient : NamedEntity
    {
        public string SocialSecurityNumber { get; set; }
        public DateTime? DateEnteredIntoFile { get; set; }
        public NewPerson AttendingPhysician { get; set; }
        /// <summary>IEN of the admission movement of the current stay; empty when not admitted.</summary>
        public string AdmissionIen { get; set; }
    }
}
