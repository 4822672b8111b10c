using System.Collections.Generic;

namespace TORSATRA.VistaIntegration.Data
{
    /// <summary>A VistA room-bed (file 405.4) and the wards that can assign it.</summary>
    public class RoomBed : NamedEntity
    {
        public string Description { get; set; }
        public string BedHoldPatientIen { get; set; }
        public List<string> WardsWhichCanAssign { get; set; }
        /// <summary>The wards of WardsWhichCanAssign, filled by the query.</summary>
        public List<WardLocation> Wards { get; set; }
    }
}
