namespace TORSATRA.DataContracts
{
    /// <summary>A VistA site as the VistA query service receives it, with its connection settings.</summary>
    public class VistASite
    {
        public string Id { get; set; }

        public string VistaName { get; set; }

        public string Number { get; set; }

        /// <summary>The site's time zone id (an IANA id on these machines).</summary>
        public string TimeZoneId { get; set; }

        public string MdwsEndpointConfigKey { get; set; }

        public string AccessCode { get; set; }

        public string VerifyCode { get; set; }

        public string ConnectionString { get; set; }
    }
}
