/*
 * Declares every VistA read the integration uses: lookup tables, persons, patients, orders,
 * appointments, movements, admissions and beds. Most reads are lists with optional date bounds and
 * optional narrowing keys. Callers such as the entry processors wrap the paged lists in
 * Pages.ReadAll to gather every page.
 */
using System;
using System.Collections.Generic;
using TORSATRA.Utils;
using TORSATRA.VistaIntegration.Data;
using TORSATRA.VistaIntegration.Data.WF;

namespace TORSATRA.VistaIntegration.VistA
{
    /// <summary>
    /// Reads VistA data of the session's site. The list methods without an IEN argument are paged:
    /// each call returns the next page and null once paging is over.
    /// </summary>
    public interface IVistAQuery
    {
        int BulkCount { get; set; }

        IList<HospitalLocation> GetHospitalLocations();
        IList<WardLocation> GetWardLocations();
        /// <summary>
        /// The waiting-list processor passes this as a method group to Pages.ReadAll, which reads
        /// every page.
        /// </summary>
        IList<RoomBed> GetRoomBeds();
        IList<NewPerson> GetNewPersons(DateTime? startDate = null, DateTime? endDate = null);
        IList<Patient> GetPatients(DateTime? startDate = null, DateTime? endDate = null, string vistaPatientIen = null);
        /// <summary>
        /// Returns one record, not a page.
        /// </summary>
        Patient GetPatientByIen(string ien);
        IList<Patient> GetPatients(IEnumerable<string> ssns);
        IList<Patient> GetAdmittedPatientsForUpdate();
        IList<FacilityTreatingSpecialty> GetFacilityTreatingSpecialties();
        IList<FacilityMovementType> GetFacilityMovementTypes();
        IList<OrderableItem> GetOrderableItems();
        IList<Specialty> GetSpecialties();
        IList<OrderStatus> GetOrderStatuses();
        IList<MedicalCenterDivision> GetMedicalCenterDivisions();
        IList<OrderAction> GetOrderActions(DateTime? startDate = null, DateTime? endDate = null, string patientIen = null, IEnumerable<string> orderableItemsIen = null);
        /// <summary>
        /// The appointments processor calls this with a null patientIen and the site's clinic IENs
        /// to read those clinics' appointments of a period.
        /// </summary>
        IList<PatientAppointment> GetPatientAppointments(DateTime? startDate = null, DateTime? endDate = null, string patientIen = null, IEnumerable<string> clinicIens = null);
        IList<PatientMovement> GetPatientMovements(DateTime? startDate = null, DateTime? endDate = null);
        /// <summary>
        /// The scheduled-admission processor passes only a period, which reads the admissions of
        /// all patients.
        /// </summary>
        IList<ScheduledAdmission> GetScheduledAdmissions(DateTime? startDate = null, DateTime? endDate = null, string patientIen = null);
        PatientMovement GetPatientMovement(string patientIen, DateTime dateTime, MovementTransactionType movementType);
        /// <summary>
        /// Returns one movement, not a page.
        /// </summary>
        PatientMovement GetPatientMovementByIen(string patientMovementIen);
        IList<BedSwitch> GetBedsSwitch(IEnumerable<string> iens);
        IList<string> GetCanceledOrders(IEnumerable<string> iens);
        IList<PatientMovement> GetPatientMovementsForAdmission(string admissionIen);
        /// <summary>
        /// Unlike the other period readers, this one requires both dates.
        /// </summary>
        IList<PatientMovementIen> GetPatientMovementIens(DateTime startDate, DateTime endDate);
        IList<AdmittedPatient> GetAdmittedPatients(string lastPatientMovementIen);
    }
}
