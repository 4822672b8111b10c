using System;
using System.Configuration;
using System.Linq;

namespace TORSATRA.Utils
{
    /// <summary>
    /// The VistA sites whose room-bed file holds the bed hold fields, named by the
    /// comma-separated setting VistasBedHoldSupported.
    /// </summary>
    public static class VistasBedHoldSupported
    {
        public static bool IsBedHoldSupported(string vistaSiteName)
        {
            var names = ConfigurationManager.AppSettings["VistasBedHoldSupported"] ?? string.Empty;
            return names.Split(',').Any(n => n.Trim().Equals(vistaSiteName, StringComparison.InvariantCultureIgnoreCase));
        }
    }
}
