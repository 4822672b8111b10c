/*
 * Init reads all of the site's room beds and keeps those held for a patient. Each ProcessNextEntry
 * then finds the next held bed and its patient in the entity service and inserts a waiting-list
 * item for them in the bed manager. Init must run before the other members, and index walks the
 * held beds once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MinoTia.HL7.ITS;
using TORSATRA.DataContracts;
using TORSATRA.ServicesWrapper.BMService;
using TORSATRA.ServicesWrapper.EIS;
using TORSATRA.ServicesWrapper.Security;
using TORSATRA.VistaIntegration.Data;
using TORSATRA.VistaIntegration.VistA;
using TORSATRA.VistaWorker2.Writer;
using TORSATRA.VistaWorker2.Writer.Exceptions;

namespace TORSATRA.VistaIntegration.Operations.Concrete.EntryProcessors.WF
{
    /// <summary>
    /// Puts on the bed manager's waiting list each patient whom a bed of the site is held for (the
    /// sites whose room-bed file holds the bed hold patient, VistasBedHoldSupported), waiting for
    /// that bed.
    /// </summary>
    public class WaitingListProcessor : IEntryProcessor
    {
        private readonly IWriterManager writerManager;
        private readonly IVistAQuery query;
        /// <summary>
        /// Starts empty, so HasMoreEntries is false before Init.
        /// </summary>
        private List<RoomBed> heldBeds = new List<RoomBed>();
        private int index;
        private II siteId;

        public WaitingListProcessor(IWriterManager writerManager, Parameter parameter, IVistAQuery query)
        {
            this.writerManager = writerManager;
            this.query = query;
        }

        public void Init()
        {
            // Beds whose hold patient is empty or "0" are dropped.
            heldBeds = Pages.ReadAll(query.GetRoomBeds).Where(b => !string.IsNullOrEmpty(b.BedHoldPatientIen) && b.BedHoldPatientIen != "0").ToList();
            siteId = new II(SecurityFactory.InstanceWindows.GetCurrentDomain(), writerManager.Site.Id);
        }

        public bool HasMoreEntries
        {
            get { return index < heldBeds.Count; }
        }

        public int RetrievedEntries
        {
            // Counts held beds, not items written.
            get { return heldBeds.Count; }
        }

        public string ProcessNextEntry()
        {
            // index advances before any lookup, so a bed that throws below is skipped on the next
            // call rather than retried.
            RoomBed bed = heldBeds[index++];
            var eis = EISFactory.InstanceWindows;
            var patient = eis.GetPatientByIen(bed.BedHoldPatientIen, writerManager.Site.Name);
            var torsatraBed = eis.GetBed(bed.IEN, siteId);
            if (patient == null || torsatraBed == null)
                throw new WriterException(bed, string.Format("The bed {0} or its held patient {1} is not imported from site {2}.", bed.Name, bed.BedHoldPatientIen, writerManager.Site.Name));
            TORSATRAFactory.BedManagerOperationsClientWindows.InsertWaitingListItem(new WaitingListItem
            {
                Id = new II(siteId.root, Guid.NewGuid().ToString()),
                PatientId = patient.Id,
                RequestedBedId = torsatraBed.Id,
                VistaSiteId = siteId,
                RequestedDate = DateTime.UtcNow
            });
            // Returns "WaitingListItem", the name of the written type.
            return typeof(WaitingListItem).Name;
        }

        public void InitLogCheck(IVistaIntegrationLogChecker logChecker)
        {
        }

        public void Dispose()
        {
        }
    }
}
