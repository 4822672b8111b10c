using System;
using MinoTia.HL7.ITS;

namespace TORSATRA.DataContracts
{
    /// <summary>A signed-in session of a user, with the facility and VISN it works in.</summary>
    public class LoggedUser
    {
        public string SessionId { get; set; }

        public string UserName { get; set; }

        public II FacilityId { get; set; }

        public II VisnId { get; set; }
    }

    /// <summary>A member of the environmental management (bed cleaning) staff of a facility.</summary>
    public class EmsStaff
    {
        public II Id { get; set; }

        public string Name { get; set; }

        public II FacilityId { get; set; }
    }

    /// <summary>The staff assigned to a bed.</summary>
    public class BedStaff
    {
        public II BedId { get; set; }

        public II DivisionId { get; set; }

        public II FacilityId { get; set; }

        public II PatientId { get; set; }

        public string Staff { get; set; }
    }

    /// <summary>A staff assignment of a bed, kept when the bed's staff changes.</summary>
    public class BedStaffHistory
    {
        public II BedId { get; set; }

        public string Staff { get; set; }

        public DateTime? CreationDate { get; set; }
    }
}
