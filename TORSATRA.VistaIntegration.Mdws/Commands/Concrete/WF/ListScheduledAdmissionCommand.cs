/*
 * Pages through the scheduled admissions under a server screen on patient and reservation date.
 * The last raw entry's IEN is kept in from as the next page's start, and hasMore is kept as the
 * stop flag. Each page is then filtered again on the client by the same rules.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORSATRA.VistaIntegration.Data;
using Mdws2ORM;

namespace TORSATRA.VistaIntegration.Mdws.Commands.Concrete.WF
{
    /// <summary>
    /// The scheduled admissions reserved in [StartTime, EndTime), of one patient when PatientIen is
    /// set, in IEN order: a page a call, null once the file is read.
    /// </summary>
    public class ListScheduledAdmissionCommand
    {
        private string from = string.Empty;
        /// <summary>
        /// Nothing here resets these fields, so once null has been returned the instance keeps
        /// returning null.
        /// </summary>
        private bool hasMore = true;

        public string PatientIen { get; set; }
        public DateTime? StartTime { get; set; }
        public DateTime? EndTime { get; set; }
        public int? MaxCount { get; set; }

        private string GetScreen()
        {
            // An empty PatientIen adds no patient screen, so the period alone decides.
            var patientScreen = string.IsNullOrEmpty(PatientIen) ? string.Empty : string.Format("I $P(^(0),U,1)={0} ", PatientIen);
            return patientScreen + new ScreenPeriodBuilder().Format("S x=$P(^(0),U,2) I {0}").Variable("x").Build(StartTime, EndTime);
        }

        private bool IsSelected(ScheduledAdmission admission)
        {
            var date = admission.ReservationDateTime;
            // EndTime is exclusive. A missing reservation date fails any bound that is set.
            return (string.IsNullOrEmpty(PatientIen) || admission.PatientIen == PatientIen)
                && (StartTime == null || (date != null && date.Value >= StartTime.Value))
                && (EndTime == null || (date != null && date.Value < EndTime.Value));
        }

        public IList<ScheduledAdmission> Execute(ISession session)
        {
            if (!hasMore)
                return null;

            var builder = new ListParamBuilder().From(from).Screen(GetScreen());
            if (MaxCount != null)
                builder.Number(MaxCount.Value.ToString());

            var page = session.List<ScheduledAdmission>(builder.Build()).ToList();
            // Without MaxCount, the first call reads everything and ends paging. With MaxCount 50,
            // a page of 50 rows keeps paging and a page of 49 ends it.
            hasMore = MaxCount != null && page.Count > 0 && page.Count == MaxCount.Value;
            if (page.Count > 0)
                from = page[page.Count - 1].Entry.Ien;

            // A page can be empty after filtering while hasMore stays true, so callers must wait
            // for null rather than stop at an empty list.
            return page.Select(s => s.Entity).Where(IsSelected).ToList();
        }
    }
}
