using System;

namespace TORSATRA.VistaIntegration.Data
{
    /// <summary>An action of a VistA order (sub-file 100.008 of file 100).</summary>
    public class OrderAction
    {
        /// <summary>IEN of the order the action belongs to.</summary>
        public string OrderId { get; set; }
        public DateTime DateTimeOrdered { get; set; }
        public string OrderText { get; set; }
    }
}
