using System.Collections.Generic;
using System.Linq;
using TORSATRA.VistaIntegration.Data;
using Mdws2ORM;

namespace TORSATRA.VistaIntegration.Mdws.Commands.Concrete.WF
{
    /// <summary>
    /// All movements of an admission, read in IEN order from the admission movement itself (the
    /// later movements of a stay are entered after it), MaxCount entries a call.
    /// </summary>
    public class ListPatientMovementsByAdmissionCommand
    {
        public string AdmissionIen { get; set; }
        public int? MaxCount { get; set; }

        public IList<PatientMovement> Execute(ISession session)
        {
            var result = new List<PatientMovement>();
            var builder = new ListParamBuilder()
                .From((long.Parse(AdmissionIen) - 1).ToString())
                .Screen(string.Format("I $P(^(0),U,14)={0}", AdmissionIen));
            if (MaxCount != null)
                builder.Number(MaxCount.Value.ToString());

            while (true)
            {
                var page = session.List<PatientMovement>(builder.Build()).Select(s => s.Entity).ToList();
                result.AddRange(page.Where(m => m.CurrentAdmissionIen == AdmissionIen));
                if (MaxCount == null || page.Count == 0 || page.Count < MaxCount.Value)
                    return result;
                builder.From(page[page.Count - 1].IEN);
            }
        }
    }
}
