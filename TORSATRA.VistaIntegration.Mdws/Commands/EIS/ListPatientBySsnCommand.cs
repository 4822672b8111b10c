/*
 * Looks up one patient per SSN through the SSN index and keeps the match only when its
 * SocialSecurityNumber equals the SSN without dashes. Misses are logged and skipped, so the result
 * follows input order and can be shorter than the input.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORSATRA.VistaIntegration.Data;
using Mdws2ORM;
using TORSATRA.Utils;

namespace TORSATRA.VistaIntegration.Mdws.Commands.EIS
{
    public class ListPatientBySsnCommand
    {
        public IEnumerable<string> SSNs { get; set; }

        public IList<Patient> Execute(ISession session)
        {
            var result = new List<Patient>();
            var builder = new ListParamBuilder();
            builder.Index("SSN");
            builder.Number("1");
            
            foreach (var item in SSNs)
            {
                // Dashes are stripped for the index lookup and the comparison: VistA holds the
                // digits only.
                string _ssn = item.Replace("-","");
                var param = builder.Partial(_ssn).Build();
                // Number is set to 1, so each lookup asks for one entry, and SingleOrDefault
                // yields null when none comes back.
                var patient = session.List<Patient>(param).Select(s => s.Entity).SingleOrDefault();
                // The exact comparison rejects a returned patient whose SSN differs from the
                // lookup value, for example one found from only part of it.
                if (patient == null || patient.SocialSecurityNumber != _ssn)
                {
                    var logger = new TorsatraLogger("ListPatientBySsnCommand");
                    logger.LogFormat(TorsatraLogger.Level.ERROR,"Patient with ssn {0} was not found", item);
                    continue;
                }
                result.Add(patient);
            }

            return result;
        }
    }
}
