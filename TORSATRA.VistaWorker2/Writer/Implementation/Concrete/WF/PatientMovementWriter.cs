/*
 * Looks up the ward, bed and movement type in the entity and vocabulary services, converts both
 * times to UTC and makes one bed manager call, chosen by the transaction type. Only an admission
 * needs its patient to be imported; the other acts carry the current admission's IEN instead.
 */
using System;
using System.Linq;
using MinoTia.HL7.ITS;
using TORSATRA.DataContracts;
using TORSATRA.Facade.Data.Util;
using TORSATRA.ServicesWrapper.BMService;
using TORSATRA.ServicesWrapper.EIS;
using TORSATRA.ServicesWrapper.EVS;
using TORSATRA.VistaWorker2.Writer.Exceptions;
using PatientMovement = TORSATRA.VistaIntegration.Data.PatientMovement;

namespace TORSATRA.VistaWorker2.Writer.Implementation.Concrete.WF
{
    /// <summary>
    /// Writes a VistA patient movement as the bed manager's act of its transaction type: an
    /// admission (1), a movement (2), a discharge (3) or a specialty transfer (6), in the ward and
    /// bed of the entity service; the bed manager ties the later acts to their admission by its
    /// IEN. Other transaction types (lodgers) are not acts of the bed manager.
    /// </summary>
    public class PatientMovementWriter : BaseEntityWriter<PatientMovement>
    {
        public PatientMovementWriter(WriterManager manager) : base(manager)
        {
        }

        protected override bool Write(PatientMovement entity)
        {
            var bms = TORSATRAFactory.BedManagerOperationsClientWindows;
            var eis = EISFactory.InstanceWindows;
            // Both times come in site time and are converted through the manager before they are
            // sent.
            DateTime date = Manager.ToUtc(entity.DateTime);
            // With no entered time, the movement's own time stands in for it.
            DateTime entered = Manager.ToUtc(entity.EnteredOnDateTime ?? entity.DateTime);
            // A missing or unknown ward or bed IEN leaves that id null instead of failing the
            // entry.
            var ward = string.IsNullOrEmpty(entity.WardLocationId) ? null : eis.GetWard(entity.WardLocationId, Manager.SiteId);
            var bed = string.IsNullOrEmpty(entity.RoomBedId) ? null : eis.GetBed(entity.RoomBedId, Manager.SiteId);
            II wardId = ward == null ? null : ward.Id, bedId = bed == null ? null : bed.Id;

            // Only the text before the first '.' chooses the case: "2.1" is handled as "2", and a
            // null type falls to default.
            switch ((entity.TransactionTypeId ?? string.Empty).Split('.')[0])
            {
                case "1":
                    var patient = eis.GetPatientByIen(entity.PatientIen, Manager.Site.Name);
                    // Without its patient the admission cannot be written; Update passes this
                    // exception on unchanged.
                    if (patient == null)
                        throw new WriterException(entity, string.Format("The patient {0} of admission {1} is not imported from site {2}.", entity.PatientIen, entity.IEN, Manager.Site.Name));
                    bms.UpdateAdmissionEvent(new AdmissionEvent { Id = Manager.NewId(), Ien = entity.IEN, PatientId = patient.Id, VistaSiteId = Manager.SiteId, WardId = wardId, BedId = bedId, AdmissionDate = date, EnteredDate = entered, MovementType = MovementType(entity) });
                    return true;
                case "2":
                    bms.UpdateMovementEvent(new MovementEvent { Id = Manager.NewId(), Ien = entity.IEN, VistaSiteId = Manager.SiteId, AdmissionIen = entity.CurrentAdmissionIen, WardId = wardId, BedId = bedId, MovementDate = date, EnteredDate = entered, MovementType = MovementType(entity) });
                    return true;
                case "3":
                    bms.UpdateDischargeEvent(new DischargeEvent { Id = Manager.NewId(), Ien = entity.IEN, VistaSiteId = Manager.SiteId, AdmissionIen = entity.CurrentAdmissionIen, DischargedDate = date, EnteredDate = entered, MovementType = MovementType(entity) });
                    return true;
                case "6":
                    bms.UpdateSpecialtyTransfer(new SpecialtyTransfer { Id = Manager.NewId(), Ien = entity.IEN, VistaSiteId = Manager.SiteId, AdmissionIen = entity.CurrentAdmissionIen, DateTime = date, TypeOfMovement = MovementType(entity) });
                    return true;
                default:
                    // Other types give false, so they are neither written nor counted as changes.
                    return false;
            }
        }

        /// <summary>The site's type of movement of the vocabulary, or null.</summary>
        private CD MovementType(PatientMovement entity)
        {
            // With no movement type IEN the type is null, and the vocabulary is not read.
            if (string.IsNullOrEmpty(entity.TypeOfMovementIen))
                return null;
            string code = Manager.Code(entity.TypeOfMovementIen);
            // Reads every code of the domain on each call and matches the manager-built code
            // ignoring case; an unknown code gives null, and the act is still written.
            return EVSFactory.InstanceWindows.GetCodes(new CodeFilterParameters { VocabularyDomain = Vocabulary.TypeOfMovement.ToString(), MaxSelectedCodes = int.MaxValue })
                .FirstOrDefault(c => string.Equals(c.code, code, StringComparison.InvariantCultureIgnoreCase));
        }
    }
}
