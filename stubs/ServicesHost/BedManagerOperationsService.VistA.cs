// Stand-in for the bed manager operations that the VistA integration calls (part of
// IBedManagerOperationsService): its admission, movement and discharge events are the store's acts
// (BedManagerRecords.cs), the facade's bed board and ADT read them; it reads and writes the
// specialty transfers, bed switches, orders ... of BedManagerStore.VistA.cs. A
// movement, discharge or specialty transfer is tied to its admission by the admission's IEN; an
// act or order written again (same site and IEN) replaces the stored one and keeps its id.
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using MinoTia.HL7.ITS;
using TORSATRA.DataContracts;

namespace ServicesHost
{
    public partial class BedManagerOperationsService
    {
        public AdmissionEvent GetAdmissionEvent(II admissionId)
        {
            lock (store)
            {
                var a = Found(store.Admissions.FirstOrDefault(r => Equals(r.Id, admissionId)), "admission", admissionId);
                return new AdmissionEvent { Id = a.Id, Ien = a.Ien, PatientId = a.PatientId, VistaSiteId = a.VistaSiteId, WardId = a.WardId, BedId = a.BedId, AdmissionDate = a.AdmissionDate, EnteredDate = a.EnteredDate, MovementType = a.MovementType };
            }
        }

        public void UpdateAdmissionEvent(AdmissionEvent admissionEvent)
        {
            lock (store)
            {
                var a = BedManagerStore.Stored(store.Admissions, admissionEvent.Id, r => r.Id, (r, id) => r.Id = id, r => SameAct(r.VistaSiteId, r.Ien, admissionEvent.VistaSiteId, admissionEvent.Ien));
                a.Ien = admissionEvent.Ien;
                a.PatientId = admissionEvent.PatientId;
                a.VistaSiteId = admissionEvent.VistaSiteId;
                a.WardId = admissionEvent.WardId;
                a.BedId = admissionEvent.BedId;
                a.AdmissionDate = admissionEvent.AdmissionDate;
                a.EnteredDate = admissionEvent.EnteredDate;
                a.MovementType = admissionEvent.MovementType;
            }
        }

        public MovementEvent GetMovementEvent(II movementId)
        {
            lock (store)
            {
                var m = Found(store.Movements.FirstOrDefault(r => Equals(r.Id, movementId)), "movement", movementId);
                return new MovementEvent { Id = m.Id, Ien = m.Ien, VistaSiteId = m.VistaSiteId, AdmissionIen = m.AdmissionIen, AdmissionId = m.AdmissionId, WardId = m.WardId, BedId = m.BedId, MovementDate = m.MovementDate, EnteredDate = m.EnteredDate, MovementType = m.MovementType };
            }
        }

        public void UpdateMovementEvent(MovementEvent movementEvent)
        {
            lock (store)
            {
                var admissionId = movementEvent.AdmissionId ?? AdmissionId(movementEvent.VistaSiteId, movementEvent.AdmissionIen);
                var m = BedManagerStore.Stored(store.Movements, movementEvent.Id, r => r.Id, (r, id) => r.Id = id, r => SameAct(r.VistaSiteId, r.Ien, movementEvent.VistaSiteId, movementEvent.Ien));
                m.Ien = movementEvent.Ien;
                m.VistaSiteId = movementEvent.VistaSiteId;
                m.AdmissionIen = movementEvent.AdmissionIen;
                m.AdmissionId = admissionId;
                m.WardId = movementEvent.WardId;
                m.BedId = movementEvent.BedId;
                m.MovementDate = movementEvent.MovementDate;
                m.EnteredDate = movementEvent.EnteredDate;
                m.MovementType = movementEvent.MovementType;
            }
        }

        public DischargeEvent GetDischargeEvent(II dischargeId)
        {
            lock (store)
            {
                var d = Found(store.Discharges.FirstOrDefault(r => Equals(r.Id, dischargeId)), "discharge", dischargeId);
                return new DischargeEvent { Id = d.Id, Ien = d.Ien, VistaSiteId = d.VistaSiteId, AdmissionIen = d.AdmissionIen, AdmissionId = d.AdmissionId, DischargedDate = d.DischargeDate, EnteredDate = d.EnteredDate, MovementType = d.MovementType };
            }
        }

