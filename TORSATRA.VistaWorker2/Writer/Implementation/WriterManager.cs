using System;
using System.Collections.Generic;
using MinoTia.HL7.ITS;
using TORSATRA.Facade.Data.Util;
using TORSATRA.ServicesWrapper.Security;
using TORSATRA.Utils;
using TORSATRA.VistaIntegration.Data;
using TORSATRA.VistaWorker2.Writer.Implementation.Concrete;
using TORSATRA.VistaWorker2.Writer.Implementation.Concrete.EIS;
using TORSATRA.VistaWorker2.Writer.Implementation.Concrete.WF;

namespace TORSATRA.VistaWorker2.Writer.Implementation
{
    public class WriterManagerFactory : IWriterManagerFactory
    {
        public IWriterManager MakeWriter()
        {
            return new WriterManager();
        }
    }

    /// <summary>
    /// The writers of one site: the site's reference files go to the vocabularies (codes
    /// "&lt;site name&gt;_&lt;IEN&gt;"), its wards, beds, clinics and patients to the entity
    /// service, and its workflow (movements, orders, appointments, scheduled admissions) to the
    /// bed manager.
    /// </summary>
    public class WriterManager : IWriterManager
    {
        private static readonly Dictionary<Type, Func<WriterManager, object>> Writers = new Dictionary<Type, Func<WriterManager, object>>
        {
            { typeof(Specialty), m => new VocabularyWriter<Specialty>(m, Vocabulary.WARD_SERVICE) },
            { typeof(FacilityTreatingSpecialty), m => new VocabularyWriter<FacilityTreatingSpecialty>(m, Vocabulary.TREATING_SPECIALTY) },
            { typeof(FacilityMovementType), m => new VocabularyWriter<FacilityMovementType>(m, Vocabulary.TypeOfMovement) },
            { typeof(OrderableItem), m => new VocabularyWriter<OrderableItem>(m, Vocabulary.OrderableItems) },
            { typeof(MedicalCenterDivision), m => new VocabularyWriter<MedicalCenterDivision>(m, Vocabulary.MEDICAL_CENTER_DIVISION) },
            { typeof(WardLocation), m => new WardWriter(m) },
            { typeof(RoomBed), m => new RoomBedWriter(m) },
            { typeof(HospitalLocation), m => new HospitalLocationWriter(m) },
            { typeof(Patient), m => new PatientWriter(m) },
            { typeof(PatientMovement), m => new PatientMovementWriter(m) },
            { typeof(OrderAction), m => new OrderActionWriter(m) },
            { typeof(PatientAppointment), m => new PatientAppointmentWriter(m) },
            { typeof(ScheduledAdmission), m => new ScheduledAdmissionWriter(m) },
        };

        public VistASite Site { get; private set; }

        /// <summary>The site's id in the entity service.</summary>
        public II SiteId { get; private set; }

        public string Domain { get; private set; }

        public WriterUtils UtilsInstance { get; private set; }

        public void Open(VistASite site)
        {
            Site = site;
            Domain = SecurityFactory.InstanceWindows.GetCurrentDomain();
            SiteId = new II(Domain, site.Id);
            UtilsInstance = new WriterUtils();
        }

        /// <summary>The writers hold nothing open between writes.</summary>
        public void Close()
        {
        }

        public IEntityWriter<T> MakeEntityWriter<T>()
        {
            Func<WriterManager, object> make;
            if (!Writers.TryGetValue(typeof(T), out make))
                throw new NotSupportedException("No writer writes " + typeof(T).Name + ".");
            return (IEntityWriter<T>)make(this);
        }

        public II NewId()
        {
            return new II(Domain, Guid.NewGuid().ToString());
        }

        /// <summary>The UTC time of a VistA (site) time.</summary>
        public DateTime ToUtc(DateTime siteDateTime)
        {
            return Utilities.ConvertToUtcDateTime(Site, siteDateTime);
        }

        /// <summary>The site's code of a VistA entry in a vocabulary.</summary>
        public string Code(string ien)
        {
            return Site.Name + "_" + ien;
        }
    }
}
