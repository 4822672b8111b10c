using System;
using MinoTia.HL7.ITS;

namespace TORSATRA.Facade.Data.Util
{
    public static class CDExtensions
    {
        /// <summary>True for the "Yes" code of the Yes/No vocabulary.</summary>
        public static bool IsYes(this CD cd)
        {
            return cd != null && string.Equals(cd.code, "Yes", StringComparison.InvariantCultureIgnoreCase);
        }
    }
}
