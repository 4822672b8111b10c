/*
 * Finds the site's clinics in the entity service, reads every page of the period's appointments at
 * those clinics, and hands the whole list to a single list processor for writing. All of this
 * happens in the constructor.
 */
using System.Collections.Generic;
using System.Linq;
using MinoTia.HL7.ITS;
using TORSATRA.ServicesWrapper.EIS;
using TORSATRA.ServicesWrapper.Security;
using TORSATRA.VistaIntegration.Data;
using TORSATRA.VistaIntegration.VistA;
using TORSATRA.VistaWorker2.Writer;
using FacadeData = TORSATRA.Facade.Data;

namespace TORSATRA.VistaIntegration.Operations.Concrete.EntryProcessors.WF
{
    /// <summary>Writes the appointments of the period in the site's clinics that the entity service holds.</summary>
    public class PatientAppointmentsProcessor : MultipleEntryProcessor
    {
        public PatientAppointmentsProcessor(IWriterManager writerManager, Parameter parameter, IVistAQuery query)
            : base(writerManager)
        {
            // The site key pairs the current security domain with the writer's site id.
            var siteId = new II(SecurityFactory.InstanceWindows.GetCurrentDomain(), writerManager.Site.Id);
            List<string> clinicIens = EISFactory.InstanceWindows.GetPlaces(new FacadeData.HospitalLocation(), siteId)
                .Cast<FacadeData.HospitalLocation>().Select(l => l.Ien).ToList();

            // Every page is read during construction, so the VistA reads run before any entry is
            // processed. No patient IEN is passed, so all patients' appointments at those clinics
            // are taken.
            var appointments = Pages.ReadAll(() => query.GetPatientAppointments(parameter.StartDateParam, parameter.EndDateParam, null, clinicIens));

            InitEntriesProcessor(new List<IEntryProcessor> { new ListEntryProcessor<PatientAppointment>(writerManager, appointments) });
        }
    }
}
