using System;

namespace TORSATRA.VistaIntegration.FacadeContracts
{
    /// <summary>
    /// A named schedule, kept in the configuration as XML: it first runs at StartTime (local
    /// time), then every IntervalMinutes; an interval of 0 runs it once.
    /// </summary>
    [Serializable]
    public class JobCalendar
    {
        public string Id { get; set; }

        public string Name { get; set; }

        public DateTime StartTime { get; set; }

        public int IntervalMinutes { get; set; }
    }
}
