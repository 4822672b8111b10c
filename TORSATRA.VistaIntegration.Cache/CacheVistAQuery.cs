/*
 * Maps VistA rows read over a Caché ODBC connection into data objects. Each query fills a
 * CacheCommandInfo; Execute runs it under a lock on the session connection and maps the rows,
 * GetPage and GetAll build on Execute to page by IEN, and ReadMultiple reads sub-records for a
 * range of IENs, which the With helpers attach to the results. The list methods keep their paging
 * state in the fields, while single lookups and full reads use fresh CacheCommandInfo objects and
 * so never disturb a running page sequence.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Globalization;
using System.Linq;
using TORSATRA.Utils;
using TORSATRA.VistaIntegration.Cache.Commands;
using TORSATRA.VistaIntegration.Data;
using TORSATRA.VistaIntegration.Data.WF;
using TORSATRA.VistaIntegration.VistA;

namespace TORSATRA.VistaIntegration.Cache
{
    /// <summary>
    /// Reads VistA data over the session's Caché connection with the SQL templates of Queries. The
    /// paged list methods keep their paging state (CacheCommandInfo) for the life of the query:
    /// each call returns the next BulkCount rows, and null once paging is over.
    /// </summary>
    public class CacheVistAQuery : IVistAQuery
    {
        /// <summary>
        /// Rows per page unless BulkCount is changed.
        /// </summary>
        private const int DEFAULT_BULK_COUNT = 1000;

        private readonly CacheVistASession session;
        private readonly bool isBedHold;

        /// <summary>
        /// One paging state per list method, so repeated calls to that method continue where the
        /// previous call stopped.
        /// </summary>
        private readonly CacheCommandInfo hospitalLocationInfo = new CacheCommandInfo(Queries.HOSPITAL_LOCATIONS);
        private readonly CacheCommandInfo wardLocationInfo = new CacheCommandInfo(Queries.WARD_LOCATIONS);
        private readonly CacheCommandInfo roomBedInfo = new CacheCommandInfo(Queries.ROOM_BEDS);
        private readonly CacheCommandInfo newPersonInfo = new CacheCommandInfo(Queries.NEW_PERSONS);
        private readonly CacheCommandInfo patientInfo = new CacheCommandInfo(Queries.PATIENTS);
        private readonly CacheCommandInfo facilityTreatingSpecialtyInfo = new CacheCommandInfo(Queries.FACILITY_TREATING_SPECIALTIES);
        private readonly CacheCommandInfo facilityMovementTypeInfo = new CacheCommandInfo(Queries.FACILITY_MOVEMENT_TYPES);
        private readonly CacheCommandInfo orderableItemInfo = new CacheCommandInfo(Queries.ORDERABLE_ITEMS);
        private readonly CacheCommandInfo specialtyInfo = new CacheCommandInfo(Queries.SPECIALTIES);
        private readonly CacheCommandInfo orderStatusInfo = new CacheCommandInfo(Queries.ORDER_STATUSES);
        private readonly CacheCommandInfo medicalCenterDivisionInfo = new CacheCommandInfo(Queries.MEDICAL_CENTER_DIVISIONS);
        private readonly CacheCommandInfo appointmentInfo = new CacheCommandInfo(Queries.APPOINTMENTS);
        private readonly CacheCommandInfo patientAppointmentInfo = new CacheCommandInfo(Queries.APPOINTMENTS_OF_PATIENT);
        private readonly CacheCommandInfo patientMovementInfo = new CacheCommandInfo(Queries.PATIENT_MOVEMENTS);
        private readonly CacheCommandInfo scheduledAdmissionInfo = new CacheCommandInfo(Queries.SCHEDULED_ADMISSIONS);

        /// <summary>
        /// Never reloaded once filled, so wards added in VistA after the first load are not seen by
        /// this object.
        /// </summary>
        private Dictionary<string, WardLocation> wards;

        /// <summary>
        /// Serves as both the page size and the end test: a page of exactly BulkCount rows means
        /// more may follow. Example with 2000 rows and a count of 1000: pages of 1000, 1000, then
        /// an empty page, and null after that.
        /// </summary>
        public int BulkCount { get; set; }

        public CacheVistAQuery(CacheVistASession session)
        {
            this.session = session;
            BulkCount = DEFAULT_BULK_COUNT;
            // Bed-hold support depends on the site name: without it the bed hold columns are left
            // out of the bed queries.
            isBedHold = VistasBedHoldSupported.IsBedHoldSupported(session.VistASite.Name);
            // Only the shared bed paging state is flagged here; single-bed lookups set the flag on
            // their own info.
            roomBedInfo.IsBedHoldSupported = isBedHold;
        }

        #region Execution and mapping

        /// <summary>
        /// Runs the filled template with the given parameters (in the order of its "?") and maps
        /// each row; LastIen takes the first column of the last row. The operation's tasks share
        /// the query, and its connection runs one command at a time.
        /// </summary>
        private List<T> Execute<T>(CacheCommandInfo info, Func<DbDataReader, T> map, params object[] parameters)
        {
            var result = new List<T>();
            // The lock makes concurrent callers wait for the single connection; the command is
            // created and read inside it.
            lock (session.OdbcConnection)
            using (var command = session.OdbcConnection.CreateCommand())
            {
                // ReplaceQuery fills the template from info, and the schema placeholder is then
                // replaced by the session's schema.
                command.CommandText = Utils.ReplaceQuery(info, info.CommandQuery).Replace(Constants.SCHEMA, session.Schema);
                foreach (var value in parameters)
                {
                    // Parameters are unnamed, so their order must match the placeholders in the
                    // template.
                    var parameter = command.CreateParameter();
                    parameter.Value = value;
                    command.Parameters.Add(parameter);
                }
                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // Taken from every row, so it ends as the last row's value; an empty
                        // result leaves it unchanged. The first column must therefore be the IEN
                        // that paging runs on.
                        info.LastIen = Text(reader[0]);
                        result.Add(map(reader));
                    }
                }
            }
            return result;
        }

        /// <summary>The next BulkCount rows after LastIen; null once a page came back short.</summary>
        private List<T> GetPage<T>(CacheCommandInfo info, Func<DbDataReader, T> map, params object[] parameters)
        {
            // Nothing here sets HasMore back to true, so a finished paging state returns null from
            // then on.
            if (!info.HasMore) return null;

            info.RowCount = BulkCount;
            // The next page starts after the last IEN read by the previous page.
            info.FromIen = info.LastIen;
            var page = Execute(info, map, parameters);
            // A short page, including an empty one, ends paging.
            info.HasMore = page.Count == BulkCount;
            return page;
        }

        private List<T> GetAll<T>(CacheCommandInfo info, Func<DbDataReader, T> map, params object[] parameters)
        {
            var all = new List<T>();
            // Consumes the info's paging state; when called on a field, the matching paged method
            // returns null afterwards.
            for (var page = GetPage(info, map, parameters); page != null; page = GetPage(info, map, parameters))
                all.AddRange(page);
            return all;
        }

        /// <summary>Reads the (entry, value) rows of a multiple for the entries firstIen to lastIen.</summary>
        private void ReadMultiple(string template, string firstIen, string lastIen, Action<string, string> add)
        {
            // The IENs are parsed as long, so a non-numeric IEN throws. The mapper returns 0 only
            // to fit Execute's signature, and the rows go to add in order.
            Execute(new CacheCommandInfo(template), r => { add(Text(r[0]), Text(r[1])); return 0; }, long.Parse(firstIen), long.Parse(lastIen));
        }

        private static string Text(object value)
        {
            // DBNull becomes null; other values are formatted with the invariant culture.
            return value is DBNull ? null : Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        private static DateTime? Date(object value)
        {
            // Null for DBNull; otherwise the value is converted with the invariant culture.
            return value is DBNull ? (DateTime?)null : Convert.ToDateTime(value, CultureInfo.InvariantCulture);
        }

        private static T Named<T>(DbDataReader r) where T : NamedEntity, new()
        {
            // The row must have IEN and NAME columns.
            return new T { IEN = Text(r["IEN"]), Name = Text(r["NAME"]) };
        }

        private static List<T> WithName<T>(List<T> list) where T : NamedEntity
        {
            // Drops entries whose name is null, empty or whitespace; a null page stays null, so
            // the end of paging still shows.
            return list == null ? null : list.Where(a => a.Name != null && !string.IsNullOrEmpty(a.Name.Trim())).ToList();
        }

        private static Patient MapPatient(DbDataReader r)
        {
            var patient = Named<Patient>(r);
            patient.SocialSecurityNumber = Text(r["SOCIAL_SECURITY_NUMBER"]);
            patient.DateEnteredIntoFile = Date(r["DATE_ENTERED_INTO_FILE"]);
            patient.AdmissionIen = Text(r["CURRENT_ADMISSION"]);
            // A physician is set only when the column holds a value; the name comes from its own
            // column.
            if (!(r["ATTENDING_PHYSICIAN"] is DBNull))
                patient.AttendingPhysician = new NewPerson { IEN = Text(r["ATTENDING_PHYSICIAN"]), Name = Text(r["ATTENDING_PHYSICIAN_NAME"]) };
            return patient;
        }

        private RoomBed MapRoomBed(DbDataReader r)
        {
            var bed = Named<RoomBed>(r);
            bed.Description = Text(r["DESCRIPTION"]);
            // The BED_HOLD column is read only where the query includes it.
            bed.BedHoldPatientIen = isBedHold ? Text(r["BED_HOLD"]) : null;
            // Starts empty; WithWards adds to it.
            bed.WardsWhichCanAssign = new List<string>();
            return bed;
        }

        private static PatientMovement MapPatientMovement(DbDataReader r)
        {
            return new PatientMovement
            {
                IEN = Text(r["IEN"]),
                DateTime = Date(r["DATE_TIME"]).GetValueOrDefault(),
                EnteredOnDateTime = Date(r["ENTERED_ON"]),
                TransactionTypeId = Text(r["TRANSACTION_TYPE"]),
                PatientIen = Text(r["PATIENT"]),
                TypeOfMovementIen = Text(r["TYPE_OF_MOVEMENT"]),
                CurrentAdmissionIen = Text(r["CURRENT_ADMISSION"]),
                WardLocationId = Text(r["WARD_LOCATION"]),
                RoomBedId = Text(r["ROOM_BED"])
            };
        }

        /// <summary>Fills the wards which can assign each bed of the list (beds in IEN order).</summary>
        private List<RoomBed> WithWards(List<RoomBed> beds)
        {
            if (beds == null || beds.Count == 0) return beds;

            // Bed IENs must be unique, or ToDictionary throws.
            var byIen = beds.ToDictionary(b => b.IEN);
            // The range runs from the first to the last bed of the list, so the beds must be in
            // IEN order, and every bed the range returns must be in the list or the indexer
            // throws.
            ReadMultiple(Queries.ROOM_BED_WARDS, beds[0].IEN, beds[beds.Count - 1].IEN, (bed, ward) => byIen[bed].WardsWhichCanAssign.Add(ward));
            foreach (var bed in beds.Where(b => b.WardsWhichCanAssign.Count > 0))
            {
                // Ward IENs with no ward are skipped, so Wards may be shorter than WardsWhichCanAssign.
                bed.Wards = bed.WardsWhichCanAssign.Select(GetWardLocationByIen).Where(w => w != null).ToList();
            }
            return beds;
        }

        private WardLocation GetWardLocationByIen(string ien)
        {
            // All wards are read once per query.
            if (wards == null)
                wards = GetAll(new CacheCommandInfo(Queries.WARD_LOCATIONS), Named<WardLocation>).ToDictionary(w => w.IEN);
            WardLocation ward;
            // Null for an IEN that has no ward.
            return wards.TryGetValue(ien, out ward) ? ward : null;
        }

        private RoomBed GetRoomBedByIen(string ien)
        {
            // One query for the bed and one for its wards; null when the IEN matches no bed.
            return WithWards(Execute(new CacheCommandInfo(Queries.ROOM_BED_BY_IEN) { IsBedHoldSupported = isBedHold }, MapRoomBed, long.Parse(ien))).FirstOrDefault();
        }

        private List<PatientMovement> WithWardAndBed(List<PatientMovement> movements)
        {
            if (movements == null) return null;

            // Each movement with a bed costs its own bed query, while wards come from the loaded
            // map.
            foreach (var pm in movements)
            {
                if (!string.IsNullOrEmpty(pm.WardLocationId))
                    pm.Ward = GetWardLocationByIen(pm.WardLocationId);
                if (!string.IsNullOrEmpty(pm.RoomBedId))
                    pm.Bed = GetRoomBedByIen(pm.RoomBedId);
            }
            return movements;
        }

        /// <summary>Sets the period of a template; an open end is the earliest or latest date.</summary>
        private static CacheCommandInfo Period(CacheCommandInfo info, DateTime? startDate, DateTime? endDate)
        {
            // Example: a null start with a given end covers everything up to that end.
            info.StartDate = startDate ?? DateTime.MinValue;
            info.EndDate = endDate ?? DateTime.MaxValue;
            return info;
        }

        #endregion

        #region IVistAQuery Members

        public IList<HospitalLocation> GetHospitalLocations()
        {
            // Each call returns the next page, and null once the locations are used up.
            return GetPage(hospitalLocationInfo, Named<HospitalLocation>);
        }

        public IList<WardLocation> GetWardLocations()
        {
            return GetPage(wardLocationInfo, Named<WardLocation>);
        }

        public IList<RoomBed> GetRoomBeds()
        {
            // All beds on the first call; every later call returns null.
            if (!roomBedInfo.HasMore) return null;
            // GetAll walks every page first, so the wards multiple runs once over the whole bed
            // list.
            return WithWards(GetAll(roomBedInfo, MapRoomBed));
        }

        public IList<NewPerson> GetNewPersons(DateTime? startDate = null, DateTime? endDate = null)
        {
            // Period overwrites the dates on the shared state, so new dates take effect on the
            // next page without restarting from the first IEN.
            return GetPage(Period(newPersonInfo, startDate, endDate), Named<NewPerson>);
        }

        public IList<Patient> GetPatients(DateTime? startDate = null, DateTime? endDate = null, string vistaPatientIen = null)
        {
            // Patients from the IEN given on are left out.
            long maxIen;
            // Example: "500" passes 500, while null, "abc" or "0" pass long.MaxValue, which sets
            // no limit.
            if (!long.TryParse(vistaPatientIen, out maxIen) || maxIen <= 0) maxIen = long.MaxValue;
            return GetPage(Period(patientInfo, startDate, endDate), MapPatient, maxIen);
        }

        public Patient GetPatientByIen(string ien)
        {
            // A fresh info, so there is no paging; null when no patient has the IEN.
            return Execute(new CacheCommandInfo(Queries.PATIENT_BY_IEN) { Ien = ien }, MapPatient).FirstOrDefault();
        }

        public IList<Patient> GetPatients(IEnumerable<string> ssns)
        {
            // VistA holds the digits of an SSN only.
            var patientSsns = string.Join(",", ssns.Select(s => "'" + s.Replace("-", "") + "'"));
            // patientSsns holds each SSN quoted and comma-separated: 111-22-3333 and 444-55-6666
            // give '111223333','444556666'.
            return Execute(new CacheCommandInfo(Queries.PATIENTS_BY_SSN) { PatientSsns = patientSsns }, MapPatient);
        }

        public IList<Patient> GetAdmittedPatientsForUpdate()
        {
            // A fresh info on each call, so every call returns all admitted patients.
            return GetAll(new CacheCommandInfo(Queries.ADMITTED_PATIENTS_FOR_UPDATE), MapPatient);
        }

        public IList<FacilityTreatingSpecialty> GetFacilityTreatingSpecialties()
        {
            return WithName(GetPage(facilityTreatingSpecialtyInfo, Named<FacilityTreatingSpecialty>));
        }

        public IList<FacilityMovementType> GetFacilityMovementTypes()
        {
            return WithName(GetPage(facilityMovementTypeInfo, Named<FacilityMovementType>));
        }

        public IList<OrderableItem> GetOrderableItems()
        {
            return WithName(GetPage(orderableItemInfo, Named<OrderableItem>));
        }

        public IList<Specialty> GetSpecialties()
        {
            // WithName runs first, so the filter that follows sees only non-null names.
            var list = WithName(GetPage(specialtyInfo, Named<Specialty>));
            // Specialties whose name starts with "z" or "Z" are dropped too.
            return list == null ? null : list.Where(a => !a.Name.StartsWith("z", StringComparison.InvariantCultureIgnoreCase)).ToList();
        }

        public IList<OrderStatus> GetOrderStatuses()
        {
            return GetPage(orderStatusInfo, Named<OrderStatus>);
        }

        public IList<MedicalCenterDivision> GetMedicalCenterDivisions()
        {
            return WithName(GetPage(medicalCenterDivisionInfo, Named<MedicalCenterDivision>));
        }

        public IList<OrderAction> GetOrderActions(DateTime? startDate = null, DateTime? endDate = null, string patientIen = null, IEnumerable<string> orderableItemsIen = null)
        {
            // The orders of the items given, and the anticipated or planned discharges (see
            // Utils.ReplaceQuery); of one patient when one is given.
            var info = Period(new CacheCommandInfo(Queries.ORDER_ACTIONS) { Ien = patientIen, OrderableItemsIen = orderableItemsIen }, startDate, endDate);
            // A fresh info read with GetAll returns all matching orders in one call, with no
            // paging between calls.
            return GetAll(info, r => new OrderAction
            {
                OrderId = Text(r["ORDER_ID"]),
                DateTimeOrdered = Date(r["DATE_TIME_ORDERED"]).GetValueOrDefault(),
                OrderText = Text(r["ORDER_TEXT"])
            });
        }

        public IList<PatientAppointment> GetPatientAppointments(DateTime? startDate = null, DateTime? endDate = null, string patientIen = null, IEnumerable<string> clinicIens = null)
        {
            // Calls with and without a patient use separate paging states; the dates, patient and
            // clinics on the chosen state are overwritten on every call.
            var info = Period(string.IsNullOrEmpty(patientIen) ? appointmentInfo : patientAppointmentInfo, startDate, endDate);
            info.Ien = patientIen;
            info.ClinicsIen = clinicIens;

            var byIen = new Dictionary<string, PatientAppointment>();
            // The mapper both returns each appointment and files it by IEN, so patients added
            // through the dictionary show up in the returned page.
            var page = GetPage(info, r => byIen[Text(r["IEN"])] = new PatientAppointment
            {
                HospitalLocationId = Text(r["HOSPITAL_LOCATION"]),
                DateTime = Date(r["APPOINTMENT_DATE_TIME"]).GetValueOrDefault(),
                PatientIens = new List<string>()
            });
            // When there are no rows, or paging is over and page is null, no patient query runs.
            if (byIen.Count > 0)
            {
                // The range runs from the page's first IEN to LastIen, the IEN of the last row;
                // rows for appointments not on this page are skipped by TryGetValue.
                ReadMultiple(Queries.APPOINTMENT_PATIENTS, byIen.Keys.First(), info.LastIen, (ien, patient) =>
                {
                    PatientAppointment appointment;
                    if (byIen.TryGetValue(ien, out appointment))
                        appointment.PatientIens.Add(patient);
                });
            }
            return page;
        }

        public IList<PatientMovement> GetPatientMovements(DateTime? startDate = null, DateTime? endDate = null)
        {
            // Wards and beds are filled in on each page before it is returned.
            return WithWardAndBed(GetPage(Period(patientMovementInfo, startDate, endDate), MapPatientMovement));
        }

        public IList<ScheduledAdmission> GetScheduledAdmissions(DateTime? startDate = null, DateTime? endDate = null, string patientIen = null)
        {
            // With a patient, ReplaceQuery keeps that patient's admissions (P.IEN).
            scheduledAdmissionInfo.Ien = patientIen;
            // The patient set just above stays on the shared paging state, so a call with null
            // clears an earlier patient while paging continues from LastIen.
            return GetPage(Period(scheduledAdmissionInfo, startDate, endDate), r => new ScheduledAdmission
            {
                IEN = Text(r["IEN"]),
                PatientIen = Text(r["PATIENT"]),
                ReservationDateTime = Date(r["RESERVATION_DATE_TIME"])
            });
        }

        public PatientMovement GetPatientMovement(string patientIen, DateTime dateTime, MovementTransactionType movementType)
        {
            // StartDate carries the movement's exact time; the first match is returned, with its
            // ward and bed.
            var info = new CacheCommandInfo(Queries.PATIENT_MOVEMENT_OF_PATIENT) { Ien = patientIen, StartDate = dateTime, TransactionType = movementType };
            return WithWardAndBed(Execute(info, MapPatientMovement)).FirstOrDefault();
        }

        public PatientMovement GetPatientMovementByIen(string patientMovementIen)
        {
            var info = new CacheCommandInfo(Queries.PATIENT_MOVEMENT_BY_IEN) { Ien = patientMovementIen };
            return WithWardAndBed(Execute(info, MapPatientMovement)).FirstOrDefault();
        }

        public IList<BedSwitch> GetBedsSwitch(IEnumerable<string> iens)
        {
            // The IENs go into the template as one comma-separated text.
            var info = new CacheCommandInfo(Queries.BEDS_SWITCH) { Ien = string.Join(",", iens) };
            return Execute(info, r => new BedSwitch { Ien = Text(r["IEN"]), WardIen = Text(r["WARD_LOCATION"]), RoomBedIen = Text(r["ROOM_BED"]) });
        }

        public IList<string> GetCanceledOrders(IEnumerable<string> iens)
        {
            // The orders given whose status is no longer active.
            var info = new CacheCommandInfo(Queries.CANCELED_ORDERS) { Ien = string.Join(",", iens) };
            // Returns the IEN column of each row.
            return Execute(info, r => Text(r["IEN"]));
        }

        public IList<PatientMovement> GetPatientMovementsForAdmission(string admissionIen)
        {
            var info = new CacheCommandInfo(Queries.PATIENT_MOVEMENTS_FOR_ADMISSION) { Ien = admissionIen };
            // All movements of the admission, each with its ward and bed.
            return WithWardAndBed(GetAll(info, MapPatientMovement));
        }

        public IList<PatientMovementIen> GetPatientMovementIens(DateTime startDate, DateTime endDate)
        {
            // Same template as GetPatientMovements, but fresh, read in full, and without ward and
            // bed lookups.
            return GetAll(Period(new CacheCommandInfo(Queries.PATIENT_MOVEMENTS), startDate, endDate), r => new PatientMovementIen
            {
                IEN = Text(r["IEN"]),
                PatientIen = Text(r["PATIENT"]),
                CurrentAdmissionIen = Text(r["CURRENT_ADMISSION"]),
                EnteredDate = Date(r["ENTERED_ON"]).GetValueOrDefault(),
                MovementDate = Date(r["DATE_TIME"]).GetValueOrDefault(),
                TransactionTypeId = Text(r["TRANSACTION_TYPE"]),
                TypeOfMovementIen = Text(r["TYPE_OF_MOVEMENT"]),
                WardLocationId = Text(r["WARD_LOCATION"]),
                RoomBedId = Text(r["ROOM_BED"])
            });
        }

        public IList<AdmittedPatient> GetAdmittedPatients(string lastPatientMovementIen)
        {
            // The value given is the admission IEN the patients' admissions are below.
            if (string.IsNullOrEmpty(lastPatientMovementIen)) return new List<AdmittedPatient>();

            // Reached only with a non-empty IEN, because null or empty returns an empty list
            // without a query; all pages are read at once.
            var info = new CacheCommandInfo(Queries.ADMITTED_PATIENTS) { Ien = lastPatientMovementIen };
            return GetAll(info, r => new AdmittedPatient
            {
                AdmissionIen = Text(r["CURRENT_ADMISSION"]),
                MovementIen = Text(r["CURRENT_MOVEMENT"]),
                WardName = Text(r["WARD_LOCATION"]),
                BedName = Text(r["ROOM_BED"])
            });
        }

        #endregion
    }
}
