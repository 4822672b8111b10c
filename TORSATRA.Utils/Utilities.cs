using System;
using System.Collections.Generic;
using System.Linq;
using TORSATRA.VistaIntegration.Data;

namespace TORSATRA.Utils
{
    public static class Utilities
    {
        /// <summary>
        /// Splits a combination of data types into its single types, each value once even when it
        /// has several names.
        /// </summary>
        public static IEnumerable<VistaDataType> GetVistaTypes(VistaDataType types)
        {
            return Enum.GetValues(typeof(VistaDataType)).Cast<VistaDataType>()
                .Distinct()
                .Where(t => t != VistaDataType.None && (types & t) == t);
        }

        /// <summary>The site's local time of a UTC time.</summary>
        public static DateTime ConvertToSiteDateTime(VistASite site, DateTime utcDateTime)
        {
            return TimeZoneInfo.ConvertTimeFromUtc(DateTime.SpecifyKind(utcDateTime, DateTimeKind.Utc), site.TimeZone);
        }

        public static DateTime? ConvertToSiteNullableDateTime(VistASite site, DateTime? utcDateTime)
        {
            return utcDateTime.HasValue ? ConvertToSiteDateTime(site, utcDateTime.Value) : (DateTime?)null;
        }

        /// <summary>The UTC time of a local time of the site.</summary>
        public static DateTime ConvertToUtcDateTime(VistASite site, DateTime siteDateTime)
        {
            return TimeZoneInfo.ConvertTimeToUtc(DateTime.SpecifyKind(siteDateTime, DateTimeKind.Unspecified), site.TimeZone);
        }

        public static DateTime? ConvertToUtcNullableDateTime(VistASite site, DateTime? siteDateTime)
        {
            return siteDateTime.HasValue ? ConvertToUtcDateTime(site, siteDateTime.Value) : (DateTime?)null;
        }

        public static string ToString(VistaDataType type)
        {
            return ToString(GetVistaTypes(type));
        }

        public static string ToString(IEnumerable<VistaDataType> types)
        {
            return string.Join(", ", types.Select(t => t.ToString()).ToArray());
        }
    }
}
