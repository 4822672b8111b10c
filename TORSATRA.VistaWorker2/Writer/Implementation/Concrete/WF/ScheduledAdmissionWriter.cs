/*
 * Turns one VistA scheduled admission into a bed manager scheduled admission event. The patient is
 * looked up by IEN in the entity service for the manager's site, and the event carries a new id,
 * the site id and the reservation time converted to UTC.
 */
using TORSATRA.DataContracts;
using TORSATRA.ServicesWrapper.BMService;
using TORSATRA.ServicesWrapper.EIS;
using TORSATRA.VistaWorker2.Writer.Exceptions;
using ScheduledAdmission = TORSATRA.VistaIntegration.Data.ScheduledAdmission;

namespace TORSATRA.VistaWorker2.Writer.Implementation.Concrete.WF
{
    /// <summary>Writes a VistA scheduled admission as the bed manager's scheduled admission of the patient.</summary>
    public class ScheduledAdmissionWriter : BaseEntityWriter<ScheduledAdmission>
    {
        public ScheduledAdmissionWriter(WriterManager manager) : base(manager)
        {
        }

        protected override bool Write(ScheduledAdmission entity)
        {
            var patient = EISFactory.InstanceWindows.GetPatientByIen(entity.PatientIen, Manager.Site.Name);
            // A missing patient stops this entry with a WriterException, so no event is inserted
            // without a patient id.
            if (patient == null)
                throw new WriterException(entity, string.Format("The patient {0} of scheduled admission {1} is not imported from site {2}.", entity.PatientIen, entity.IEN, Manager.Site.Name));
            // A missing reservation time stays null; otherwise it is read as site-local time and
            // converted by Manager.ToUtc.
            TORSATRAFactory.BedManagerOperationsClientWindows.InsertScheduledAdmissionEvent(new ScheduledAdmissionEvent
            {
                Id = Manager.NewId(),
                Ien = entity.IEN,
                PatientId = patient.Id,
                VistaSiteId = Manager.SiteId,
                ReservationDate = entity.ReservationDateTime.HasValue ? Manager.ToUtc(entity.ReservationDateTime.Value) : (System.DateTime?)null
            });
            return true;
        }
    }
}
