using System;
using MinoTia.HL7.ITS;

namespace TORSATRA.Facade.Data
{
    public class Patient
    {
        public II Id { get; set; }

        public string FirstName { get; set; }

        public string LastName { get; set; }

        public CD Gender { get; set; }

        public II SSN { get; set; }

        public string ServiceConnectedPercentage { get; set; }

        public string TreatingSpecialty { get; set; }

        public II AttendingPhysicianId { get; set; }
    }

    /// <summary>A medical person (physician, provider).</summary>
    public class Person
    {
        public II Id { get; set; }

        public string FirstName { get; set; }

        public string LastName { get; set; }
    }
}
