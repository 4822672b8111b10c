using System.Collections.Generic;
using MinoTia.HL7.ITS;

namespace TORSATRA.Facade.Data
{
    /// <summary>A member of the environmental management (bed cleaning) staff.</summary>
    public class EmsStaff
    {
        public II Id { get; set; }

        public string Name { get; set; }

        public Facility Facility { get; set; }
    }

    /// <summary>A report of the reporting server, and the address that shows it.</summary>
    public interface IReportInfo
    {
        string Name { get; set; }

        string Path { get; set; }

        Dictionary<string, string> Parameters { get; set; }

        string Url { get; }

        IReportInfo Clone();
    }
}
