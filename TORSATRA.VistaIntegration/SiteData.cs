/*
 * Holds one site's list of VistA operations and returns an operation by data type. For
 * ClientDemographics operations that have failed at least the configured number of times, lookup
 * also moves LastRunning forward by a configured number of minutes, capped at the current UTC
 * time. The changed operation is then saved to VistaOperationsCache. Both settings are read once,
 * in the constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORSATRA.VistaIntegration.VistA;
using TORSATRA.Utils;
using System.Configuration;
using TORSATRA.DataContracts;
using TORSATRA.VistaIntegration.Data;
using TORSATRA.VistaIntegration.Commands;
using VistASite = TORSATRA.VistaIntegration.Data.VistASite;

namespace TORSATRA.VistaIntegration
{
    public class SiteData
    {
        private readonly IList<VistaOperation> operations;
        private readonly int JobFailedMaxCount = 0;
        private readonly int JobFailedIncrementDateMinutes = 0;

        public SiteData(VistASite site, IList<VistaOperation> operations)
        {
            this.Site = site;
            this.operations = operations;

            try
            {
                // If the setting is missing or not an integer, int.Parse throws and the value
                // falls back to 10. The same applies to the minutes setting below.
                JobFailedMaxCount = int.Parse(ConfigurationManager.AppSettings["VistaIntegrationJobFailedMaxCount"]);
            }
            catch
            {
                JobFailedMaxCount = 10;
            }

            try
            {
                JobFailedIncrementDateMinutes = int.Parse(ConfigurationManager.AppSettings["VistaIntegrationJobFailedIncrementDateMinutes"]);
            }
            catch
            {
                JobFailedIncrementDateMinutes = 10;
            }
        }

        public VistASite Site { get; private set; }

        public VistaOperation this[VistaDataType type]
        {
            get
            {
                // First throws if no operation has the requested type.
                VistaOperation vistaOperation = operations.First(s => s.DataType == type);

                if (vistaOperation != null)
                {
                    //If last running failed, increment by 'JobFailedIncrementDateMinutes'
                    if (vistaOperation.CounterFailed >= JobFailedMaxCount)
                    {
                        if ((vistaOperation.LastRunning != null) && (vistaOperation.DataType).Equals(VistaDataType.ClientDemographics))
                        {
                            // For example, with LastRunning at 08:00 and 10 minutes configured: if
                            // it is now 09:00, LastRunning becomes 08:10; if it is now 08:05, it
                            // becomes 08:05. So LastRunning never moves past the current time.
                            DateTime incrementDate = vistaOperation.LastRunning.Value.AddMinutes(JobFailedIncrementDateMinutes);
                            DateTime currentDate = DateTime.UtcNow;

                            if (incrementDate < currentDate)
                            {
                                vistaOperation.LastRunning = incrementDate;
                            }
                            else
                            {
                                vistaOperation.LastRunning = currentDate;
                            }
                            
                            // The change is saved to the shared cache, not only kept on this
                            // in-memory operation.
                            VistaOperationsCache.Instance.Update(vistaOperation);
                        }
                    }
                }

                return vistaOperation;
            }
        }
    }
}
