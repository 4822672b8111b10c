/*
 * Implements the bed-management facade operations. Each one queries the bed manager service
 * clients, turns their data contracts into facade contracts, moves their dates from UTC to a
 * facility's local time, and then fills in display data that it fetches in batches from the
 * enterprise service. Most list methods follow one path: a single query, one batched patient
 * lookup (sometimes also a batched bed lookup), and then a loop that matches each row to its
 * patient and bed by root and extension, compared without regard to case. Every method, the
 * private helper included, wraps its body in entry and exit tracing, with the exit call inside a
 * finally block. The class holds no fields, so each call depends only on its arguments and on the
 * static factories and managers it reaches.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using MinoTia.Tracing;
using CaldeRel = MinoTia.Tracing.IWTrace;
using TORSATRA.Facade.Service;
using System.Reflection;
using TORSATRA.Facade.Data;
using Module = TORSATRA.Facade.Data.Module;
using TORSATRA.Utils.Properties;
using TORSATRA.Facade.Fault;
using MinoTia.HL7.ITS;
using TORSATRA.ServicesWrapper.BMService;
using TORSATRA.ServicesWrapper.EIS;
using TORSATRA.Facade.Translators;
using TORSATRA.Utils;
using TORSATRA.Facade.Data.Util;

namespace TORSATRA.Facade.Implementation
{
    /// <summary>
    /// Used for the Bed Management System (ADT) operations.
    /// </summary>
    public class ADTOperationsImplementation : IADTOperations
    {
        /// <summary>
        /// Gets the wait list.
        /// </summary>
        /// <param name="facilityUid">The facility uid.</param>
        /// <param name="filterAdmissionCreationTime">The filter admission creation time.</param>
        /// <param name="facilityId">The facility id.</param>
        /// <returns>IList of admissions</returns>
        public IList<AdmissionInfo> GetWaitingList(Guid facilityUid, DateTime filterAdmissionCreationTime, bool isOnlyCurrentWaitingAdmission, bool isOnlyInHouseWaitingAdmission, II facilityId)
        {
            // The start time is taken before the entry trace so that the exit trace in the finally
            // block can report the duration from the same value. This start, entry, try and
            // finally pattern repeats in every method below.
            DateTime started = DateTime.UtcNow;
            if (CaldeRel.IsEntryEnabled)
            {
                CaldeRel.Entry(MethodInfo.GetCurrentMethod(), started);
            }

            // The try exists only so that the finally block writes the exit trace on every return
            // and every exception. No exception is caught here, so each fault reaches the caller.
            try
            {
                // The isolation icon is fetched once and handed to every translation, which avoids
                // one icon lookup per admission.
                IconInfo isolationIcon = FacadeManager.IconInterface.GetIconByCode("BED_ISOLATION");

                IList<Bed> eisBeds = new List<Bed>();
                // Each service admission is translated with the isolation icon and its dates are
                // converted from UTC using the requested facility's id. All admissions in the list
                // therefore share one facility's local time.
                IList<AdmissionInfo> torsatraAdmissions = TORSATRAFactory.BedManagerQueryClient.FilterAdmissions(facilityUid, filterAdmissionCreationTime, isOnlyCurrentWaitingAdmission, isOnlyInHouseWaitingAdmission).Select(dcAI => DateTimeConverter.ConvertDateFromUTC(BMQueryTranslator.ToFacadeContract(dcAI, isolationIcon), facilityId)).ToList();

                // The facility record supplies the VistA site id, which the batched bed lookup
                // below needs.
                var facility = EISFactory.InstanceFromWCF.GetFacility(facilityId);
                // Only bed ids with a non-empty extension that is not the all-zero Guid string are
                // sent. Admissions without an assigned bed therefore add nothing to the batch, and
                // one call returns every bed needed for the loop.
                eisBeds = EISFactory.InstanceFromWCF.GetBeds(torsatraAdmissions.Select(bi => bi.RoomBedAssignedId).Where(ii => ii != null && !string.IsNullOrEmpty(ii.extension) && ii.extension != Guid.Empty.ToString()).ToList(), facility.VistaSite.Id);

                // Patient ids are rebuilt from the admission's separate root and extension
                // strings. An admission is skipped when either string is empty or when the
                // extension is the all-zero Guid string.
                List<II> patIds = torsatraAdmissions.Where(item => !string.IsNullOrEmpty(item.RootPatientId) && !string.IsNullOrEmpty(item.ExtensionPatientId) && item.ExtensionPatientId != Guid.Empty.ToString())
                    .Select(item => new II
                    {
                        root = item.RootPatientId,
                        extension = item.ExtensionPatientId
                    }).ToList();

                // Distinct removes repeated ids according to II's own equality before the single
                // batched patient call.
                IList<Patient> PatientDataList = EISFactory.InstanceFromWCF.GetPatientsByIds(patIds.Distinct().ToList());

                Bed bed = null;
                Patient patient = null;

                // The gender map turns a gender code into the first letter of its display name. A
                // code whose display name begins with F, for example, maps to "F".
                var genderVocabulary = FacadeManager.VocabularyInterface.GetVocabulary(Vocabulary.Gender);
                Dictionary<string, string> genders = new Dictionary<string, string>();
                genderVocabulary.ForEach(a => genders.Add(a.code, a.displayName.Substring(0, 1)));

                // Each admission is enriched in place, so the list returned below is the same
                // translated list with names, bed and gender filled in.
                foreach (AdmissionInfo admission in torsatraAdmissions)
                {
                    if (admission.RoomBedAssignedId != null)
                    {
                        // A bed matches only when both its root and its extension equal the
                        // admission's, ignoring case. When no bed matches, RoomBedAssigned keeps
                        // whatever value the translation gave it.
                        bed = eisBeds.Where(b => b.Id.extension.Equals(admission.RoomBedAssignedId.extension, StringComparison.InvariantCultureIgnoreCase) && b.Id.root.Equals(admission.RoomBedAssignedId.root, StringComparison.InvariantCultureIgnoreCase)).FirstOrDefault();
                        if (bed != null)
                        {
                            admission.RoomBedAssigned = bed.Name;
                        }
                    }

                    // The patient lookup compares against the admission's separate extension and
                    // root strings. Admissions left out of patIds therefore find no patient here,
                    // and they keep their translated fields.
                    patient = PatientDataList.Where(b => b.Id.extension.Equals(admission.ExtensionPatientId, StringComparison.InvariantCultureIgnoreCase) && b.Id.root.Equals(admission.RootPatientId, StringComparison.InvariantCultureIgnoreCase)).FirstOrDefault();

                    if (patient != null)
                    {
                        // The match ignores case, so this copies the root back in the casing the
                        // enterprise service uses.
                        admission.RootPatientId = patient.Id.root;
                        admission.PatientName = string.Format("{0}, {1}", patient.LastName, patient.FirstName);
                        // The gender is the one-letter value from the map, or an empty string when
                        // the patient has no gender or no gender code.
                        admission.Gender = (patient.Gender != null) && !string.IsNullOrEmpty(patient.Gender.code) ? genders[patient.Gender.code] : string.Empty;
                        // This short identifier joins the first letter of the last name to the
                        // last four characters of the SSN extension. A last name starting with K
                        // and an SSN ending in 1234 give "K1234".
                        admission.PatientLastFourDigitsOfSSN = string.Format("{0}{1}", patient.LastName.Substring(0, 1), patient.SSN.extension.Substring(patient.SSN.extension.Length - 4));
                    }
                }

                return torsatraAdmissions;
            }
            finally
            {
                if (CaldeRel.IsExitEnabled)
                {
                    CaldeRel.Exit(MethodInfo.GetCurrentMethod(), DateTime.UtcNow, started);
                }
            }
        }


        /// <summary>
        ///   Gets the Facilities list.
        /// </summary>
        /// <param name="facilities">The facilities items.</param>
        /// <returns>A string with the UID's.</returns>
        private string GetFacilitiesUids(IList<Facility> facilities)
        {
            // This helper uses the same tracing pattern as the public methods.
            DateTime started = DateTime.UtcNow;
            if (CaldeRel.IsEntryEnabled)
            {
                CaldeRel.Entry(MethodInfo.GetCurrentMethod(), started);
            }

            try
            {
                string facilitiesUid = string.Empty;
                // Every facility extension is followed by a semicolon, trailing one included. Two
                // facilities "a" and "b" give "a;b;", and an empty list gives an empty string.
                foreach (Facility facility in facilities)
                {
                    facilitiesUid = facilitiesUid + facility.Id.extension + ";";
                }

                return facilitiesUid;
            }
            finally
            {
                if (CaldeRel.IsExitEnabled)
                {
                    CaldeRel.Exit(MethodInfo.GetCurrentMethod(), DateTime.UtcNow, started);
                }
            }
        }


        /// <summary>
        /// Gets the scheduled patients in community hospitals.
        /// </summary>
        /// <param name="facility">The facility.</param>
        /// <returns>IList if transfers</returns>
        public IList<TransferInfo> GetPatientsInCommunityHospitals(Facility facility, Visn facilityVISN)
        {
            DateTime started = DateTime.UtcNow;
            if (CaldeRel.IsEntryEnabled)
            {
                CaldeRel.Entry(MethodInfo.GetCurrentMethod(), started);
            }

            try
            {
                // The facility id stays null when no facility or extension is given, and the null
                // is passed to the transfer filter as it is. Guid.Parse raises FormatException
                // when an extension is present but is not a Guid.
                Guid? facilityId = null;
                if (facility != null && facility.Id != null && !string.IsNullOrEmpty(facility.Id.extension))
                {
                    facilityId = Guid.Parse(facility.Id.extension);
                }
                // The VISN's facilities are loaded once and passed to every transfer translation,
                // so that facility details resolve without a call per transfer.
                List<Facility> eisFacilities = FacadeManager.EntityInterface.GetFacilitiesByVisn(facilityVISN.Id).ToList();

                // Each transfer's dates are converted using that transfer's own facility id, not a
                // shared one. Rows from different facilities can therefore end up in different
                // local times.
                List<TransferInfo> listTi = TORSATRAFactory.BedManagerQueryClient.FilterTransfers(facilityId, facilityVISN.Number).Select(dcTI => DateTimeConverter.ConvertDateFromUTC(BMQueryTranslator.ToFacadeContract(dcTI, eisFacilities), dcTI.FacilityId == null ? null : dcTI.FacilityId)).ToList();

                IList<Patient> PatientsInformation = new List<Patient>();

                // All patients are fetched in one batch. Transfers with a null or Guid.Empty
                // patient id are left out here, and the matching loop below skips a null
                // transfer.PatientId.
                PatientsInformation = EISFactory.InstanceFromWCF.GetPatientsByIds(listTi
                                    .Select(bi => bi.PatientId)
                                    .Where(ii => ii != null && !string.IsNullOrEmpty(ii.extension) && ii.extension != Guid.Empty.ToString())
                                    .ToList());

                foreach (TransferInfo transfer in listTi)
                {
                    // As in the waiting list, a patient matches on both root and extension,
                    // ignoring case. When nothing matches, the transfer keeps its translated name,
                    // rating and SSN.
                    Patient patient = transfer.PatientId == null ? null : PatientsInformation.Where(b => b.Id.extension.Equals(transfer.PatientId.extension, StringComparison.InvariantCultureIgnoreCase) && b.Id.root.Equals(transfer.PatientId.root, StringComparison.InvariantCultureIgnoreCase)).FirstOrDefault();

                    if (patient != null)
                    {
                        transfer.PatientName = string.Format("{0}, {1}", patient.LastName, patient.FirstName);
                        transfer.SCRating = patient.ServiceConnectedPercentage;
                        // The full SSN extension is kept here. The standard view below keeps only
                        // its last four characters.
                        transfer.SSN = patient.SSN.extension;
                    }
                }

                return listTi;
            }
            finally
            {
                if (CaldeRel.IsExitEnabled)
                {
                    CaldeRel.Exit(MethodInfo.GetCurrentMethod(), DateTime.UtcNow, started);
                }
            }
        }

        /// <summary>
        /// Gets the transfer by id.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <returns>Transfer</returns>
        public Transfer GetTransferById(II id, User user)
        {
            DateTime started = DateTime.UtcNow;

            if (CaldeRel.IsEntryEnabled)
            {
                CaldeRel.Entry(MethodInfo.GetCurrentMethod(), started);
            }

            try
            {
                TORSATRA.DataContracts.Transfer dcTransfer = TORSATRAFactory.BedManagerOperationsClient.GetTransfer(id);

                if (dcTransfer == null)
                {
                    throw new BedManagerFault(Resources.TORSATRA_TRANSFER_NOT_EXISTS);
                }

                var transfer = dcTransfer.ToFacadeContract();
                transfer = DateTimeConverter.ConvertDateFromUTC(transfer, transfer.FacilityFrom == null ? null : transfer.FacilityFrom.Id);

                if (transfer.FacilityFrom != null && transfer.FacilityFrom.Id != null)
                {
                    transfer.FacilityFrom = FacadeManager.EntityInterface.GetFacility(transfer.FacilityFrom.Id);
                }

                if (transfer.FacilityTo != null && transfer.FacilityTo.Id != null)
                {
                    transfer.FacilityTo = FacadeManager.EntityInterface.GetFacility(transfer.FacilityTo.Id);
                }

                if (transfer.PatientId != null)
                {
                    transfer.Patient = FacadeManager.EntityInterface.GetPatientById(transfer.PatientId, null);
                }

                return transfer;
            }
            finally
            {
                if (CaldeRel.IsExitEnabled)
                {
                    CaldeRel.Exit(MethodInfo.GetCurrentMethod(), DateTime.UtcNow, started);
                }
            }
        }
        /// <summary>
        /// Gets the scheduled patients in community hospitals.
        /// </summary>
        /// <returns>IList if transfers</returns>
        public IList<TransferInfo> GetPatientsInCommunityHospitalsStandardView(bool isDisplayOnlyNationalPatients, string regionCode, string VISNCode, CD specialty, bool isCurrentWaitingList, DateTime transferDateTime)
        {
            DateTime started = DateTime.UtcNow;
            if (CaldeRel.IsEntryEnabled)
            {
                CaldeRel.Entry(MethodInfo.GetCurrentMethod(), started);
            }

            try
            {
                IList<TransferInfo> listTi = new List<TransferInfo>();
                // The specialty's code and code system are passed as separate values, so the
                // specialty argument has to be non-null.
                IList<TORSATRA.DataContracts.PatientWaitingStandardView> listPatientWaitingStandardView = TORSATRAFactory.BedManagerQueryClient.FilterNationalPatientWaitingStandardView(isDisplayOnlyNationalPatients, regionCode, VISNCode, specialty.code, specialty.codeSystem, transferDateTime, isCurrentWaitingList);

                // When the query returns null or no rows, the empty list made above is returned,
                // and no vocabulary, time zone or patient lookups take place.
                if (listPatientWaitingStandardView != null && listPatientWaitingStandardView.Count > 0)
                {
                    // This map goes from a facility id extension to a time zone vocabulary code.
                    // Its case-insensitive comparer lets ids that differ only in case share one
                    // entry.
                    Dictionary<string, string> facilityTimeZoneCodes = new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase);
                    List<CD> timeZones = FacadeManager.VocabularyInterface.GetVocabulary(Vocabulary.TimeZones);
                    // Each distinct facility is resolved once. The ContainsKey check stops a
                    // second row for the same facility from repeating the time zone lookup, and it
                    // also stops the duplicate key that Add would reject.
                    foreach (var item in listPatientWaitingStandardView)
                    {
                        if (item.FacilityId != null && !string.IsNullOrEmpty(item.FacilityId.extension)
                            && item.FacilityId.extension != Guid.Empty.ToString()
                            && !facilityTimeZoneCodes.ContainsKey(item.FacilityId.extension))
                        {
                            // The facility's TimeZoneInfo Id is matched against each vocabulary
                            // entry's display name, ignoring case, and the entry's code is what
                            // gets stored.
                            facilityTimeZoneCodes.Add(item.FacilityId.extension, timeZones.Where(x => x.displayName.Equals(FacadeUtil.GetFacilityTimeZoneInfoByFacilityId(item.FacilityId).Id, StringComparison.InvariantCultureIgnoreCase)).FirstOrDefault().code);
                        }
                    }
                    // Translation and UTC conversion happen in one pass. Each row is converted
                    // using its own facility id, or with null when it has none.
                    listTi = listPatientWaitingStandardView.Select(dcTI => DateTimeConverter.ConvertDateFromUTC(BMQueryTranslator.ToFacadeContract(dcTI), dcTI.FacilityId == null ? null : dcTI.FacilityId)).ToList();

                    IList<Patient> PatientsInformation = new List<Patient>();

                    // Patient ids that are null, empty or the all-zero Guid string are left out of
                    // the batch. A null PatientId is handled in the loop instead.
                    PatientsInformation = EISFactory.InstanceFromWCF.GetPatientsByIds(listTi
                                        .Select(bi => bi.PatientId)
                                        .Where(ii => ii != null && !string.IsNullOrEmpty(ii.extension) && ii.extension != Guid.Empty.ToString())
                                        .ToList());

                    foreach (TransferInfo transfer in listTi)
                    {
                        // The time zone code comes from the facility the patient is leaving. A
                        // transfer whose source facility was never added to the map keeps its
                        // translated FacilityTimeZoneCode.
                        if (transfer.FacilityFrom != null && transfer.FacilityFrom.Id != null && facilityTimeZoneCodes.ContainsKey(transfer.FacilityFrom.Id.extension))
                        {
                            transfer.FacilityTimeZoneCode = facilityTimeZoneCodes[transfer.FacilityFrom.Id.extension];
                        }
                        Patient patient = transfer.PatientId == null ? null : PatientsInformation.Where(b => b.Id.extension.Equals(transfer.PatientId.extension, StringComparison.InvariantCultureIgnoreCase) && b.Id.root.Equals(transfer.PatientId.root, StringComparison.InvariantCultureIgnoreCase)).FirstOrDefault();

                        if (patient != null)
                        {
                            transfer.PatientName = string.Format("{0}, {1}", patient.LastName, patient.FirstName);
                            transfer.SCRating = patient.ServiceConnectedPercentage;
                            // Only the last four characters of the SSN extension are kept here. An
                            // extension "123-45-6789" gives "6789".
                            transfer.SSN = patient.SSN.extension.Substring(patient.SSN.extension.Length - 4);
                        }
                    }
                }
                return listTi;
            }
            finally
            {
                if (CaldeRel.IsExitEnabled)
                {
                    CaldeRel.Exit(MethodInfo.GetCurrentMethod(), DateTime.UtcNow, started);
                }
            }
        }


        /// <summary>
        /// Gets the scheduled patients in community hospitals.
        /// </summary>
        /// <returns>IList if transfers</returns>
        public IList<DateView> GetPatientsInCommunityHospitalsDateView(bool isDisplayOnlyNationalPatients, string regionCode, string VISNCode, CD specialty, bool isCurrentWaitingList, DateTime transferDateTime)
        {
            DateTime started = DateTime.UtcNow;
            if (CaldeRel.IsEntryEnabled)
            {
                CaldeRel.Entry(MethodInfo.GetCurrentMethod(), started);
            }

            try
            {
                IList<DateView> listTi = new List<DateView>();
                // This method makes the same kind of query as the standard view, but each row has
                // both a source facility and an admission facility, and both need a time zone
                // code.
                IList<TORSATRA.DataContracts.PatientWaitingDateView> listPatientWaitingDateView = TORSATRAFactory.BedManagerQueryClient.FilterNationalPatientWaitingDateView(isDisplayOnlyNationalPatients, regionCode, VISNCode, specialty.code, specialty.codeSystem, transferDateTime, isCurrentWaitingList);

                if (listPatientWaitingDateView != null && listPatientWaitingDateView.Count > 0)
                {
                    Dictionary<string, string> facilityTimeZoneCodes = new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase);
                    List<CD> timeZones = FacadeManager.VocabularyInterface.GetVocabulary(Vocabulary.TimeZones);
                    // Both the row's facility and its admission facility are added to the time
                    // zone map under the same once-per-facility rule, so a facility that shows up
                    // in either role is resolved a single time.
                    foreach (var item in listPatientWaitingDateView)
                    {
                        if (item.FacilityId != null && !string.IsNullOrEmpty(item.FacilityId.extension)
                            && item.FacilityId.extension != Guid.Empty.ToString()
                            && !facilityTimeZoneCodes.ContainsKey(item.FacilityId.extension))
                        {
                            facilityTimeZoneCodes.Add(item.FacilityId.extension, timeZones.Where(x => x.displayName.Equals(FacadeUtil.GetFacilityTimeZoneInfoByFacilityId(item.FacilityId).Id, StringComparison.InvariantCultureIgnoreCase)).FirstOrDefault().code);
                        }

                        if (item.AdmissionFacilityId != null && !string.IsNullOrEmpty(item.AdmissionFacilityId.extension)
                            && item.AdmissionFacilityId.extension != Guid.Empty.ToString()
                            && !facilityTimeZoneCodes.ContainsKey(item.AdmissionFacilityId.extension))
                        {
                            facilityTimeZoneCodes.Add(item.AdmissionFacilityId.extension, timeZones.Where(x => x.displayName.Equals(FacadeUtil.GetFacilityTimeZoneInfoByFacilityId(item.AdmissionFacilityId).Id, StringComparison.InvariantCultureIgnoreCase)).FirstOrDefault().code);
                        }
                    }
                    // Every facility is loaded, not only one VISN's, because the admission
                    // facility of a row can lie anywhere.
                    List<Facility> eisFacilities = FacadeManager.EntityInterface.GetFacilities().ToList();

                    listTi = listPatientWaitingDateView.Select(dcDV => BMQueryTranslator.ToFacadeContract(dcDV, eisFacilities)).ToList();

                    List<DateView> datesViewList = new List<DateView>();
                    // DispositionDate is a DateTime value, so each snapshot keeps the translated
                    // UTC value even after the conversion on the next step. FacilityTo is captured
                    // with it so the date can later be converted in the destination's time zone.
                    listTi.ToList().ForEach(item => datesViewList.Add(new DateView { DispositionDate = item.DispositionDate, FacilityTo = item.FacilityTo }));

                    // All other dates on each row are converted using the source facility's id.
                    listTi = listTi.Select(dcDV => DateTimeConverter.ConvertDateFromUTC(dcDV, dcDV.FacilityFrom == null ? null : dcDV.FacilityFrom.Id)).ToList();

                    // The disposition dates are converted separately, using the destination
                    // facility's id, since the disposition takes place at the receiving facility.
                    datesViewList = datesViewList.Select(dcDV => DateTimeConverter.ConvertDateFromUTC(dcDV, dcDV.FacilityTo == null ? null : dcDV.FacilityTo.Id)).ToList();

                    // Both lists come from listTi in the same order, so index i refers to the same
                    // row in each. This copy overwrites the disposition date from the
                    // source-facility conversion with the one converted for the destination
                    // facility.
                    for (int i = 0; i < listTi.Count; i++)
                    {
                        listTi[i].DispositionDate = datesViewList[i].DispositionDate;
                    }

                    IList<Patient> PatientsInformation = new List<Patient>();

                    PatientsInformation = EISFactory.InstanceFromWCF.GetPatientsByIds(listTi
                                        .Select(bi => bi.PatientId)
                                        .Where(ii => ii != null && !string.IsNullOrEmpty(ii.extension) && ii.extension != Guid.Empty.ToString())
                                        .ToList());

                    foreach (DateView dv in listTi)
                    {
                        // The dictionary uses a case-insensitive comparer. ContainsKey and the
                        // lowered-key lookup below therefore find the same entry whatever the id's
                        // case.
                        if (dv.FacilityFrom != null && dv.FacilityFrom.Id != null && facilityTimeZoneCodes.ContainsKey(dv.FacilityFrom.Id.extension))
                        {
                            dv.FacilityFromTimeZoneCode = facilityTimeZoneCodes[dv.FacilityFrom.Id.extension.ToLower()];
                        }
                        // The destination facility's code is set separately, so a row can carry
                        // two different time zone codes.
                        if (dv.FacilityTo != null && dv.FacilityTo.Id != null && facilityTimeZoneCodes.ContainsKey(dv.FacilityTo.Id.extension))
                        {
                            dv.FacilityToTimeZoneCode = facilityTimeZoneCodes[dv.FacilityTo.Id.extension.ToLower()];
                        }
                        Patient patient = dv.PatientId == null ? null : PatientsInformation.Where(b => b.Id.extension.Equals(dv.PatientId.extension, StringComparison.InvariantCultureIgnoreCase) && b.Id.root.Equals(dv.PatientId.root, StringComparison.InvariantCultureIgnoreCase)).FirstOrDefault();

                        if (patient != null)
                        {
                            dv.PatientName = string.Format("{0}, {1}", patient.LastName, patient.FirstName);
                            // The date view keeps the full SSN extension, not the last four
                            // characters.
                            dv.PatientSSN = patient.SSN.extension;
                        }
                    }
                }
                return listTi;
            }
            finally
            {
                if (CaldeRel.IsExitEnabled)
                {
                    CaldeRel.Exit(MethodInfo.GetCurrentMethod(), DateTime.UtcNow, started);
                }
            }
        }

        /// <summary>
        /// Gets the waiting list item.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <returns>Admission</returns>
        public WaitingListItem GetWaitingListItem(II id, User user)
        {
            DateTime started = DateTime.UtcNow;
            if (CaldeRel.IsEntryEnabled)
            {
                CaldeRel.Entry(MethodInfo.GetCurrentMethod(), started);
            }

            try
            {
                // This overload looks the item up by id and passes no patient UID. The overload
                // further down does the opposite.
                DataContracts.WaitingListItem dcAI = TORSATRAFactory.BedManagerOperationsClient.GetWaitingListItem(id, null);

                // A missing item is reported as a BedManagerFault, not as a null return, so
                // callers always receive an item or an exception.
                if (dcAI == null)
                {
                    throw new BedManagerFault(Resources.TORSATRA_ADMISSION_NOT_EXISTS);
                }

                Facility facility = null;
                Patient patient = null;
                Bed bed = null;
                // Facility, patient and requested bed are each looked up only when the service
                // item carries their id. Otherwise they are passed as null into the translation.
                if (dcAI.FacilityId != null)
                {
                    facility = FacadeManager.EntityInterface.GetFacility(dcAI.FacilityId);
                }

                if (dcAI.PatientId != null)
                {
                    patient = FacadeManager.EntityInterface.GetPatientById(dcAI.PatientId, null);
                }

                if (dcAI.RequestedBedId != null)
                {
                    // The bed is resolved within the calling user's VistA site, so the user has to
                    // have a site.
                    bed = EISFactory.InstanceFromWCF.GetBed(dcAI.RequestedBedId, user.VistaSite.Id);
                }

                WaitingListItem waitingListItem = dcAI.ToFacadeContract(facility, patient, bed);
                // Dates are converted to the calling user's facility time, not to the item's own
                // facility time.
                waitingListItem = DateTimeConverter.ConvertDateFromUTC(waitingListItem, user.Facility.Id);

                return waitingListItem;
            }
            finally
            {
                if (CaldeRel.IsExitEnabled)
                {
                    CaldeRel.Exit(MethodInfo.GetCurrentMethod(), DateTime.UtcNow, started);
                }
            }
        }

        /// <summary>
        /// Gets the patient location.
        /// </summary>
        /// <returns>PatientLocation</returns>
        public PatientLocation GetPatientLocation(II patientId, II vistaSiteId)
        {
            DateTime started = DateTime.UtcNow;
            if (CaldeRel.IsEntryEnabled)
            {
                CaldeRel.Entry(MethodInfo.GetCurrentMethod(), started);
            }

            try
            {
                // Only the bed and ward ids come from the bed manager. The full bed and ward
                // records come from the enterprise service.
                DataContracts.PatientLocation patientLocation = TORSATRAFactory.BedManagerOperationsClient.GetPatientLocation(patientId);

                if (patientLocation == null)
                {
                    // A patient without a known location gives null, not an empty location object.
                    return null;
                }


                // Bed and ward are resolved on their own, so one may be present while the other is
                // null. The bed lookup is scoped to the given VistA site.
                return new PatientLocation
                {
                    CurrentAdmissionBed = patientLocation.CurrentAdmissionBedId != null ? EISFactory.InstanceFromWCF.GetBed(patientLocation.CurrentAdmissionBedId, vistaSiteId) : null,
                    CurrentAdmissionWard = patientLocation.CurrentAdmissionWardId != null ? EISFactory.InstanceFromWCF.GetWard(patientLocation.CurrentAdmissionWardId) : null
                };
            }
            finally
            {
                if (CaldeRel.IsExitEnabled)
                {
                    CaldeRel.Exit(MethodInfo.GetCurrentMethod(), DateTime.UtcNow, started);
                }
            }
        }

        /// <summary>
        /// Modifies the waiting list item.
        /// </summary>
        public void ModifyWaitingListItem(WaitingListItem waitingListItem, Facility facility)
        {
            DateTime started = DateTime.UtcNow;
            if (CaldeRel.IsEntryEnabled)
            {
                CaldeRel.Entry(MethodInfo.GetCurrentMethod(), started);
            }

            try
            {
                // Local dates on the item are changed to UTC using the facility's time zone before
                // the item is turned into a data contract. The return value is not kept, so the
                // data contract sees only the changes made to waitingListItem itself. This order
                // matters: translating first would send local times to the service.
                DateTimeConverter.ConvertDateToUTC(waitingListItem, facility.Id);
                DataContracts.WaitingListItem dcWaitingListItem = waitingListItem.ToDataContract();
                TORSATRAFactory.BedManagerOperationsClient.UpdateWaitingListItem(dcWaitingListItem);
            }
            finally
            {
                if (CaldeRel.IsExitEnabled)
                {
                    CaldeRel.Exit(MethodInfo.GetCurrentMethod(), DateTime.UtcNow, started);
                }
            }
        }

        /// <summary>
        /// Gets the last act.
        /// </summary>
        /// <param name="patientSSN">The patient SSN.</param>
        /// <param name="actType">Type of the act.</param>
        /// <param name="vistaSiteNumber">The vista site number.</param>
        /// <returns>Act</returns>
        public Act GetLastAct(string patientSSN, TORSATRA.Utils.ActType actType, string vistaSiteNumber)
        {
            DateTime started = DateTime.UtcNow;
            if (CaldeRel.IsEntryEnabled)
            {
                CaldeRel.Entry(MethodInfo.GetCurrentMethod(), started);
            }

            try
            {
                string localSSN = patientSSN;
                // A bare nine-character SSN is changed into the dashed form before the lookup.
                // "123456789" becomes "123-456789" after the first insert and "123-45-6789" after
                // the second, because the first dash moves every later index along by one. Any
                // other length is sent as it is.
                if (patientSSN.Length == 9)
                {
                    localSSN = patientSSN.Insert(3, "-").Insert(6, "-");
                }

                // The patient is looked up by an II with root "SSN" and the formatted SSN as its
                // extension.
                Patient patient = EISFactory.InstanceFromWCF.GetPatientBySsn(new II { root = "SSN", extension = localSSN });

                // An unknown patient gives null, and no facility or act query is made.
                if (patient == null)
                {
                    return null;
                }

                // The site number may match several facilities. When it matches none, the method
                // returns null.
                IList<Facility> facilities = EISFactory.InstanceFromWCF.GetFacilitiesBySiteNumber(vistaSiteNumber);

                if (facilities == null || facilities.Count == 0)
                {
                    return null;
                }

                // Only the first facility's VistA site is used, since all facilities returned for
                // one site number are queried by that site.
                return TORSATRAFactory.BedManagerQueryClientFromWCF.GetLastAct(patient.Id, actType, facilities[0].VistaSite.Id).ToFacadeContract();
            }
            finally
            {
                if (CaldeRel.IsExitEnabled)
                {
                    CaldeRel.Exit(MethodInfo.GetCurrentMethod(), DateTime.UtcNow, started);
                }
            }
        }

        /// <summary>
        /// Gets the patient waiting count.
        /// </summary>
        /// <param name="facilityId">The facility id.</param>
        /// <param name="vistaSiteId">The vista site id.</param>
        /// <param name="vistaDivisionCode">The vista division code.</param>
        /// <returns>PatientWaitingCount</returns>
        public PatientWaitingCount GetPatientWaitingCount(II facilityId, II vistaSiteId, string vistaDivisionCode, int timeZoneOffset)
        {
            DateTime started = DateTime.UtcNow;
            if (CaldeRel.IsEntryEnabled)
            {
                CaldeRel.Entry(MethodInfo.GetCurrentMethod(), started);
            }

            try
            {
                // Both id extensions have to parse as Guids, otherwise Guid.Parse raises
                // FormatException before the query runs. The time zone offset is passed to the
                // query unchanged.
                DataContracts.PatientWaitingCount dcPatientWaitingCount = TORSATRAFactory.BedManagerQueryClient.GetPatientsWaitingCount(Guid.Parse(facilityId.extension), Guid.Parse(vistaSiteId.extension), vistaDivisionCode, timeZoneOffset);

                // Only the waiting list and scheduled admission counts are copied into the facade
                // contract.
                return new PatientWaitingCount
                {
                    WaitingListCount = dcPatientWaitingCount.WaitingListCount,
                    ScheduledAdmissionsCount = dcPatientWaitingCount.ScheduledAdmissionsCount
                };
            }
            finally
            {
                if (CaldeRel.IsExitEnabled)
                {
                    CaldeRel.Exit(MethodInfo.GetCurrentMethod(), DateTime.UtcNow, started);
                }
            }
        }

        /// <summary>
        /// Gets the waiting list report.
        /// </summary>
        /// <param name="facilityId">The facility id.</param>
        /// <param name="filterBy">The filter by.</param>
        /// <param name="filterPatientName">Name of the filter patient.</param>
        /// <param name="filterGender">The filter gender.</param>
        /// <returns></returns>
        public List<WaitingListReport> GetWaitingListReport(II facilityId, string filterBy, string filterPatientName, string filterGender)
        {
            DateTime started = DateTime.UtcNow;
            if (CaldeRel.IsEntryEnabled)
            {
                CaldeRel.Entry(MethodInfo.GetCurrentMethod(), started);
            }

            try
            {
                List<WaitingListReport> facilityWaitingList = new List<WaitingListReport>();
                // The facility extension is parsed as a Guid for the query, and every report row's
                // dates are converted using that same facility id.
                List<TORSATRA.DataContracts.WaitingListReport> facilityWaitingListQuery = TORSATRAFactory.BedManagerQueryClient.FilterWaitingListReport(Guid.Parse(facilityId.extension), filterBy);
                List<WaitingListReport> torsatraWaitingList = facilityWaitingListQuery.Select(dcAI => DateTimeConverter.ConvertDateFromUTC(BMQueryTranslator.ToFacadeContract(dcAI), facilityId)).ToList();


                IList<Bed> eisBeds = new List<Bed>();
                IList<Patient> PatientDataList = new List<Patient>();

                // As in the waiting list, the facility record provides the VistA site id for the
                // batched bed lookup.
                var facility = EISFactory.InstanceFromWCF.GetFacility(facilityId);

                eisBeds = EISFactory.InstanceFromWCF.GetBeds(torsatraWaitingList.Select(bi => bi.RoomBedAssignedId).Where(ii => ii != null && !string.IsNullOrEmpty(ii.extension) && ii.extension != Guid.Empty.ToString()).ToList(), facility.VistaSite.Id);

                // Unlike the admission lists, this batch uses the row's PatientId directly, and it
                // skips null, empty and all-zero Guid ids.
                PatientDataList = EISFactory.InstanceFromWCF.GetPatientsByIds(torsatraWaitingList.Select(bi => bi.PatientId).Where(ii => ii != null && !string.IsNullOrEmpty(ii.extension) && ii.extension != Guid.Empty.ToString()).ToList());

                string filterPatientLastName = null, filterPatientFirstName = null;
                // A name filter with a comma is split into a last name before the first comma and
                // a first name after it, each trimmed. "Ab, Cd" gives last name "Ab" and first
                // name "Cd". A filter without a comma leaves both parts null.
                if (!string.IsNullOrEmpty(filterPatientName) && filterPatientName.Contains(","))
                {
                    filterPatientLastName = filterPatientName.Substring(0, filterPatientName.IndexOf(",")).Trim();
                    filterPatientFirstName = filterPatientName.Substring(filterPatientName.IndexOf(",") + 1).Trim();
                }


                // Rows are gathered into a new list, not enriched in place, so the name and gender
                // filters can leave rows out.
                foreach (WaitingListReport item in torsatraWaitingList)
                {
                    if (item.RoomBedAssignedId != null)
                    {
                        Bed bed = eisBeds.Where(b => b.Id.extension.Equals(item.RoomBedAssignedId.extension, StringComparison.InvariantCultureIgnoreCase) && b.Id.root.Equals(item.RoomBedAssignedId.root, StringComparison.InvariantCultureIgnoreCase)).FirstOrDefault();
                        if (bed != null)
                        {
                            item.RoomBedAssigned = bed.Name;
                        }
                    }

                    Patient patient = item.PatientId == null ? null : PatientDataList.Where(b => b.Id.extension.Equals(item.PatientId.extension, StringComparison.InvariantCultureIgnoreCase) && b.Id.root.Equals(item.PatientId.root, StringComparison.InvariantCultureIgnoreCase)).FirstOrDefault();

                    // The name filter is applied only when the row has a matched patient. A row
                    // without a patient passes it, yet it is still left out at the end.
                    if (!string.IsNullOrEmpty(filterPatientName) && patient != null)
                    {
                        if (!filterPatientName.Contains(","))
                        {
                            // Without a comma, the filter text has to appear in either the last
                            // name or the first name. string.Contains compares ordinally, so case
                            // must match.
                            if (!(patient.LastName.Contains(filterPatientName) || patient.FirstName.Contains(filterPatientName)))
                            {
                                continue;
                            }
                        }
                        else
                        {
                            // With a comma, both parts have to match: the last-name part within
                            // the last name and the first-name part within the first name. The
                            // comparison is case-sensitive.
                            if (!(patient.LastName.Contains(filterPatientLastName) && patient.FirstName.Contains(filterPatientFirstName)))
                            {
                                continue;
                            }
                        }
                    }

                    // Only the filter's first character is compared with the patient's gender
                    // code, so "F" and any longer text starting with F filter the same way. A
                    // patient with no gender is not filtered out by this test.
                    if (!string.IsNullOrEmpty(filterGender) && patient != null && patient.Gender != null)
                    {
                        if (patient.Gender.code != filterGender.Substring(0, 1))
                        {
                            continue;
                        }
                    }

                    // A row reaches the report only when it has a matched patient. Rows whose
                    // patient id was skipped or not found never appear.
                    if (patient != null)
                    {
                        item.PatientGender = patient.Gender != null ? BMQueryTranslator.GetDisplayName(patient.Gender) : string.Empty;
                        // The display name is last name, a comma, first name, and then the last
                        // four characters of the SSN, with no spaces between them. Last name "Ab",
                        // first name "Cd" and SSN ending 6789 give "Ab,Cd6789".
                        item.PatientName = string.Format("{0}{1}{2}{3}", patient.LastName, ",", patient.FirstName, patient.SSN.extension.Substring(patient.SSN.extension.Length - 4));
                        facilityWaitingList.Add(item);
                    }
                }

                return facilityWaitingList;
            }
            finally
            {
                if (CaldeRel.IsExitEnabled)
                {
                    CaldeRel.Exit(MethodInfo.GetCurrentMethod(), DateTime.UtcNow, started);
                }
            }
        }

        /// <summary>
        /// Gets the evacuation patients.
        /// </summary>
        /// <param name="facilityId">The facility id.</param>
        /// <param name="wardList">The ward list.</param>
        /// <returns></returns>
        public IList<EvacuationPatient> GetEvacuationPatients(II facilityId, string wardList)
        {
            DateTime started = DateTime.UtcNow;
            if (CaldeRel.IsEntryEnabled)
            {
                CaldeRel.Entry(MethodInfo.GetCurrentMethod(), started);
            }

            try
            {
                FacadeManager.EntityInterface.GetFacility(facilityId);

                // The ward list string is passed to the query unchanged, and each result is
                // translated with no date conversion.
                IList<EvacuationPatient> evacuationPatients = TORSATRAFactory.BedManagerQueryClientFromWCF.GetEvacuationPatients(wardList, facilityId).Select(dcEP => dcEP.ToFacadeContract()).ToList();

                IList<Patient> PatientDataList = new List<Patient>();

                PatientDataList = EISFactory.InstanceFromWCF.GetPatientsByIds(evacuationPatients.Select(bi => bi.PatientId).Where(ii => ii != null && !string.IsNullOrEmpty(ii.extension) && ii.extension != Guid.Empty.ToString()).ToList());

                foreach (EvacuationPatient patient in evacuationPatients)
                {
                    // The matched enterprise patient is attached to the row. Rows with no match
                    // keep the Patient value the translation set.
                    Patient ePatient = patient.PatientId == null ? null : PatientDataList.Where(b => b.Id.extension.Equals(patient.PatientId.extension, StringComparison.InvariantCultureIgnoreCase) && b.Id.root.Equals(patient.PatientId.root, StringComparison.InvariantCultureIgnoreCase)).FirstOrDefault();
                    if (ePatient != null)
                    {
                        patient.Patient = ePatient;
                    }
                }
                return evacuationPatients;
            }
            finally
            {
                if (CaldeRel.IsExitEnabled)
                {
                    CaldeRel.Exit(MethodInfo.GetCurrentMethod(), DateTime.UtcNow, started);
                }
            }
        }


        /// <summary>
        /// Gets the waiting list item.
        /// </summary>
        /// <param name="waitingListItemId">The waiting list item id.</param>
        /// <param name="patientUid"> Patient UID. </param>
        /// <returns></returns>
        /// <exception cref="BedManagerFault"></exception>
        public WaitingListItem GetWaitingListItem(II waitingListItemId, string patientUid)
        {
            DateTime started = DateTime.UtcNow;

            if (CaldeRel.IsEntryEnabled)
            {
                CaldeRel.Entry(MethodInfo.GetCurrentMethod(), started);
            }

            try
            {
                // This overload looks the item up by patient UID and passes no id.
                DataContracts.WaitingListItem dcAI = TORSATRAFactory.BedManagerOperationsClient.GetWaitingListItem(null, patientUid);

                if (dcAI == null)
                {
                    throw new BedManagerFault(Resources.TORSATRA_ADMISSION_NOT_EXISTS);
                }

                Facility facility = null;
                Patient patient = null;
                Bed bed = null;
                if (dcAI.FacilityId != null)
                {
                    facility = FacadeManager.EntityInterface.GetFacility(dcAI.FacilityId);
                }

                if (dcAI.PatientId != null)
                {
                    patient = FacadeManager.EntityInterface.GetPatientById(dcAI.PatientId, null);
                }

                if (dcAI.RequestedBedId != null)
                {
                    // In this overload the bed is resolved within the VistA site recorded on the
                    // item, not a user's site.
                    bed = EISFactory.InstanceFromWCF.GetBed(dcAI.RequestedBedId, dcAI.VistaSiteId);
                }

                WaitingListItem waitingListItem = dcAI.ToFacadeContract(facility, patient, bed);
                // Dates are converted to the facility of the current user profile, so this
                // overload needs a profile with a facility.
                waitingListItem = DateTimeConverter.ConvertDateFromUTC(waitingListItem, FacadeManager.UserInterface.GetProfile().Facility.Id);

                return waitingListItem;
            }
            finally
            {
                if (CaldeRel.IsExitEnabled)
                {
                    CaldeRel.Exit(MethodInfo.GetCurrentMethod(), DateTime.UtcNow, started);
                }
            }
        }

        /// <summary>
        /// Collects the data for a home page from one bed manager call, which fills four out
        /// values. From it the method computes one occupancy percentage for the facility, reduces
        /// the new-event total by the event types of modules that are not in use, and enriches the
        /// waiting admissions exactly as GetWaitingList does. It returns nothing itself;
        /// bpLastRunDate is assigned straight from the service call.
        /// </summary>
        public void GetHomePageTORSATRAData(II vistaSiteId, II facilityId, string wardIdList, List<Module> flags, int timeZoneMinutesOffset, DateTime filterAdmissionCreationTime, bool isOnlyCurrentWaitingAdmission, bool isOnlyInHouseWaitingAdmission, IList<DataRetrievalMethod> retrievalMethods, IList<TORSATRA.VistaIntegration.FacadeContracts.Admin.VistaDataType> dataTypes, IList<JobStatus> status, out List<BedOccupancyCount> bedOccupancylist, out int newEventsCount, out List<AdmissionInfo> facilityWaitingList, out DateTime? bpLastRunDate)
        {
            DateTime started = DateTime.UtcNow;

            if (CaldeRel.IsEntryEnabled)
            {
                CaldeRel.Entry(MethodInfo.GetCurrentMethod(), started);
            }

            try
            {
                List<TORSATRA.DataContracts.BedOccupancyCount> torsatraOccupancyCount = new List<TORSATRA.DataContracts.BedOccupancyCount>();
                List<TORSATRA.DataContracts.NewEvent> newEvents = new List<TORSATRA.DataContracts.NewEvent>();
                List<TORSATRA.DataContracts.AdmissionInfo> admissionsList = new List<TORSATRA.DataContracts.AdmissionInfo>();

                // The explicit type arguments make each facade VistaDataType pass through an
                // implicit conversion into the service's VistaDataType. The four out lists replace
                // the empty lists made above.
                TORSATRAFactory.BedManagerQueryClient.GetHomePageTORSATRAData(Guid.Parse(facilityId.extension), vistaSiteId.extension, wardIdList, timeZoneMinutesOffset, filterAdmissionCreationTime, isOnlyCurrentWaitingAdmission, isOnlyInHouseWaitingAdmission, retrievalMethods, dataTypes.Select<TORSATRA.VistaIntegration.FacadeContracts.Admin.VistaDataType, VistaDataType>(vdt => vdt).ToList(), status, out torsatraOccupancyCount, out newEvents, out admissionsList, out  bpLastRunDate);

                int bedsTotalCount = 0;
                int bedsTotalOccupiedCount = 0;
                int bedsTotalUnavailableCount = 0;

                // Beds are collected across every division of the facility, one call per division,
                // scoped to the given VistA site.
                IList<Division> divisionsDetails = EISFactory.InstanceFromWCF.GetDivisions(facilityId).ToList();

                List<Bed> allBeds = new List<Bed>();

                foreach (Division division in divisionsDetails)
                {
                    allBeds.AddRange(EISFactory.InstanceFromWCF.GetBedsInDivision(division.Id, vistaSiteId));
                }

                // Distinct drops repeated beds according to Bed's own equality, since a bed may be
                // returned under more than one division.
                allBeds = allBeds.Distinct().ToList();

                bedsTotalCount = allBeds.Count();
                // A bed counts as occupied when its id extension appears, ignoring case, among the
                // occupancy rows marked occupied. The unavailable count on the next line uses the
                // same rule with the unavailable flag.
                bedsTotalOccupiedCount = allBeds.Where(bed => torsatraOccupancyCount.Where(bedOccupacyInfo => bedOccupacyInfo.IsOccupiedBed).Select(bedOccupacyInfo => bedOccupacyInfo.BedId.extension).Contains(bed.Id.extension, StringComparer.InvariantCultureIgnoreCase)).Count();
                bedsTotalUnavailableCount = allBeds.Where(bed => torsatraOccupancyCount.Where(bedOccupacyInfo => bedOccupacyInfo.IsUnavailableBed).Select(bedOccupacyInfo => bedOccupacyInfo.BedId.extension).Contains(bed.Id.extension, StringComparer.InvariantCultureIgnoreCase)).Count();

                bedOccupancylist = new List<BedOccupancyCount>();
                // Occupancy is occupied beds over available beds, truncated to a whole percent.
                // With 40 beds, 4 unavailable and 27 occupied, 27 / 36 * 100 = 75. With 10
                // occupied it is 27.7, truncated to 27. When no beds are available, the percentage
                // is 0 and the division by zero is avoided.
                bedOccupancylist.Add(new BedOccupancyCount
                {
                    FacilityId = facilityId,
                    OccupancyPercent = (bedsTotalCount - bedsTotalUnavailableCount) > 0 ? ((int)((double)bedsTotalOccupiedCount / (double)(bedsTotalCount - bedsTotalUnavailableCount) * 100)) : 0
                });

                // The starting count is the TotalCount carried on the first event row.
                newEventsCount = newEvents[0].TotalCount;

                // For every module whose CurrentlyInUse code equals "No", ignoring case, the
                // counts of its event types are taken off the total. With a total of 20 and
                // ADM_ORD switched off with 5 admission order events, the count becomes 15. Module
                // codes not listed leave the count unchanged.
                foreach (Module module in flags)
                {
                    switch (module.Code)
                    {
                        // An unused admission order module removes the AdmissionOrderAdded events.
                        case "ADM_ORD":
                            if (module.CurrentlyInUse.code.Equals("No", StringComparison.InvariantCultureIgnoreCase))
                            {
                                newEventsCount = newEventsCount - newEvents.Where(a => a.EventName == NewEvent.AdmissionOrderAdded).FirstOrDefault().EventCount;
                            }
                            break;
                        // An unused anticipated discharge module removes the
                        // DischargeOrdersCancelled events.
                        case "ANTIC_DISCH":
                            if (module.CurrentlyInUse.code.Equals("No", StringComparison.InvariantCultureIgnoreCase))
                            {
                                newEventsCount = newEventsCount - newEvents.Where(a => a.EventName == NewEvent.DischargeOrdersCancelled).FirstOrDefault().EventCount;
                            }
                            break;
                        // An unused discharge order module removes the DischargeOrdersAdded
                        // events.
                        case "DISCH_ORD":
                            if (module.CurrentlyInUse.code.Equals("No", StringComparison.InvariantCultureIgnoreCase))
                            {
                                newEventsCount = newEventsCount - newEvents.Where(a => a.EventName == NewEvent.DischargeOrdersAdded).FirstOrDefault().EventCount;
                            }
                            break;
                        // An unused transfer order module removes the TransferOrderAdded events.
                        case "TRSF_ORD":
                            if (module.CurrentlyInUse.code.Equals("No", StringComparison.InvariantCultureIgnoreCase))
                            {
                                newEventsCount = newEventsCount - newEvents.Where(a => a.EventName == NewEvent.TransferOrderAdded).FirstOrDefault().EventCount;
                            }
                            break;
                        // An unused discharge appointment module removes the Appointment events.
                        case "DISCH_APP":
                            if (module.CurrentlyInUse.code.Equals("No", StringComparison.InvariantCultureIgnoreCase))
                            {
                                newEventsCount = newEventsCount - newEvents.Where(a => a.EventName == NewEvent.Appointment).FirstOrDefault().EventCount;
                            }
                            break;
                        // An unused bed cleaning module removes three event types: cleaning
                        // requested, completed and cancelled.
                        case "BED_CLN":
                            if (module.CurrentlyInUse.code.Equals("No", StringComparison.InvariantCultureIgnoreCase))
                            {
                                newEventsCount = newEventsCount - newEvents.Where(a => a.EventName == NewEvent.BedCleaningRequest).FirstOrDefault().EventCount;
                                newEventsCount = newEventsCount - newEvents.Where(a => a.EventName == NewEvent.BedCleaningComplete).FirstOrDefault().EventCount;
                                newEventsCount = newEventsCount - newEvents.Where(a => a.EventName == NewEvent.BedCleaningCancelled).FirstOrDefault().EventCount;
                            }
                            break;
                        default:
                            break;
                    }
                }

                IconInfo isolationIcon = FacadeManager.IconInterface.GetIconByCode("BED_ISOLATION");

                Bed assignedBed = null;

                // From here on, the waiting admissions are enriched the same way GetWaitingList
                // does it. Changes to that matching logic belong in both places.
                List<AdmissionInfo> torsatraAdmissions = admissionsList.Select(dcAI => DateTimeConverter.ConvertDateFromUTC(BMQueryTranslator.ToFacadeContract(dcAI, isolationIcon), facilityId)).ToList();

                var facility = EISFactory.InstanceFromWCF.GetFacility(facilityId);

                // Only real bed ids are batched, leaving out null, empty and all-zero Guid
                // extensions, and the lookup uses the facility's VistA site.
                IList<Bed> eisBeds = EISFactory.InstanceFromWCF.GetBeds(torsatraAdmissions.Select(bi => bi.RoomBedAssignedId).Where(ii => ii != null && !string.IsNullOrEmpty(ii.extension) && ii.extension != Guid.Empty.ToString()).ToList(), facility.VistaSite.Id);

                // Patient ids are rebuilt from the admission's root and extension strings.
                // Incomplete ids and all-zero Guid extensions are left out.
                List<II> patIds = torsatraAdmissions.Where(item => !string.IsNullOrEmpty(item.RootPatientId) && !string.IsNullOrEmpty(item.ExtensionPatientId) && item.ExtensionPatientId != Guid.Empty.ToString())
                    .Select(item => new II
                    {
                        root = item.RootPatientId,
                        extension = item.ExtensionPatientId
                    }).ToList();

                IList<Patient> PatientDataList = EISFactory.InstanceFromWCF.GetPatientsByIds(patIds.Distinct().ToList());

                Patient patient = null;

                var genderVocabulary = FacadeManager.VocabularyInterface.GetVocabulary(Vocabulary.Gender);
                Dictionary<string, string> genders = new Dictionary<string, string>();
                // The gender code maps to the first letter of its display name, as in
                // GetWaitingList.
                genderVocabulary.ForEach(a => genders.Add(a.code, a.displayName.Substring(0, 1)));

                foreach (AdmissionInfo admission in torsatraAdmissions)
                {
                    if (admission.RoomBedAssignedId != null)
                    {
                        // The bed has to match on both root and extension, ignoring case. An
                        // unmatched admission keeps its translated RoomBedAssigned.
                        assignedBed = eisBeds.Where(b => b.Id.extension.Equals(admission.RoomBedAssignedId.extension, StringComparison.InvariantCultureIgnoreCase) && b.Id.root.Equals(admission.RoomBedAssignedId.root, StringComparison.InvariantCultureIgnoreCase)).FirstOrDefault();
                        if (assignedBed != null)
                        {
                            admission.RoomBedAssigned = assignedBed.Name;
                        }
                    }

                    patient = PatientDataList.Where(b => b.Id.extension.Equals(admission.ExtensionPatientId, StringComparison.InvariantCultureIgnoreCase) && b.Id.root.Equals(admission.RootPatientId, StringComparison.InvariantCultureIgnoreCase)).FirstOrDefault();

                    if (patient != null)
                    {
                        // The stored root takes on the enterprise service's casing, because the
                        // match ignored case.
                        admission.RootPatientId = patient.Id.root;
                        admission.PatientName = string.Format("{0}, {1}", patient.LastName, patient.FirstName);
                        admission.Gender = (patient.Gender != null) && !string.IsNullOrEmpty(patient.Gender.code) ? genders[patient.Gender.code] : string.Empty;
                        // The short identifier is the first letter of the last name followed by
                        // the last four characters of the SSN extension, for example "K1234".
                        admission.PatientLastFourDigitsOfSSN = string.Format("{0}{1}", patient.LastName.Substring(0, 1), patient.SSN.extension.Substring(patient.SSN.extension.Length - 4));
                    }
                }
                // The enriched list is handed out through the out parameter. Every out value is
                // assigned on the normal path before the method returns.
                facilityWaitingList = torsatraAdmissions;

            }
            finally
            {
                if (CaldeRel.IsExitEnabled)
                {
                    CaldeRel.Exit(MethodInfo.GetCurrentMethod(), DateTime.UtcNow, started);
                }
            }
        }
    }
}
