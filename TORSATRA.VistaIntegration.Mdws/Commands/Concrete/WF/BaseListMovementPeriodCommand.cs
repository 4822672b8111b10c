using System;
using System.Collections.Generic;
using System.Linq;
using Mdws2ORM;

namespace TORSATRA.VistaIntegration.Mdws.Commands.Concrete.WF
{
    /// <summary>
    /// Walks the "B" index (date/time) of the patient movements from StartTime up to EndTime
    /// (excluded), MaxCount entries a page. A page starts one second before the last movement
    /// read, so that movements of that same second are not passed over; those read already are
    /// dropped.
    /// </summary>
    public abstract class BaseListMovementPeriodCommand<T> where T : class
    {
        private readonly HashSet<string> read = new HashSet<string>();
        private string from;
        private bool hasMore = true;

        public DateTime? StartTime { get; set; }
        public DateTime? EndTime { get; set; }
        public int? MaxCount { get; set; }

        protected abstract string GetIen(T movement);

        protected abstract DateTime GetDateTime(T movement);

        protected void Restart()
        {
            read.Clear();
            from = null;
            hasMore = true;
        }

        /// <summary>The movements of the next page in the period; null once the period is read.</summary>
        protected IList<T> NextPage(ISession session)
        {
            if (!hasMore)
                return null;

            if (from == null)
                from = ParamUtilities.GetFromDate(StartTime);
            var builder = new ListParamBuilder().Index("B").From(from)
                .Screen(new ScreenPeriodBuilder().Format("S x=$P(^(0),U,1) I {0}").Variable("x").Build(StartTime, EndTime));
            if (MaxCount != null)
                builder.Number(MaxCount.Value.ToString());

            var page = session.List<T>(builder.Build()).Select(s => s.Entity).ToList();
            hasMore = MaxCount != null && page.Count == MaxCount.Value;
            if (page.Count > 0)
            {
                var last = GetDateTime(page[page.Count - 1]);
                from = last.AddSeconds(-1).ToInternalFormat();
                hasMore = hasMore && (EndTime == null || last < EndTime.Value);
            }

            return page.Where(m => (EndTime == null || GetDateTime(m) < EndTime.Value) && read.Add(GetIen(m))).ToList();
        }
    }
}
