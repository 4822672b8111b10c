/*
 * Lists one patient's appointments by reading the appointments of every hospital location from
 * StartTime on, then keeping on the client those whose patient list holds PatientIen and whose
 * time is not after EndTime, cut to MaxCount.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORSATRA.VistaIntegration.Data;
using TORSATRA.VistaIntegration.Mdws.Commands.WF;
using Mdws2ORM;

namespace TORSATRA.VistaIntegration.Mdws.Commands.Concrete.WF
{
    /// <summary>The patient's appointments in [StartTime, EndTime] at every clinic, at most MaxCount.</summary>
    public class ListPatientAppointmentFromPatientCommand
    {
        public string PatientIen { get; set; }
        public int? MaxCount { get; set; }
        public DateTime? StartTime { get; set; }
        public DateTime? EndTime { get; set; }

        public IEnumerable<PatientAppointment> Execute(ISession session)
        {
            var appointments = new ListParamBuilder()
                .From(ParamUtilities.GetFromDate(StartTime))
                .Identity(ListPatientAppointmentFromClinicsCommand.PatientsIdentity)
                .Build();
            var result = session.ListAllSubEntities<PatientAppointment, HospitalLocation>(new ListParamBuilder().Build(), appointments, string.Empty)
                .Select(s => s.Entity)
                .Where(a => a.PatientIens.Contains(PatientIen) && (EndTime == null || a.DateTime <= EndTime.Value));
            return MaxCount == null ? result : result.Take(MaxCount.Value);
        }
    }
}
