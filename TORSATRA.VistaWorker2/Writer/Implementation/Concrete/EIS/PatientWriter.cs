using System.Collections.Generic;
using System.Linq;
using MinoTia.HL7.ITS;
using TORSATRA.ServicesWrapper.EIS;
using FacadeData = TORSATRA.Facade.Data;
using TORSATRA.VistaIntegration.Data;

namespace TORSATRA.VistaWorker2.Writer.Implementation.Concrete.EIS
{
    /// <summary>
    /// Keeps the site's patients in the entity service: a patient is known by SSN; a new one is
    /// added with the site's IEN, a known one gets the site's IEN when it lacks it.
    /// </summary>
    public class PatientWriter : BaseEntityWriter<Patient>
    {
        public PatientWriter(WriterManager manager) : base(manager)
        {
        }

        protected override bool Write(Patient entity)
        {
            var eis = EISFactory.InstanceWindows;
            var ien = new II(Manager.Site.Name, entity.IEN);
            FacadeData.Patient stored = eis.GetPatientBySsn(Ssn(entity.SocialSecurityNumber));
            if (stored == null)
            {
                stored = new FacadeData.Patient { Id = Manager.NewId(), SSN = Ssn(entity.SocialSecurityNumber), IENList = new List<II> { ien } };
                SetName(stored, entity.Name);
                eis.InsertPatient(stored);
                return true;
            }
            if (stored.IENList != null && stored.IENList.Contains(ien))
                return false;
            stored.IENList = (stored.IENList ?? new List<II>()).Concat(new[] { ien }).ToList();
            eis.UpdatePatient(stored);
            return true;
        }

        /// <summary>
        /// Gives a stored patient the name the site holds now; true when it changed. An attending
        /// physician given with IEN "-100" is the one the patient has already.
        /// </summary>
        public bool UpdateOldEntity(Patient vistaPatient, FacadeData.Patient torsatraPatient)
        {
            string firstName = torsatraPatient.FirstName, lastName = torsatraPatient.LastName;
            SetName(torsatraPatient, vistaPatient.Name);
            if (torsatraPatient.FirstName == firstName && torsatraPatient.LastName == lastName)
                return false;
            EISFactory.InstanceWindows.UpdatePatient(torsatraPatient);
            return true;
        }

        /// <summary>The SSN as the entity service keeps it: "666000001" is "666-00-0001".</summary>
        private static II Ssn(string ssn)
        {
            string digits = (ssn ?? string.Empty).Replace("-", string.Empty);
            return new II("SSN", digits.Length == 9 ? digits.Substring(0, 3) + "-" + digits.Substring(3, 2) + "-" + digits.Substring(5) : digits);
        }

        /// <summary>A VistA name is "LAST,FIRST".</summary>
        private static void SetName(FacadeData.Patient patient, string name)
        {
            var parts = (name ?? string.Empty).Split(new[] { ',' }, 2);
            patient.LastName = parts[0];
            patient.FirstName = parts.Length > 1 ? parts[1] : string.Empty;
        }
    }
}
