using System;
using TORSATRA.Utils;

namespace TORSATRA.VistaIntegration.Operations
{
    /// <summary>
    /// One data type to import and its period in site time; a null date leaves that end of the
    /// period open.
    /// </summary>
    public class Parameter
    {
        public Parameter(VistaDataType type, DateTime? startDateParam, DateTime? endDateParam)
        {
            Type = type;
            StartDateParam = startDateParam;
            EndDateParam = endDateParam;
        }

        public VistaDataType Type { get; private set; }

        public DateTime? StartDateParam { get; private set; }

        public DateTime? EndDateParam { get; private set; }

        public JobLaunchType JobLaunchType { get; set; }
    }
}
