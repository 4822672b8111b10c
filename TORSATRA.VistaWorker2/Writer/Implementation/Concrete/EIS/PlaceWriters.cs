using System.Collections.Generic;
using System.Linq;
using TORSATRA.ServicesWrapper;
using TORSATRA.ServicesWrapper.EIS;
using FacadeData = TORSATRA.Facade.Data;
using TORSATRA.VistaIntegration.Data;

namespace TORSATRA.VistaWorker2.Writer.Implementation.Concrete.EIS
{
    /// <summary>Adds the site's wards that the entity service does not hold yet.</summary>
    public class WardWriter : BaseEntityWriter<WardLocation>
    {
        public WardWriter(WriterManager manager) : base(manager)
        {
        }

        protected override bool Write(WardLocation entity)
        {
            var eis = EISFactory.InstanceWindows;
            if (eis.GetWard(entity.IEN, Manager.SiteId) != null)
                return false;
            eis.InsertPlace(new FacadeData.Ward { Id = Manager.NewId(), Name = entity.Name, Ien = entity.IEN, VistaSite = new FacadeData.VistaSite { Id = Manager.SiteId } });
            return true;
        }
    }

    /// <summary>Adds the site's beds that the entity service does not hold yet, in the wards which can assign them.</summary>
    public class RoomBedWriter : BaseEntityWriter<RoomBed>
    {
        public RoomBedWriter(WriterManager manager) : base(manager)
        {
        }

        protected override bool Write(RoomBed entity)
        {
            var eis = EISFactory.InstanceWindows;
            if (eis.GetBed(entity.IEN, Manager.SiteId) != null)
                return false;
            var bed = new FacadeData.Bed
            {
                Name = entity.Name,
                Ien = entity.IEN,
                IsBedHold = !string.IsNullOrEmpty(entity.BedHoldPatientIen) && entity.BedHoldPatientIen != "0",
                VistaSite = new FacadeData.VistaSite { Id = Manager.SiteId },
                WardList = (entity.WardsWhichCanAssign ?? new List<string>()).Select(ien => eis.GetWard(ien, Manager.SiteId)).Where(w => w != null).ToList()
            };
            EIS_EVSLockWrapper.InsertBed(bed, Manager.Site.Name);
            return true;
        }
    }

    /// <summary>Adds the site's hospital locations (clinics, wards' locations) that the entity service does not hold yet.</summary>
    public class HospitalLocationWriter : BaseEntityWriter<HospitalLocation>
    {
        public HospitalLocationWriter(WriterManager manager) : base(manager)
        {
        }

        protected override bool Write(HospitalLocation entity)
        {
            var eis = EISFactory.InstanceWindows;
            if (eis.GetPlaces(new FacadeData.HospitalLocation(), Manager.SiteId).Cast<FacadeData.HospitalLocation>().Any(l => l.Ien == entity.IEN))
                return false;
            eis.InsertPlace(new FacadeData.HospitalLocation { Id = Manager.NewId(), Name = entity.Name, Ien = entity.IEN, VistaSite = new FacadeData.VistaSite { Id = Manager.SiteId } });
            return true;
        }
    }
}
