/*
 * Lists patients through the ACA index, filtered by a fixed M screen, and reads one page after
 * another for as long as each page comes back full.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORSATRA.VistaIntegration.Data;
using Mdws2ORM;

namespace TORSATRA.VistaIntegration.Mdws.Commands.Concrete.EIS
{
    public class ListAdmittedPatientsForUpdateCommand
    {
        private string GetScreen()
        {
            return "I $D(^DPT(Y,.105))";
        }

        public int? MaxCount { get; set; }

        public List<Patient> Execute(ISession session)
        {
            var result = new List<Patient>();
            var builder = new ListParamBuilder();
            builder.Index("ACA");
            builder.Screen(GetScreen());
            if (MaxCount != null)
            {
                builder.Number(MaxCount.Value.ToString());
            }

            var useLoop = true;
            int oldC = 0;
            int c = 0;
            while (useLoop)
            {
                oldC = result.Count;
                result.AddRange(session.List<Patient>(builder.Build()).Select(s => s.Entity));
                c = result.Count - oldC;
                // The loop repeats only while a page returns exactly MaxCount entries, and without
                // MaxCount one call is made. For example, with MaxCount 100, pages of 100, 100 and
                // 37 mean three calls and 237 patients.
                useLoop = MaxCount != null ? MaxCount.Value == c : false;
                if (useLoop)
                {
                    // The next page starts from the AdmissionIen of the last patient read.
                    builder.From(result[result.Count - 1].AdmissionIen);
                }
            }
            return result;
        }
    }
}
