/*
 * Maps patient movements, admitted patients and scheduled admissions from files 405, 2 and 41.1 to
 * workflow entities. Three maps read file 405 with different field sets. In each map the field
 * list follows the order of its Field and DateField calls, and ToEntity fills the entity by that
 * position. DateField converts FileMan date strings; some setters here turn an empty date into
 * DateTime's default rather than null.
 */
using TORSATRA.VistaIntegration.Data;
using TORSATRA.VistaIntegration.Data.WF;

namespace Mdws2ORM.Maps.WF
{
    /// <summary>
    /// Patient movements (file 405): .01 date/time, .02 transaction type, .03 patient, .04 type of
    /// movement, .06 ward, .07 room-bed, .14 admission movement, 101 date/time entered.
    /// </summary>
    public class PatientMovementMap : BaseEntityMap<PatientMovement>
    {
        public PatientMovementMap()
            : base("405", () => new PatientMovement())
        {
            Ien((e, v) => e.IEN = v);
            // GetValueOrDefault turns an empty .01 into default(DateTime), 1 January 0001, rather
            // than null.
            DateField(".01", (e, v) => e.DateTime = v.GetValueOrDefault());
            Field(".02", (e, v) => e.TransactionTypeId = v);
            Field(".03", (e, v) => e.PatientIen = v);
            Field(".04", (e, v) => e.TypeOfMovementIen = v);
            Field(".06", (e, v) => e.WardLocationId = v);
            Field(".07", (e, v) => e.RoomBedId = v);
            Field(".14", (e, v) => e.CurrentAdmissionIen = v);
            // An empty 101 stays null here, unlike in PatientMovementIenMap, where the same field
            // becomes default(DateTime).
            DateField("101", (e, v) => e.EnteredOnDateTime = v);
        }
    }

    public class PatientMovementIenMap : BaseEntityMap<PatientMovementIen>
    {
        public PatientMovementIenMap()
            : base("405", () => new PatientMovementIen())
        {
            Ien((e, v) => e.IEN = v);
            DateField(".01", (e, v) => e.MovementDate = v.GetValueOrDefault());
            Field(".02", (e, v) => e.TransactionTypeId = v);
            Field(".03", (e, v) => e.PatientIen = v);
            Field(".04", (e, v) => e.TypeOfMovementIen = v);
            Field(".06", (e, v) => e.WardLocationId = v);
            Field(".07", (e, v) => e.RoomBedId = v);
            Field(".14", (e, v) => e.CurrentAdmissionIen = v);
            DateField("101", (e, v) => e.EnteredDate = v.GetValueOrDefault());
        }
    }

    /// <summary>
    /// Reads only the IEN, ward and room-bed of a movement, so a list of bed switches asks for
    /// fields .06 and .07 alone.
    /// </summary>
    public class BedSwitchMap : BaseEntityMap<BedSwitch>
    {
        public BedSwitchMap()
            : base("405", () => new BedSwitch())
        {
            Ien((e, v) => e.Ien = v);
            Field(".06", (e, v) => e.WardIen = v);
            Field(".07", (e, v) => e.RoomBedIen = v);
        }
    }

    /// <summary>Admitted patients (file 2): .102 current movement, .105 current admission, .1 ward, .101 room-bed.</summary>
    public class AdmittedPatientMap : BaseEntityMap<AdmittedPatient>
    {
        /// <summary>
        /// There is no Ien setter, so the entity keeps none of the patient's IEN, only these four
        /// field values.
        /// </summary>
        public AdmittedPatientMap()
            : base("2", () => new AdmittedPatient())
        {
            Field(".102", (e, v) => e.MovementIen = v);
            Field(".105", (e, v) => e.AdmissionIen = v);
            Field(".1", (e, v) => e.WardName = v);
            Field(".101", (e, v) => e.BedName = v);
        }
    }

    /// <summary>Scheduled admissions (file 41.1): .01 patient, 2 reservation date/time.</summary>
    public class ScheduledAdmissionMap : BaseEntityMap<ScheduledAdmission>
    {
        public ScheduledAdmissionMap()
            : base("41.1", () => new ScheduledAdmission())
        {
            Ien((e, v) => e.IEN = v);
            Field(".01", (e, v) => e.PatientIen = v);
            // A value with no time part, such as 3240115, gives midnight of its day; an empty
            // value gives null.
            DateField("2", (e, v) => e.ReservationDateTime = v);
        }
    }
}
