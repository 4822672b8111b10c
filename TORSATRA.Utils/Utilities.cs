using System;
using System.Collections.Generic;
using System.Linq;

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
