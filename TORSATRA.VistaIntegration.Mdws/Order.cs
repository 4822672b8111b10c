namespace TORSATRA.VistaIntegration.Mdws
{
    /// <summary>A VistA order (file 100), read as the parent of its actions.</summary>
    public class Order
    {
        public string IEN { get; set; }
    }
}
