using TORSATRA.Utils;

namespace TORSATRA.VistaIntegration.FacadeContracts.Admin
{
    /// <summary>How and on which calendar one data type of a site is retrieved.</summary>
    public class DataRetrieval
    {
        public DataRetrievalMethod DataRetrievalMethod { get; set; }

        public JobCalendar JobCalendar { get; set; }

        public bool IsHL7Enabled { get; set; }
    }
}
