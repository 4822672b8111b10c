using System;

namespace TORSATRA.Utils
{
    /// <summary>
    /// The kinds of data imported from a VistA site, combined as flags per schedule. Where the
    /// files name one kind under two names, both names share its value.
    /// </summary>
    [Flags]
    public enum VistaDataType
    {
        None = 0,
        Specialty = 1,
        FacilityTreatingSpecialty = 1 << 1,
        FacilityMovementType = 1 << 2,
        OrderableItem = 1 << 3,
        HospitalLocation = 1 << 4,
        WardLocation = 1 << 5,
        RoomBed = 1 << 6,
        MedicalCenterDivision = 1 << 7,
        Patient = 1 << 8,
        WaitingList = 1 << 9,
        WorkFlowTypes = 1 << 10,
        EncounterForProblem = WorkFlowTypes,
        Order = 1 << 11,
        AppointmentOrder = Order,
        Patientmovements = 1 << 12,
        ProgressNote = Patientmovements,
        DeletedPatientMovements = 1 << 13,
        PatientMovementInOut = DeletedPatientMovements,
        PatientAppointments = 1 << 14,
        MedicationAdministration = PatientAppointments,
        ScheduledAdmission = 1 << 15,
        MedicationPrescription = ScheduledAdmission,
        OrderProvider = 1 << 16,
        Medications = 1 << 17,
        ClientDemographics = Medications,
        Vitals = 1 << 18,
        Administrations = 1 << 19
    }

    public static class Common
    {
        /// <summary>The movements whose IENs are reconciled with the site.</summary>
        public const VistaDataType EMovements = VistaDataType.DeletedPatientMovements;
    }
}
