namespace TORSATRA.VistaIntegration.Data
{
    /// <summary>Where an admitted patient (file 2) lies now: the current movement, ward and bed.</summary>
    public class AdmittedPatient
    {
        public string MovementIen { get; set; }
        public string AdmissionIen { get; set; }
        public string WardName { get; set; }
        public string BedName { get; set; }
    }
}