        public void UpdateDischargeEvent(DischargeEvent dischargeEvent)
        {
            lock (store)
            {
                var admissionId = dischargeEvent.AdmissionId ?? AdmissionId(dischargeEvent.VistaSiteId, dischargeEvent.AdmissionIen);
                var d = BedManagerStore.Stored(store.Discharges, dischargeEvent.Id, r => r.Id, (r, id) => r.Id = id, r => SameAct(r.VistaSiteId, r.Ien, dischargeEvent.VistaSiteId, dischargeEvent.Ien));
                d.Ien = dischargeEvent.Ien;
                d.VistaSiteId = dischargeEvent.VistaSiteId;
                d.AdmissionIen = dischargeEvent.AdmissionIen;
                d.AdmissionId = admissionId;
                d.DischargeDate = dischargeEvent.DischargedDate;
                d.EnteredDate = dischargeEvent.EnteredDate;
                d.MovementType = dischargeEvent.MovementType;
            }
        }

        public SpecialtyTransfer GetSpecialtyTransfer(II specialtyTransferId)
        {
            lock (store)
                return Found(store.SpecialtyTransfers.FirstOrDefault(t => Equals(t.Id, specialtyTransferId)), "specialty transfer", specialtyTransferId);
        }

        public void UpdateSpecialtyTransfer(SpecialtyTransfer specialtyTransfer)
        {
            lock (store)
            {
                specialtyTransfer.AdmissionId = specialtyTransfer.AdmissionId ?? AdmissionId(specialtyTransfer.VistaSiteId, specialtyTransfer.AdmissionIen);
                BedManagerStore.Save(store.SpecialtyTransfers, specialtyTransfer, t => t.Id, (t, id) => t.Id = id, t => SameAct(t.VistaSiteId, t.Ien, specialtyTransfer.VistaSiteId, specialtyTransfer.Ien));
            }
        }

        public void CreateBedSwitch(BedSwitch bedSwitch)
        {
            lock (store)
                store.BedSwitches.Add(bedSwitch);
        }

        public AdmissionOrder GetAdmissionOrder(II orderId)
        {
            return GetOrder<AdmissionOrder>(orderId);
        }

        public void UpdateAdmissionOrder(AdmissionOrder order)
        {
            SaveOrder(order);
        }

        public MovementOrder GetMovementOrder(II orderId)
        {
            return GetOrder<MovementOrder>(orderId);
        }

        public void UpdateMovementOrder(MovementOrder order)
        {
            SaveOrder(order);
        }

        public DischargeOrder GetDischargeOrder(II orderId)
        {
            return GetOrder<DischargeOrder>(orderId);
        }

        public void UpdateDischargeOrder(DischargeOrder order)
        {
            SaveOrder(order);
        }

        public string GetVistaPatientIen(string vistaSiteName)
        {
            lock (store)
                return store.VistaPatientIens.Where(s => string.Equals(s.Site, vistaSiteName, StringComparison.OrdinalIgnoreCase)).Select(s => s.Ien).FirstOrDefault();
        }

        /// <summary>Removes the site's acts of the listed (comma separated) movement IENs.</summary>
        public void ManageDeletedMovements(string movementIens, II vistaSiteId, string vistaSiteName)
        {
            var iens = IenSet(movementIens);
            lock (store)
            {
                store.Admissions.RemoveAll(a => Equals(a.VistaSiteId, vistaSiteId) && iens.Contains(a.Ien));
                store.Movements.RemoveAll(m => Equals(m.VistaSiteId, vistaSiteId) && iens.Contains(m.Ien));
                store.Discharges.RemoveAll(d => Equals(d.VistaSiteId, vistaSiteId) && iens.Contains(d.Ien));
                store.SpecialtyTransfers.RemoveAll(t => Equals(t.VistaSiteId, vistaSiteId) && iens.Contains(t.Ien));
            }
        }

