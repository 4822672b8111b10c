using System;
using System.Collections.Generic;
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

        /// <summary>The patient's IEN at each VistA site (root: the site's name).</summary>
        public List<II> IENList { get; set; }
    }

    /// <summary>A medical person (physician, provider).</summary>
    public class Person
    {
        public II Id { get; set; }

        public string FirstName { get; set; }

        public string LastName { get; set; }

        /// <summary>The IEN of the person's VistA entry.</summary>
        public string Ien { get; set; }
    }
}
