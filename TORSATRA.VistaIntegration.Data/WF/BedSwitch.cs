namespace TORSATRA.VistaIntegration.Data.WF
{
    /// <summary>The ward and bed of a VistA patient movement (file 405), read to find bed switches.</summary>
    public class BedSwitch
    {
        public string Ien { get; set; }
        public string RoomBedIen { get; set; }
        public string WardIen { get; set; }
    }
}