        /// <summary>Puts the site's admissions and movements of the listed IENs in their ward and bed: "movement IEN,ward id,bed id," each.</summary>
        public void UpdateMovementsWithoutBed(string movementsWardsAndBeds, II vistaSiteId)
        {
            var values = (movementsWardsAndBeds ?? string.Empty).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            lock (store)
            {
                for (int i = 0; i + 2 < values.Length; i += 3)
                {
                    var ward = new II(vistaSiteId.root, values[i + 1]);
                    var bed = new II(vistaSiteId.root, values[i + 2]);
                    foreach (var a in store.Admissions.Where(a => Equals(a.VistaSiteId, vistaSiteId) && a.Ien == values[i]))
                    {
                        a.WardId = ward;
                        a.BedId = bed;
                    }
                    foreach (var m in store.Movements.Where(m => Equals(m.VistaSiteId, vistaSiteId) && m.Ien == values[i]))
                    {
                        m.WardId = ward;
                        m.BedId = bed;
                    }
                }
            }
        }

        /// <summary>Adds the item unless the patient waits for that bed already.</summary>
        public void InsertWaitingListItem(WaitingListItem waitingListItem)
        {
            lock (store)
            {
                if (!store.WaitingListItems.Any(w => w.RemovedDate == null && Equals(w.PatientId, waitingListItem.PatientId) && Equals(w.RequestedBedId, waitingListItem.RequestedBedId)))
                    store.WaitingListItems.Add(waitingListItem);
            }
        }

        /// <summary>Adds the appointment unless the patient has it already (same clinic and time).</summary>
        public void InsertAppointmentEvent(AppointmentEvent appointmentEvent)
        {
            lock (store)
            {
                if (!store.AppointmentEvents.Any(a => Equals(a.PatientId, appointmentEvent.PatientId) && Equals(a.ClinicId, appointmentEvent.ClinicId) && a.AppointmentDate == appointmentEvent.AppointmentDate))
                    store.AppointmentEvents.Add(appointmentEvent);
            }
        }

        public void InsertScheduledAdmissionEvent(ScheduledAdmissionEvent scheduledAdmissionEvent)
        {
            lock (store)
                BedManagerStore.Save(store.ScheduledAdmissionEvents, scheduledAdmissionEvent, s => s.Id, (s, id) => s.Id = id, s => SameAct(s.VistaSiteId, s.Ien, scheduledAdmissionEvent.VistaSiteId, scheduledAdmissionEvent.Ien));
        }

        private T GetOrder<T>(II orderId) where T : Order
        {
            lock (store)
                return Found(store.Orders.OfType<T>().FirstOrDefault(o => Equals(o.Id, orderId)), "order", orderId);
        }

        private void SaveOrder<T>(T order) where T : Order
        {
            lock (store)
                BedManagerStore.Save(store.Orders, order, o => o.Id, (o, id) => o.Id = id, o => o is T && SameAct(o.VistaSiteId, o.Ien, order.VistaSiteId, order.Ien));
        }

        private II AdmissionId(II vistaSiteId, string admissionIen)
        {
            var admission = store.AdmissionOf(vistaSiteId, admissionIen);
            if (admission == null)
                throw new FaultException("There is no admission " + admissionIen + " of the VistA site " + IdText(vistaSiteId) + ".");
            return admission.Id;
        }

        private static bool SameAct(II vistaSiteId, string ien, II otherVistaSiteId, string otherIen)
        {
            return Equals(vistaSiteId, otherVistaSiteId) && ien == otherIen;
        }

        private static HashSet<string> IenSet(string list)
        {
            return new HashSet<string>((list ?? string.Empty).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries));
        }

        private static T Found<T>(T record, string kind, II id) where T : class
        {
            if (record == null)
                throw new FaultException("There is no " + kind + " " + IdText(id) + ".");
            return record;
        }

        private static string IdText(II id)
        {
            return id == null ? null : id.extension;
        }
    }
}
