using System;
using System.Collections.Generic;
using MinoTia.HL7.ITS;

namespace TORSATRA.DataContracts
{
    /// <summary>A patient's level of care from the Numi service, for the wards of its site.</summary>
    public class LevelOfCareData
    {
        public II PatientId { get; set; }

        public string LevelOfCare { get; set; }

        public DateTime? AssignmentDate { get; set; }

        public List<II> WardsId { get; set; }
    }
}
