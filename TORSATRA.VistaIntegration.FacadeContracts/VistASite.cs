using System;
using System.Collections.Generic;
using TORSATRA.Utils;

namespace TORSATRA.VistaIntegration.FacadeContracts
{
    /// <summary>
    /// A VistA site as the configuration keeps it: identity, time zone, the MDWS endpoint and
    /// ODBC connection, and how and when each data type is retrieved.
    /// </summary>
    public class VistASite
    {
        public string Id { get; set; }

        public string Name { get; set; }

        public string Number { get; set; }

        public TimeZoneInfo TimeZone { get; set; }

        /// <summary>The appSettings key that holds the site's MDWS address.</summary>
        public string MdwsEndpointConfigKey { get; set; }

        public string OdbcConnectionString { get; set; }

        public string OdbcUser { get; set; }

        public string OdbcPassword { get; set; }

        /// <summary>The ODBC password under the name the VistA integration reads.</summary>
        public string OdbcPwd
        {
            get { return OdbcPassword; }
            set { OdbcPassword = value; }
        }

        public Dictionary<VistaDataType, Admin.DataRetrieval> DataRetrievalDetails { get; set; }
    }
}
