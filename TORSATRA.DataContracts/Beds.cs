using System;
using MinoTia.HL7.ITS;

namespace TORSATRA.DataContracts
{
    public class BedInfo
    {
    }

    public class BedOccupancyCount
    {
        public II BedId { get; set; }

        public bool IsOccupiedBed { get; set; }

        public bool IsUnavailableBed { get; set; }
    }

    /// <summary>A bed marked do-not-display or out of service.</summary>
    public class BedDNDAndOOS
    {
        public II BedId { get; set; }

        public bool? IsUnavailableFromVista { get; set; }

        public string UnavailableTypeCode { get; set; }
    }

    /// <summary>A bed held by a patient's admission or movement.</summary>
    public class OccupiedBedInfo
    {
        /// <summary>The id of the admission or movement event.</summary>
        public II Id { get; set; }

        public bool IsAdmission { get; set; }

        public string ActIEN { get; set; }

        public Guid BedUID { get; set; }

        public Guid WardUID { get; set; }

        public Guid PatientUID { get; set; }

        public DateTime? EnteredDate { get; set; }

        public DateTime? EventDate { get; set; }
    }

    public class BedUnavailable
    {
        public CD Reason { get; set; }
    }

    public class BedUnavailableHistory
    {
    }

    public class BedCleaningOperation
    {
    }

    public class BedCleanInfo
    {
    }

    public class IconAssociation
    {
    }

    /// <summary>How many events of one kind are new, and how many of all kinds.</summary>
    public class NewEvent
    {
        /// <summary>One of the TORSATRA.Utils.NewEvent names.</summary>
        public string EventName { get; set; }

        public int EventCount { get; set; }

        public int TotalCount { get; set; }
    }
}
