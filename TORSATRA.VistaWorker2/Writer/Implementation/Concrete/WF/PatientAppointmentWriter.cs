/*
 * Needs the clinic and the patients to be imported into the entity service already. The clinic is
 * found among the site's hospital locations by IEN and each patient by site IEN, and one
 * appointment event per patient is inserted into the bed manager.
 */
using System.Linq;
using TORSATRA.DataContracts;
using TORSATRA.ServicesWrapper.BMService;
using TORSATRA.ServicesWrapper.EIS;
using TORSATRA.VistaWorker2.Writer.Exceptions;
using FacadeData = TORSATRA.Facade.Data;
using PatientAppointment = TORSATRA.VistaIntegration.Data.PatientAppointment;

namespace TORSATRA.VistaWorker2.Writer.Implementation.Concrete.WF
{
    /// <summary>Writes a clinic's appointment time as an appointment of each of its patients in the bed manager.</summary>
    public class PatientAppointmentWriter : BaseEntityWriter<PatientAppointment>
    {
        public PatientAppointmentWriter(WriterManager manager) : base(manager)
        {
        }

        protected override bool Write(PatientAppointment entity)
        {
            var eis = EISFactory.InstanceWindows;
            var clinic = eis.GetPlaces(new FacadeData.HospitalLocation(), Manager.SiteId).Cast<FacadeData.HospitalLocation>().FirstOrDefault(l => l.Ien == entity.HospitalLocationId);
            // A clinic not yet imported fails the whole entry before any event is inserted.
            if (clinic == null)
                throw new WriterException(entity, string.Format("The clinic {0} is not imported from site {1}.", entity.HospitalLocationId, Manager.Site.Name));
            var written = false;
            foreach (string ien in entity.PatientIens ?? Enumerable.Empty<string>())
            {
                var patient = eis.GetPatientByIen(ien, Manager.Site.Name);
                // A missing patient stops the loop with a WriterException, but events already
                // inserted for earlier patients in the list stay.
                if (patient == null)
                    throw new WriterException(entity, string.Format("The patient {0} of an appointment in clinic {1} is not imported from site {2}.", ien, entity.HospitalLocationId, Manager.Site.Name));
                TORSATRAFactory.BedManagerOperationsClientWindows.InsertAppointmentEvent(new AppointmentEvent
                {
                    Id = Manager.NewId(),
                    PatientId = patient.Id,
                    ClinicId = clinic.Id,
                    VistaSiteId = Manager.SiteId,
                    AppointmentDate = Manager.ToUtc(entity.DateTime)
                });
                written = true;
            }
            // A null or empty patient list gives false; one inserted event is enough for true.
            return written;
        }
    }
}
