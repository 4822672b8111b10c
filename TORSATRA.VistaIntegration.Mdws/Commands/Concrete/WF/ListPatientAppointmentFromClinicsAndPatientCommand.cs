/*
 * Runs `ListPatientAppointmentFromPatientCommand` with this patient, count and time window, then
 * keeps only appointments whose `HospitalLocationId` is one of `ClinicIens`. `MaxCount` limits the
 * patient query before the clinic filter is applied, so fewer than `MaxCount` appointments may
 * come back even when more exist.
 */
namespace TORSATRA.VistaIntegration.Mdws.Commands.Concrete.WF
{
    #region using

    using System;
    using System.Collections.Generic;
    using System.Linq;

    using TORSATRA.VistaIntegration.Data;

    using Mdws2ORM;
    using Mdws2ORM.Core;

    #endregion

    public class ListPatientAppointmentFromClinicsAndPatientCommand
    {
        #region Public Properties

        public string PatientIen { get; set; } 

        public IEnumerable<string> ClinicIens { get; set; }

        /// <summary>
        ///     Return all the appointments greater or equal than the StartTime
        /// </summary>
        public DateTime? StartTime { get; set; }

        /// <summary>
        ///     Return all the appointments less or equal than the EndTime
        /// </summary>
        public DateTime? EndTime { get; set; }

        public int? MaxCount { get; set; }

        #endregion

        #region Public Methods and Operators
        public IList<PatientAppointment> Execute(ISession session)
        {
            var listPatientAppointmentFromPatient = new ListPatientAppointmentFromPatientCommand();
            listPatientAppointmentFromPatient.PatientIen = this.PatientIen;
            listPatientAppointmentFromPatient.MaxCount = this.MaxCount;
            listPatientAppointmentFromPatient.StartTime = this.StartTime;
            listPatientAppointmentFromPatient.EndTime = this.EndTime;

            // Built before the query runs, so a null `ClinicIens` throws `ArgumentNullException`
            // before any call is made. Duplicate IENs collapse into one entry.
            var clinics = new HashSet<string>(this.ClinicIens);
            var orders = listPatientAppointmentFromPatient.Execute(session);

            // Matching is exact and ordinal, and the appointments keep the order the patient query
            // returned.
            var result = orders.Where(pat => clinics.Contains(pat.HospitalLocationId)).ToList();

            return result;
        }
        #endregion
    }
}
