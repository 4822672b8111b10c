// Stand-in for the bed manager queries that the VistA integration calls (part of
// IBedManagerQueryService), answered from the store's acts (BedManagerRecords.cs, the ones the
// facade reads) and the specialty transfers and orders of BedManagerStore.VistA.cs: a patient
// occupies the bed of the latest movement of an admission not discharged (or of the admission
// itself).
using System;
using System.Collections.Generic;
using System.Linq;
using MinoTia.HL7.ITS;
using TORSATRA.DataContracts;

namespace ServicesHost
{
    public partial class BedManagerQueryService
    {
        /// <summary>The patients admitted at the site now, whose data the import keeps up to date.</summary>
        public List<II> FilterUpdatingPatients(II vistaSiteId)
        {
            lock (store)
                return store.CurrentStays().Where(s => Equals(s.Admission.VistaSiteId, vistaSiteId)).Select(s => s.Admission.PatientId).Distinct().ToList();
        }

        public List<Order> GetCancelableOrders(II vistaSiteId)
        {
            lock (store)
                return store.Orders.Where(o => Equals(o.VistaSiteId, vistaSiteId) && IsActive(o)).ToList();
        }

        /// <summary>The site's acts dated in the period (UTC), by their movement IENs.</summary>
        public List<MovementIen> GetMovementIens(DateTime startDate, DateTime endDate, II vistaSiteId)
        {
            lock (store)
            {
                var acts = store.Admissions.Select(a => Act(a.Id, a.Ien, "1", a.Ien, a.VistaSiteId, a.AdmissionDate, a.EnteredDate, a.MovementType))
                    .Concat(store.Movements.Select(m => Act(m.Id, m.Ien, "2", m.AdmissionIen, m.VistaSiteId, m.MovementDate, m.EnteredDate, m.MovementType)))
                    .Concat(store.Discharges.Select(d => Act(d.Id, d.Ien, "3", d.AdmissionIen, d.VistaSiteId, d.DischargeDate, d.EnteredDate, d.MovementType)))
                    .Concat(store.SpecialtyTransfers.Select(t => Act(t.Id, t.Ien, "6", t.AdmissionIen, t.VistaSiteId, t.DateTime, t.DateTime, t.TypeOfMovement)));
                return acts.Where(a => Equals(a.Value, vistaSiteId) && a.Key.MovementDate >= startDate && a.Key.MovementDate <= endDate)
                    .Select(a => a.Key).ToList();
            }
        }

        public List<MovementWithoutBed> FilterMovementsWithoutBed(DateTime startDate, DateTime endDate, II vistaSiteId)
        {
            lock (store)
                return store.Admissions.Where(a => a.BedId == null).Select(a => new { a.Ien, a.VistaSiteId, Date = a.AdmissionDate })
                    .Concat(store.Movements.Where(m => m.BedId == null).Select(m => new { m.Ien, m.VistaSiteId, Date = m.MovementDate }))
                    .Where(m => Equals(m.VistaSiteId, vistaSiteId) && m.Date >= startDate && m.Date <= endDate)
                    .Select(m => new MovementWithoutBed { MovementIen = m.Ien }).ToList();
        }

        /// <summary>The listed (comma separated) admission IENs that the site has no admission of.</summary>
        public List<string> GetMissingAdmissions(string admissionIens, II vistaSiteId)
        {
            lock (store)
                return (admissionIens ?? string.Empty).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)
                    .Where(ien => store.AdmissionOf(vistaSiteId, ien) == null).Distinct().ToList();
        }

        private KeyValuePair<MovementIen, II> Act(II id, string ien, string transactionType, string admissionIen, II vistaSiteId, DateTime date, DateTime enteredDate, MinoTia.HL7.ITS.CD movementType)
        {
            var admission = store.AdmissionOf(vistaSiteId, admissionIen);
            return new KeyValuePair<MovementIen, II>(new MovementIen
            {
                Id = Guid.Parse(id.extension),
                Ien = ien,
                PatientUid = admission == null || admission.PatientId == null ? null : admission.PatientId.extension,
                CurrentAdmissionIen = admissionIen,
                TransactionTypeId = transactionType,
                TypeOfMovementCode = movementType == null ? null : movementType.code,
                EnteredDate = enteredDate,
                MovementDate = date
            }, vistaSiteId);
        }

        private static bool IsActive(Order order)
        {
            return order is AdmissionOrder ? ((AdmissionOrder)order).IsActive : order is MovementOrder ? ((MovementOrder)order).IsActive : ((DischargeOrder)order).IsActive;
        }

        private static Guid GuidOf(II id)
        {
            Guid uid;
            return id != null && Guid.TryParse(id.extension, out uid) ? uid : Guid.Empty;
        }
    }
}
