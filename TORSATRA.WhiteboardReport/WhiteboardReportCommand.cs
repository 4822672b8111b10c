/*
 * Exports whiteboard report data for a fixed list of facilities through the bed facade when a
 * scheduler runs it, then logs the scheduler name and the facility codes. The list is passed in at
 * construction and is used unchanged on every run.
 */
using System.Collections.Generic;
using System.Text;
using TORSATRA.Facade;
using TORSATRA.Facade.Data;
using TORSATRA.Schedulers;
using TORSATRA.Utils;

namespace TORSATRA.WhiteboardReport
{
    public class WhiteboardReportCommand : BaseCommand
    {
        public List<Facility> facilities;

        public WhiteboardReportCommand(List<Facility> _facilities)
        {
            facilities = _facilities;
        }

        protected override void DoRun(Scheduler scheduler)
        {
            StringBuilder sb = new StringBuilder();
            // The codes are joined for the log message only, each followed by "; ", so codes A and
            // B give "A; B; ".
            facilities.ForEach(a => sb.Append(a.Code + "; "));
            FacadeManager.BedInterface.ExportWhiteboardReportData(facilities);

            logger.LogFormat(TorsatraLogger.Level.INFO, "Run Whiteboard Report command by scheduler {0} for facilities: {1}", scheduler.Name, sb);
        }

        static TorsatraLogger logger = new TorsatraLogger("WhiteboardReport:");
    }
}
