/*
 * Three writers add a site's places to the entity service, each checking by IEN and site before
 * inserting, so writing the same entries again adds nothing already held. Beds look up their wards
 * by IEN, so a ward must already be written for a bed to get it. Hospital locations are matched
 * against the full list of the site's locations.
 */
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
            // A ward this site already holds, found by IEN, is left as it is, even when its name
            // has changed.
            if (eis.GetWard(entity.IEN, Manager.SiteId) != null)
                return false;
            eis.InsertPlace(new FacadeData.Ward { Id = Manager.NewId(), Name = entity.Name, Ien = entity.IEN, VistaSite = new FacadeData.VistaSite { Id = Manager.SiteId } });
            return true;
        }
    }

    /// <summary>
    /// Adds the site's beds that the entity service does not hold yet, in the wards which can assign
    /// them; a bed that it holds takes the wards and bed hold that the site has now, when they differ.
    /// </summary>
    public class RoomBedWriter : BaseEntityWriter<RoomBed>
    {
        public RoomBedWriter(WriterManager manager) : base(manager)
        {
        }

        protected override bool Write(RoomBed entity)
        {
            var eis = EISFactory.InstanceWindows;
            // Ward IENs the entity service does not hold are dropped, so a bed can be stored with
            // fewer wards than the site lists, or with none.
            var wards = (entity.WardsWhichCanAssign ?? new List<string>()).Select(ien => eis.GetWard(ien, Manager.SiteId)).Where(w => w != null).ToList();
            // Null, empty or "0" means no patient holds the bed; any other IEN marks a bed hold.
            bool isBedHold = !string.IsNullOrEmpty(entity.BedHoldPatientIen) && entity.BedHoldPatientIen != "0";
            var stored = eis.GetBed(entity.IEN, Manager.SiteId);
            if (stored != null)
            {
                // Wards are compared as sets of id extensions, so their order and any duplicates
                // make no difference; the update copies every other field from the stored bed.
                if (stored.IsBedHold != isBedHold || !WardIds(stored.WardList).SetEquals(WardIds(wards)))
                    eis.UpdateBed(new FacadeData.Bed
                    {
                        Id = stored.Id,
                        Name = stored.Name,
                        Ien = stored.Ien,
                        NurseAssignment = stored.NurseAssignment,
                        IsBedHold = isBedHold,
                        VistaSite = stored.VistaSite,
                        WardList = wards,
                        CommentList = stored.CommentList
                    });
                // A changed bed is updated but still gives false, so only a newly added bed counts
                // as written.
                return false;
            }
            var bed = new FacadeData.Bed
            {
                Name = entity.Name,
                Ien = entity.IEN,
                IsBedHold = isBedHold,
                VistaSite = new FacadeData.VistaSite { Id = Manager.SiteId },
                WardList = wards
            };
            EIS_EVSLockWrapper.InsertBed(bed, Manager.Site.Name);
            return true;
        }

        private static HashSet<string> WardIds(IEnumerable<FacadeData.Ward> wards)
        {
            // A null ward list counts as no wards.
            return new HashSet<string>((wards ?? new List<FacadeData.Ward>()).Select(w => w.Id.extension));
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
            // Every location of the site is fetched and matched by exact IEN on each call; the
            // cast fails if the service returns another kind of place, and Update turns that into
            // a WriterException.
            if (eis.GetPlaces(new FacadeData.HospitalLocation(), Manager.SiteId).Cast<FacadeData.HospitalLocation>().Any(l => l.Ien == entity.IEN))
                return false;
            eis.InsertPlace(new FacadeData.HospitalLocation { Id = Manager.NewId(), Name = entity.Name, Ien = entity.IEN, VistaSite = new FacadeData.VistaSite { Id = Manager.SiteId } });
            return true;
        }
    }
}
