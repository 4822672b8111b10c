using System;

namespace TORSATRA.VistaIntegration.Data
{
    /// <summary>
    /// A VistA site as the integration reaches it: its number is the site code given to MDWS, and
    /// its time zone is the one of the dates VistA holds.
    /// </summary>
    public class VistASite
    {
        public VistASite(string id, string name, string number, TimeZoneInfo timeZone, string mdwsEndpointUrl)
        {
            Id = id;
            Name = name;
            Number = number;
            TimeZone = timeZone;
            MdwsEndpointUrl = mdwsEndpointUrl;
        }

        public string Id { get; private set; }
        public string Name { get; private set; }
        public string Number { get; private set; }
        public TimeZoneInfo TimeZone { get; private set; }
        /// <summary>The MDWS address of the site; empty means the configured client endpoint.</summary>
        public string MdwsEndpointUrl { get; private set; }
    }
}
