/*
 * Returns the admitted-patient entries that `session.List` finds on the "ACA" index and that pass
 * a screen comparing each record's .105 node against `AdmissionIen`. The query is repeated page by
 * page. Each new page starts from the `AdmissionIen` of the last entry gathered so far. Paging
 * continues only while a page returns exactly `MaxCount` entries.
 */
namespace TORSATRA.VistaIntegration.Mdws.Commands.Concrete.WF
{
    #region

    using System.Collections.Generic;
    using System.Linq;

    using TORSATRA.Utils;
    using TORSATRA.VistaIntegration.Data;

    using Mdws2ORM;
    using Mdws2ORM.Entities;
    using Mdws2ORM.Maps.MultipleMaps;

    #endregion

    public class ListAdmittedPatientsCommand
    {
        #region Constants

        /// <summary>
        /// M screen that keeps record Y only when node .105 of ^DPT exists and its first ^-piece is
        /// less than the value formatted into {0}.
        /// </summary>
        private const string ScreenFormat = "I $D(^DPT(Y,.105)),$P(^DPT(Y,.105),U,1)<{0}";

        #endregion

        #region Public Properties

        public string AdmissionIen { get; set; }

        public int? MaxCount { get; set; }

        #endregion

        #region Methods

        private string GetScreen()
        {
            return string.Format(ScreenFormat, this.AdmissionIen);
        }

        public List<AdmittedPatient> Execute(ISession session)
        {
            var result = new List<AdmittedPatient>();

            // A null or empty `AdmissionIen` is traced and yields an empty list without any query.
            if (string.IsNullOrEmpty(this.AdmissionIen))
            {
                Tracer.TraceMessage("ListAdmittedPatientsCommand - Admission Ien was not provided!");
                return result;
            }

            var paramBuilder = new ListParamBuilder();
            paramBuilder.Index("ACA");
            paramBuilder.Screen(this.GetScreen());
            
            if (this.MaxCount != null)
            {
                paramBuilder.Number(this.MaxCount.Value.ToString());    
            }

            var again = true;
            var actualCount = 0;
            var added = 0;
            // Each pass appends one page. With `MaxCount` null, `null == added` is false, so only
            // one pass runs. With `MaxCount` 50, a page of 50 triggers another request and a page
            // of 12 ends the loop.
            while (again)
            {
                actualCount = result.Count;
                result.AddRange(session.List<AdmittedPatient>(paramBuilder.Build()).Select(s => s.Entity));
                added = result.Count - actualCount;
                again = (this.MaxCount == added);
                
                    if (again)
                    {
                    // The next page starts from the last gathered entry's `AdmissionIen`.
                    paramBuilder.From(result[result.Count - 1].AdmissionIen);
                }
            }

            return result;
        }

        #endregion
    }
}
