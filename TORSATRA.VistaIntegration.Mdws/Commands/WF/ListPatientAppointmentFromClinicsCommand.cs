using System;
using System.Collections.Generic;
using System.Linq;
using TORSATRA.VistaIntegration.Data;
using TORSATRA.VistaIntegration.Mdws.Commands.Concrete;
using Mdws2ORM;

namespace TORSATRA.VistaIntegration.Mdws.Commands.WF
{
    /// <summary>
    /// The appointment times in [StartDate, EndDate) of the given clinics, one clinic after the
    /// other: a call returns the next page (at most MaxCount times of one clinic), null once every
    /// clinic is read.
    /// </summary>
    public class ListPatientAppointmentFromClinicsCommand
    {
        /// <summary>Writes the patient of each appointment at the time (sub-file 44.003); MDWS joins them with "~".</summary>
        internal const string PatientsIdentity = "S a=0 F  S a=$O(^SC(D0,\"S\",Y,1,a)) Q:'a  D EN^DDIOL($P(^(a,0),U))";

        private Queue<string> clinics;
        private string from;

        public IEnumerable<string> ClinicIens { get; set; }
        public DateTime? StartDate { get; set; }
        public DateTime? EndDate { get; set; }
        public int? MaxCount { get; set; }

        public IList<PatientAppointment> Execute(ISession session)
        {
            if (clinics == null)
                clinics = new Queue<string>(ClinicIens);

            while (clinics.Count > 0)
            {
                // The IEN of an appointment time is its date.
                if (from == null)
                    from = ParamUtilities.GetFromDate(StartDate);
                var builder = new ListParamBuilder().From(from).Identity(PatientsIdentity);
                if (MaxCount != null)
                    builder.Number(MaxCount.Value.ToString());

                var page = session.List<PatientAppointment>(builder.Build(), "," + clinics.Peek() + ",").ToList();
                var result = page.Select(s => s.Entity).Where(a => EndDate == null || a.DateTime < EndDate.Value).ToList();
                if (MaxCount != null && page.Count == MaxCount.Value && result.Count == page.Count)
                {
                    from = page[page.Count - 1].Entry.Ien;
                }
                else
                {
                    clinics.Dequeue();
                    from = null;
                }

                if (result.Count > 0)
                    return result;
            }

            return null;
        }
    }
}
