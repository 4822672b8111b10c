/*
 * Serves bed reads and writes for a facade layer. It joins bed, ward, division, facility and
 * patient data from the EIS clients with occupancy, cleaning, unavailability, staff and icon data
 * from the bed manager clients, then shapes the joined rows for screens, reports and mail.
 * GetBedOccupancy is the core read: it builds rows from the occupancy query, adds patient,
 * physician, ward and waiting-list data, merges duplicate rows and adds empty beds from the
 * division bed list. Every row then passes through the UpdateBedInfo overloads, and the method
 * ends in a status filter and a sort helper. The whiteboard export reuses that read for each
 * division, renders the rows with a local report and writes the bytes to the division's folder.
 * Times cross the service boundary in UTC and are converted to or from the facility time zone at
 * each end, and the class has no fields, so every call works only from its arguments and fresh
 * service lookups.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORSATRA.Facade.Service;
using TORSATRA.Facade.Data;
using TORSATRA.Facade.Translators;
using TORSATRA.ServicesWrapper;
using TORSATRA.ServicesWrapper.EIS;
using TORSATRA.ServicesWrapper.BMService;
using TORSATRA.Utils;
using MinoTia.Tracing;
using MinoTia.HL7.ITS;
using System.IO;
using System.Text;
using Microsoft.Reporting.WebForms;
using Facade = TORSATRA.Facade;
using System.Reflection;
using System.ServiceModel;
using TORSATRA.FaultContracts;
using System.Configuration;

namespace TORSATRA.Facade.Implementation
{
    /// <summary>
    /// The class declares no fields, so nothing is cached or shared between calls. Repeated
    /// lookups, such as GetBed once per cleaning row, each go back to the service.
    /// </summary>
    public class BedOperationsImplementation : IBedOperations
    {
        /// <summary>
        /// Passes the request straight to the EIS client from InstanceFromWCF. Other methods here
        /// call this wrapper rather than the client so that each per-row bed lookup is traced as
        /// well.
        /// </summary>
        public Bed GetBed(II bedId, II vistaSiteId) {
            // startTime is captured in UTC before the entry trace so the exit trace can report the
            // elapsed time. The IsEntryEnabled and IsExitEnabled guards mean
            // MethodBase.GetCurrentMethod runs only when tracing is on. Most methods below repeat
            // this same shape.
            DateTime startTime = DateTime.UtcNow;
            if (IWTrace.IsEntryEnabled) {
                IWTrace.Entry(MethodBase.GetCurrentMethod(), startTime);
            }			
            
            try {
                return TORSATRA.ServicesWrapper.EIS.EISFactory.InstanceFromWCF.GetBed(bedId, vistaSiteId);
            } finally {
                if (IWTrace.IsExitEnabled) {
                    IWTrace.Exit(MethodBase.GetCurrentMethod(), DateTime.UtcNow, startTime);
                }
            }
		}
		
        /// <summary>
        /// Returns full bed records, sorted by name, for the beds that the occupancy query flags as
        /// DND or out of service in the given wards. The query yields only ids, so the beds are
        /// loaded afterwards in one batch.
        /// </summary>
        public IList<Bed> GetBedsDNDAndOOS(string wardList, II facilityId) {
            DateTime startTime = DateTime.UtcNow;
            if (IWTrace.IsEntryEnabled) {
                IWTrace.Entry(MethodBase.GetCurrentMethod(), startTime);
            }            
            
            try {
                // wardList is passed to the query unchanged, and each returned row is reduced to
                // its BedId. A null id is kept here and removed by the filter below.
                List<II> bedIdList = TORSATRAFactory.BedManagerQueryClientFromWCF.FilterBedsDNDAndOOS(wardList).Select(a => a.BedId).ToList<II>();
                // The facility is fetched only for its VistaSite.Id, which the batch bed lookup
                // needs.
                Facility facility = EISFactory.InstanceFromWCF.GetFacility(facilityId);

                // Ids that are null, have an empty extension or equal the string form of
                // Guid.Empty are dropped before the batch call. The returned beds are then ordered
                // by Name with the default string comparer.
                return EISFactory.InstanceFromWCF.GetBeds(bedIdList.Where(ii => ii != null && !string.IsNullOrEmpty(ii.extension) && ii.extension != Guid.Empty.ToString()).ToList(), facility.VistaSite.Id).OrderBy(a => a.Name).ToList();
            } finally {
                if (IWTrace.IsExitEnabled) {
                    IWTrace.Exit(MethodBase.GetCurrentMethod(), DateTime.UtcNow, startTime);
                }
            }
        }

        /// <summary>
        /// Returns only bed ids, narrowed to a single unavailability type. For example, a typeCode
        /// of "oos" keeps rows whose UnavailableTypeCode reads "OOS", because the comparison
        /// ignores case.
        /// </summary>
        public List<II> GetBedsDNDOrOOS(String wardList, String typeCode) {
            DateTime startTime = DateTime.UtcNow;
            if (IWTrace.IsEntryEnabled) {
                IWTrace.Entry(MethodBase.GetCurrentMethod(), startTime);
            }

            try {
                // This is the same DND/OOS query that GetBedsDNDAndOOS uses. Here the rows are
                // filtered in memory instead of being resolved to beds.
                List<TORSATRA.DataContracts.BedDNDAndOOS> bedList = TORSATRAFactory.BedManagerQueryClientFromWCF.FilterBedsDNDAndOOS(wardList);

                // A row is kept only when IsUnavailableFromVista is not true and its type code
                // matches. A row with a null UnavailableTypeCode makes Equals throw and fails the
                // whole call.
                return bedList.Where(a => a.IsUnavailableFromVista != true && a.UnavailableTypeCode.Equals(typeCode, StringComparison.InvariantCultureIgnoreCase)).Select(b => b.BedId).ToList<II>();
            } finally {
                if (IWTrace.IsExitEnabled) {
                    IWTrace.Exit(MethodBase.GetCurrentMethod(), DateTime.UtcNow, startTime);
                }
            }
        }
		
        /// <summary>
        /// wardList sets the occupancy query's scope and supplies ward names. divisionId, when
        /// given and not Guid.Empty, narrows the bed list and comment scope to one division.
        /// isDoNotDisplay drops DND and BED_OOS_VISTA beds. bedStatus and sortBy choose the final
        /// filter and order.
        /// </summary>
        public IList<BedInfo> GetBedOccupancy(List<Ward> wardList, II divisionId, Facility facility, CD bedStatus, bool isDoNotDisplay, string sortBy) 
        {
            DateTime startTime = DateTime.UtcNow;
            if (IWTrace.IsEntryEnabled)
            {
                IWTrace.Entry(MethodBase.GetCurrentMethod(), startTime);
            }

            try
            {
                // Ward extensions are joined in input order into the filter string for the
                // occupancy query. An empty wardList gives an empty string.
                StringBuilder wardIdList = new StringBuilder();

                foreach (Ward ward in wardList)
                {
                    wardIdList.Append(ward.Id.extension);
                    wardIdList.Append(",");
                }

                // The five inactive flags below are all read from this one module list for the
                // facility, looked up by its id root and id.
                List<Facade.Data.Module> modules = FacadeManager.ConfigurationInterface.GetModules(facility.Id.root, facility.Id).ToList<Facade.Data.Module>();


                // A module missing from the configuration makes FirstOrDefault return null and
                // this line throw. Any value of CurrentlyInUse other than "Yes" marks the module
                // inactive.
                bool discOrdInactive = modules.Where(a => a.Code.Equals("DISCH_ORD", StringComparison.InvariantCultureIgnoreCase)).FirstOrDefault().CurrentlyInUse.code.Equals("Yes", StringComparison.InvariantCultureIgnoreCase) ? false : true;
                // Each flag follows the same rule as the line above it. Only a CurrentlyInUse code
                // of "Yes", in any letter case, makes the flag false.
                bool anticDiscInactive = modules.Where(a => a.Code.Equals("ANTIC_DISCH", StringComparison.InvariantCultureIgnoreCase)).FirstOrDefault().CurrentlyInUse.code.Equals("Yes", StringComparison.InvariantCultureIgnoreCase) ? false : true;
                bool discAppInactive = modules.Where(a => a.Code.Equals("DISCH_APP", StringComparison.InvariantCultureIgnoreCase)).FirstOrDefault().CurrentlyInUse.code.Equals("Yes", StringComparison.InvariantCultureIgnoreCase) ? false : true;
                bool trsfOrdInactive = modules.Where(a => a.Code.Equals("TRSF_ORD", StringComparison.InvariantCultureIgnoreCase)).FirstOrDefault().CurrentlyInUse.code.Equals("Yes", StringComparison.InvariantCultureIgnoreCase) ? false : true;
                // The translator's emsInactive flag is driven by the module coded BED_CLN.
                bool emsInactive = modules.Where(a => a.Code.Equals("BED_CLN", StringComparison.InvariantCultureIgnoreCase)).FirstOrDefault().CurrentlyInUse.code.Equals("Yes", StringComparison.InvariantCultureIgnoreCase) ? false : true;

                // This zone is handed to the translator so each row's times come out in facility
                // time.
                TimeZoneInfo facilityTimeZone  = TimeZoneUtil.GetTimeZoneInfo(facility.Id);

                // wardIdList always ends with a trailing comma, for example "a,b,". Each
                // translated row gets its times shifted to the facility time zone, and the
                // inactive flags decide which module-driven fields the translator fills.
                List<BedInfo> result = TORSATRAFactory.BedManagerQueryClientFromWCF.FilterBedOccupancy(wardIdList.ToString(), facility.Id)
                        .Select(dcBI => Facade.Translators.BMQueryTranslator.ToFacadeContract(dcBI, facilityTimeZone, emsInactive, discOrdInactive, anticDiscInactive, discAppInactive, trsfOrdInactive)).ToList();

                // For Assigned Patient
                IList<Patient> patientList = EISFactory.InstanceFromWCF.GetPatientsByIds(result.Select(bi => bi.PatientId).Where(ii => ii != null && !string.IsNullOrEmpty(ii.extension) && ii.extension != Guid.Empty.ToString()).ToList(), null);

                // For Waiting List
                IList<Patient> waitingListPatientList = EISFactory.InstanceFromWCF.GetPatientsByIds(result.Select(bi => bi.WaitingListPatientId).Where(ii => ii != null && !string.IsNullOrEmpty(ii.extension) && ii.extension != Guid.Empty.ToString()).ToList(), null);

                // Patient details are merged only when the batch lookup returned at least one
                // patient. Otherwise the patient fields stay as the translator left them, and
                // UpdateBedInfo later fills empty defaults.
                if (patientList != null && patientList.Count > 0)
                {
                    // Attending physicians for all found patients are fetched in one batch, using
                    // the same empty-id filter as the patient lookups.
                    IList<Person> attendingPhysicianList = EISFactory.InstanceFromWCF.GetMedicalPersonsByIds(patientList.Select(bi => bi.AttendingPhysicianId).Where(ii => ii != null && !string.IsNullOrEmpty(ii.extension) && ii.extension != Guid.Empty.ToString()).ToList());

                    // For each patient the loop scans the rows until it finds a match, so the work
                    // grows with patients times rows.
                    foreach (Patient patient in patientList)
                    {
                        foreach (BedInfo bedInfo in result)
                        {
                            // A patient matches a bed only when both root and extension agree,
                            // ignoring case. The break below stops at the first bed, so a patient
                            // listed on two beds fills in only the first.
                            if (bedInfo.PatientId != null && !string.IsNullOrEmpty(bedInfo.PatientId.root) && !string.IsNullOrEmpty(bedInfo.PatientId.extension) && patient.Id != null && string.Equals(bedInfo.PatientId.root, patient.Id.root, StringComparison.InvariantCultureIgnoreCase) && string.Equals(bedInfo.PatientId.extension, patient.Id.extension, StringComparison.InvariantCultureIgnoreCase))
                            {
                                // These fields are copied only onto the matched row. Rows whose
                                // patient was not returned keep an empty PT, and the merge step
                                // below relies on that.
                                bedInfo.PatientTreatingSpecialty = patient.TreatingSpecialty;
                                bedInfo.PatientFirstName = patient.FirstName;
                                // The gender is stored as the translator's display name.
                                // IsOccupiedBed and IsFemaleBed later compare this text with
                                // "Female" and "Male", so the Occupied, Available and Females
                                // filters depend on what that display name reads.
                                bedInfo.PatientGender = patient.Gender != null ? Facade.Translators.BMQueryTranslator.GetDisplayName(patient.Gender) : string.Empty;
                                bedInfo.PatientLastName = patient.LastName;
                                // PT is the first letter of the last name followed by the last
                                // four characters of the SSN extension, for example "Smith" with
                                // "123456789" gives "S6789". An SSN shorter than four characters,
                                // or an empty last name, throws here.
                                bedInfo.PT = patient.LastName.Substring(0, 1) + patient.SSN.extension.Substring(patient.SSN.extension.Length - 4, 4);
                                // SSN keeps the full extension, while the value set just above
                                // keeps only its last four characters.
                                bedInfo.SSN = patient.SSN.extension;

                                // The physician list can be null, so the name is filled only when
                                // both the patient's physician id and the batch result exist.
                                if (patient.AttendingPhysicianId != null && attendingPhysicianList != null)
                                {
                                    // Root and extension must both match, ignoring case. If two
                                    // records match, the first one found is used.
                                    Person person = attendingPhysicianList.Where(a => a.Id.root.Equals(patient.AttendingPhysicianId.root, StringComparison.InvariantCultureIgnoreCase) && a.Id.extension.Equals(patient.AttendingPhysicianId.extension, StringComparison.InvariantCultureIgnoreCase)).FirstOrDefault();
                                    if (person != null)
                                    {
                                        // The provider is shown as "Last, First", or just the last
                                        // name when there is no first name.
                                        if (string.IsNullOrEmpty(person.FirstName))
                                        {
                                            bedInfo.Provider = person.LastName;
                                        }
                                        else
                                        {
                                            bedInfo.Provider = person.LastName + ", " + person.FirstName;
                                        }
                                    }
                                }

                                break;
                            }
                        }
                    }
                } 

                //Retrieves Bed name
                foreach (var bi in result)
                {
                    // WardName comes from the wardList argument and not from a service call. Rows
                    // with no usable ward id keep whatever the translator set.
                    if (bi.WardId != null && !string.IsNullOrEmpty(bi.WardId.extension) && bi.WardId.extension != Guid.Empty.ToString())
                    {
                        // This throws if a bed's ward is not among the requested wards, because
                        // FirstOrDefault returns null and Name is read from it.
                        bi.WardName = wardList.Where(a => a.Id.extension.Equals(bi.WardId.extension, StringComparison.InvariantCultureIgnoreCase)).FirstOrDefault().Name;
                    }

                    // Each row's waiting-list text is either formatted with the patient's last
                    // name or cleared. A row never keeps an unformatted template, so the "; "
                    // joins below merge finished text only.
                    if (bi.WaitingListPatientId != null && waitingListPatientList != null)
                    {
                        // The waiting patient is matched on extension and root, ignoring case,
                        // against the batch fetched before the patient merge.
                        Patient patient = waitingListPatientList.Where(
                            a =>
                                a.Id.extension.Equals(bi.WaitingListPatientId.extension, StringComparison.InvariantCultureIgnoreCase) &&
                                a.Id.root.Equals(bi.WaitingListPatientId.root, StringComparison.InvariantCultureIgnoreCase)).FirstOrDefault();

                        if (patient != null)
                        {
                            // WaitingListInfo comes from the query as a format string whose {0}
                            // placeholder takes the waiting patient's last name. If that patient
                            // cannot be found, the text is blanked rather than left showing an
                            // unfilled placeholder.
                            bi.WaitingListInfo = string.Format(bi.WaitingListInfo, patient.LastName);
                        }
                        else
                        {
                            bi.WaitingListInfo = string.Empty;
                        }
                    }
                    else
                    {
                        // A row without a waiting-list id is cleared too, so later appends start
                        // from an empty string instead of the query's template.
                        bi.WaitingListInfo = string.Empty;
                    }
                }

                // Rows for the same bed are merged by bed extension, ignoring case. newResult
                // keeps one row per bed, and bedsWithoutPatients holds rows whose patient could
                // not be resolved.
                var bedsWithoutPatients = new List<BedInfo>();
                var newResult = new List<BedInfo>();

                // Worked example: bed B has row 1 with an unresolved patient and text "X", then
                // row 2 with no patient and text "Y". Row 1 is held back, row 2 is kept, and the
                // step below gives row 2 the text "Y; X".
                foreach (var bedInfo in result)
                {
                    // Several rows can come back for one bed, one per waiting-list entry. The
                    // first row kept for a bed is the one that appears in the output, and later
                    // rows only add their waiting-list text to it, separated by "; ".
                    if (newResult.Where(a => a.BedId.extension.Equals(bedInfo.BedId.extension, StringComparison.InvariantCultureIgnoreCase)).FirstOrDefault() == null)
                    {
                        // A row that names a patient but got no PT value had no matching patient
                        // record. It is held back so it does not replace a displayable row, and
                        // its waiting-list text is merged into the kept row for the same bed
                        // below.
                        if (bedInfo.PatientId != null &&
                            !string.IsNullOrEmpty(bedInfo.PatientId.root) &&
                            !string.IsNullOrEmpty(bedInfo.PatientId.extension) &&
                            string.IsNullOrEmpty(bedInfo.PT))
                        {
                            bedsWithoutPatients.Add(bedInfo);
                        }
                        else
                        {
                            // Rows with no patient id, and rows whose patient was found, are kept
                            // as the bed's row when no row for that bed has been kept yet.
                            newResult.Add(bedInfo);
                        }
                    }
                    else
                    {
                        // This appends even when the extra row's waiting-list text is empty, which
                        // can leave a trailing "; " on the kept row.
                        newResult.Where(a => a.BedId.extension.Equals(bedInfo.BedId.extension, StringComparison.InvariantCultureIgnoreCase)).First().WaitingListInfo += "; " + bedInfo.WaitingListInfo;
                    }
                }

                // A held-back row for a bed with no kept row contributes nothing, and that row is
                // dropped. Its bed can still come back below as an empty bed built from the
                // division bed list.
                if (bedsWithoutPatients != null && bedsWithoutPatients.Count > 0)
                {
                    foreach (var bedInfo in bedsWithoutPatients)
                    {
                        //Same bed in results that have no patient assignments should share the waiting lists from the original item
                        newResult.Where(a => a.BedId.extension.Equals(bedInfo.BedId.extension, StringComparison.InvariantCultureIgnoreCase)).ForEach(a => a.WaitingListInfo += "; " + bedInfo.WaitingListInfo);
                    }
                }

                // From here on, result holds one row per bed, in order of each bed's first kept
                // row.
                result = newResult;

                // divisions scopes the bed comments in UpdateBedInfo, and beds is the set of beds
                // shown. Both depend on whether a single division was requested.
                IList<Division> divisions = new List<Division>();
                List<Bed> beds = new List<Bed>();

                // With a specific division, only that division's beds and comments are used.
                // Otherwise every division of the facility is gathered, and the bed list is
                // deduplicated because a bed can belong to several divisions.
                if (divisionId != null && divisionId.extension != Guid.Empty.ToString())
                {
                    divisions.Add(EISFactory.InstanceFromWCF.GetDivision(divisionId));
                    // Distinct uses the default equality comparer for Bed, so duplicates are
                    // removed only when two bed objects compare equal under it.
                    beds = EISFactory.InstanceFromWCF.GetBedsInDivision(divisionId, facility.VistaSite.Id).Distinct().ToList();   
                }
                else
                {
                    divisions = EISFactory.InstanceFromWCF.GetDivisions(facility.Id).ToList();

                    foreach (Division division in divisions)
                    {
                        // Each division's beds are fetched separately, so a bed in several
                        // divisions is added once per division until the Distinct below.
                        beds.AddRange(EISFactory.InstanceFromWCF.GetBedsInDivision(division.Id, facility.VistaSite.Id));
                    }

                    beds = beds.Distinct().ToList();
                }

                // Beds flagged DND or BED_OOS_VISTA are removed from both the result and the bed
                // list. Removing them from the bed list keeps them from coming back below as empty
                // beds with no occupancy row.
                if (isDoNotDisplay)
                {
                    // Unlike most code comparisons in this class, these status codes are matched
                    // with case-sensitive Equals. Only the exact texts "DND" and "BED_OOS_VISTA"
                    // are removed.
                    List<BedInfo> bedInfoListToBeRemoved = result.Where(a => !string.IsNullOrEmpty(a.BedAvailabilityStatusCode) && (a.BedAvailabilityStatusCode.Equals("DND") || a.BedAvailabilityStatusCode.Equals("BED_OOS_VISTA"))).ToList();

                    foreach (BedInfo bedInfo in bedInfoListToBeRemoved)
                    {
                        result.Remove(bedInfo);

                        // Every bed with the same extension, ignoring case, is removed from the
                        // bed list, including any that Distinct did not merge.
                        List<Bed> beList = beds.Where(b => b.Id.extension.Equals(bedInfo.BedId.extension, StringComparison.InvariantCultureIgnoreCase)).ToList();
                        if (beList != null && beList.Count > 0)
                        {
                            foreach (Bed b in beList)
                            {
                                beds.Remove(b);
                            }
                        }
                    }
                }

                List<BedInfo> bedInfoListToBeDeleted = new List<BedInfo>();

                // Rows whose bed is not in the selected division's bed list are dropped. They are
                // collected first and removed afterwards because result cannot be changed while it
                // is being enumerated.
                foreach (BedInfo bedInfo in result)
                {
                    // Find returns the first bed whose extension matches, ignoring case. That bed
                    // supplies the row's name, staff, comments and hold flag through
                    // UpdateBedInfo.
                    Bed bed = beds.Find(b=>b.Id.extension.Equals(bedInfo.BedId.extension, StringComparison.InvariantCultureIgnoreCase));
                    if (bed == null)
                    {
                        bedInfoListToBeDeleted.Add(bedInfo);
                    } 
                    else
                    {
                        // UpdateBedInfo changes the row object and not the list, so calling it
                        // while result is being enumerated is allowed.
                        UpdateBedInfo(bedInfo, bed, divisions);
                    }
                }

                foreach (BedInfo bedInfo in bedInfoListToBeDeleted)
                {
                    result.Remove(bedInfo);
                }

                List<string> bedsWithNoIcons = new List<string>();
                // These are beds known to the division that have no occupancy row. They get a
                // fresh BedInfo below, filled with icon and waiting-list data only.
                bedsWithNoIcons = beds.Select(a => a.Id.extension).Except(result.Select(a=>a.BedId.extension), StringComparer.InvariantCultureIgnoreCase).ToList();
                // Unlike the ward filter string, this joined list has no trailing comma. For
                // example, extensions "a" and "b" give "a,b".
                string bedIds = string.Empty;
                bedIds = string.Join(",", bedsWithNoIcons);
                
                List<IconAssociation> listIconAssoc = new List<IconAssociation>();
                // The icon query runs only when there are empty beds. Otherwise listIconAssoc
                // stays an empty list.
                if (!string.IsNullOrEmpty(bedIds))
                {
                    // Guid.Parse throws FormatException when the facility id extension is not a
                    // GUID, which fails the whole call.
                    listIconAssoc = TORSATRAFactory.BedManagerQueryClientFromWCF.FilterBedIconAssociation(bedIds, Guid.Parse(facility.Id.extension)).
                        Select(dcIA => Facade.Translators.BMQueryTranslator.ToFacadeContract(dcIA)).ToList();
                }
                // With no associations, the id list passed to the lookup is empty.
                if (listIconAssoc != null)
                {
                    // This reuses and overwrites the waiting-list patient lookup from earlier, now
                    // keyed by the icon associations.
                    waitingListPatientList = EISFactory.InstanceFromWCF.GetPatientsByIds(listIconAssoc.Select(bi => bi.WaitingListPatientId).Where(ii => ii != null && !string.IsNullOrEmpty(ii.extension) && ii.extension != Guid.Empty.ToString()).ToList(), null);
                }

                // Each bed in the division list that has no occupancy row gets a new row here, so
                // empty beds still appear in the result.
                foreach (string bedExtension in bedsWithNoIcons)
                {
                    Bed bed = beds.Find(a => a.Id.extension.Equals(bedExtension, StringComparison.InvariantCultureIgnoreCase));
                    if (bed != null)
                    {
                        // The new row starts with unset fields. The UpdateBedInfo call below fills
                        // the defaults and copies the bed's id, name, nurse assignment, comments
                        // and hold flag.
                        BedInfo bedInfo = new BedInfo();
                        if (listIconAssoc != null && listIconAssoc.Count > 0)
                        {
                            // Icon flags are taken from the first association for the bed, while
                            // the waiting-list text is built from every association.
                            List<IconAssociation> IAList = listIconAssoc.Where(ic => ic.Bed.Id.extension.Equals(bedExtension,StringComparison.InvariantCultureIgnoreCase)).ToList();
                            if (IAList != null && IAList.Count > 0)
                            {
                                bedInfo.IconFlagFacilityIdsOfBedList = IAList[0].ListIconFlagFacilityIdsOfBed;
                                bedInfo.IconFlagIdsOfBedList = IAList[0].ListIconFlagIdsOfBed;
                                bedInfo.IconFlagFacilityIdsOfPatientList = IAList[0].ListIconFlagFacilityIdsOfPatient;
                                bedInfo.IconFlagIdsOfPatientList = IAList[0].ListIconFlagIdsOfPatient;

                                // Each association adds one waiting-list entry. For example,
                                // templates "{0} pending" for two patients named Smith and Jones
                                // give "Smith pending; Jones pending".
                                foreach (IconAssociation iconAssociation in IAList)
                                {
                                    // For Waiting List
                                    if (iconAssociation.WaitingListPatientId != null && waitingListPatientList != null)
                                    {
                                        Patient patient = waitingListPatientList.Where(
                                            a =>
                                                a.Id.extension.Equals(iconAssociation.WaitingListPatientId.extension, StringComparison.InvariantCultureIgnoreCase) &&
                                                a.Id.root.Equals(iconAssociation.WaitingListPatientId.root, StringComparison.InvariantCultureIgnoreCase)).FirstOrDefault();
                                        
                                        if (patient != null)
                                        {
                                            if (string.IsNullOrEmpty(bedInfo.WaitingListInfo))
                                            {
                                                bedInfo.WaitingListInfo = string.Format(iconAssociation.WaitingListInfo, patient.LastName);
                                            }
                                            else
                                            {
                                                bedInfo.WaitingListInfo = bedInfo.WaitingListInfo + "; " + string.Format(iconAssociation.WaitingListInfo, patient.LastName);
                                            }
                                        }
                                        else
                                        {
                                            // A missing waiting-list patient wipes any text
                                            // already built for this bed, not only this entry's
                                            // contribution.
                                            bedInfo.WaitingListInfo = string.Empty;
                                        }
                                    } 
                                }                                
                            }
                            else
                            {
                                // A bed with no association of its own gets empty waiting-list
                                // text. When no associations exist at all, the field is left unset
                                // here and UpdateBedInfo does not set it.
                                bedInfo.WaitingListInfo = string.Empty;
                            }
                        }
                        // BedId is null on this new row, so UpdateBedInfo takes the bed's own id.
                        UpdateBedInfo(bedInfo, bed, divisions);
                        // New rows are appended after the occupancy rows. The sort in the status
                        // helper decides the final order.
                        result.Add(bedInfo);
                    }
                }

                // A null status is treated as "All". Codes are compared ignoring case, and any
                // code other than the four handled here throws.
                if (bedStatus == null || IsStringsEqual(bedStatus.code, "All"))
                {
                    return GetAllBeds(result, sortBy);
                }
                else if (IsStringsEqual(bedStatus.code, "Occupied"))
                {
                    // Occupied and Available split the rows by patient gender text alone; see
                    // IsOccupiedBed.
                    return GetOccupiedBeds(result, sortBy);
                }
                else if (IsStringsEqual(bedStatus.code, "Available"))
                {
                    return GetAvailableBeds(result, sortBy);
                }
                else if (IsStringsEqual(bedStatus.code, "Females"))
                {
                    // Females keeps the rows whose PatientGender equals "Female", ignoring case.
                    return GetFemalesBeds(result, sortBy);
                }
                else
                {
                    throw new InvalidOperationException();
                }

            }
            finally
            {
                if (IWTrace.IsExitEnabled)
                {
                    IWTrace.Exit(MethodBase.GetCurrentMethod(), DateTime.UtcNow, startTime);
                }
            }
        }

        /// <summary>
        /// Replaces nulls with empty strings, empty lists and blank ids, so later sorting and
        /// report binding never meet a null field.
        /// </summary>
        private void UpdateBedInfo(BedInfo bedInfo)
        {
            DateTime startTime = DateTime.UtcNow;
            if (IWTrace.IsEntryEnabled)
            {
                IWTrace.Entry(MethodBase.GetCurrentMethod(), startTime);
            }

            try
            {
                // UpdateBedInfo(bedInfo, bed, divisions) calls these defaults first, so every row
                // in GetBedOccupancy's result has non-null strings and lists for these fields,
                // while fields not listed here may still be null.
                if (bedInfo.PatientFirstName == null)
                {
                    bedInfo.PatientFirstName = string.Empty;
                }

                if (bedInfo.PatientGender == null)
                {
                    bedInfo.PatientGender = string.Empty;
                }

                if (bedInfo.PatientLastName == null)
                {
                    bedInfo.PatientLastName = string.Empty;
                }

                if (bedInfo.BedAvailabilityStatusCode == null)
                {
                    bedInfo.BedAvailabilityStatusCode = string.Empty;
                }

                if (bedInfo.BedCleaningStatusCode == null)
                {
                    bedInfo.BedCleaningStatusCode = string.Empty;
                }

                if (bedInfo.DischargeStatusCode == null)
                {
                    bedInfo.DischargeStatusCode = string.Empty;
                }

                if (bedInfo.LevelOfCareCode == null)
                {
                    bedInfo.LevelOfCareCode = string.Empty;
                }

                if (bedInfo.AdmissionId == null)
                {
                    bedInfo.AdmissionId = new II();
                }

                if (bedInfo.SSN == null)
                {
                    bedInfo.SSN = string.Empty;
                }

                // After this, rows with no patient have a non-null PatientId object, so later
                // reads of PatientId need no null check.
                if (bedInfo.PatientId == null)
                {
                    bedInfo.PatientId = new II(string.Empty, string.Empty);
                }

                if (bedInfo.Reason == null)
                {
                    bedInfo.Reason = string.Empty;
                }

                if (bedInfo.DivisionList == null)
                {
                    bedInfo.DivisionList = new List<Division>();
                }

                // The four icon id lists get empty lists rather than null, so consumers can
                // enumerate them directly.
                if (bedInfo.IconFlagFacilityIdsOfBedList == null)
                    bedInfo.IconFlagFacilityIdsOfBedList = new List<int>();

                if (bedInfo.IconFlagFacilityIdsOfPatientList == null)
                    bedInfo.IconFlagFacilityIdsOfPatientList = new List<int>();

                if (bedInfo.IconFlagIdsOfBedList == null)
                    bedInfo.IconFlagIdsOfBedList = new List<int>();

                if (bedInfo.IconFlagIdsOfPatientList == null)
                    bedInfo.IconFlagIdsOfPatientList = new List<int>();

                // An empty BedName is a placeholder that the caller overwrites with the bed
                // directory's name when one exists.
                if (bedInfo.BedName == null)
                {
                    bedInfo.BedName = string.Empty;
                }
            }
            finally
            {
                if (IWTrace.IsExitEnabled)
                {
                    IWTrace.Exit(MethodBase.GetCurrentMethod(), DateTime.UtcNow, startTime);
                }
            }
        }

        /// <summary>
        /// Merges bed data from the bed directory into one row: the bed name and nurse assignment
        /// fill in only what the row lacks, and bed comments are limited to the divisions passed
        /// in.
        /// </summary>
        private void UpdateBedInfo(BedInfo bedInfo, Bed bed, IList<Division> divisions)
        {
            DateTime startTime = DateTime.UtcNow;
            if (IWTrace.IsEntryEnabled)
            {
                IWTrace.Entry(MethodBase.GetCurrentMethod(), startTime);
            }

            try
            {
                // The defaults run before the merge, so the checks below see empty strings instead
                // of nulls.
                UpdateBedInfo(bedInfo);

                // Rows from the occupancy query keep their own BedId. Only rows built for empty
                // beds take the directory bed's id.
                if (bedInfo.BedId == null)
                {
                    bedInfo.BedId = bed.Id;
                }

                // A non-empty directory name replaces the translator's name. Otherwise the row
                // keeps its existing name or the empty default.
                if (!string.IsNullOrEmpty(bed.Name))
                {
                    bedInfo.BedName = bed.Name;
                }

                // A staff name already set on the row takes priority over the bed's nurse
                // assignment.
                if (bedInfo.StaffName == null || string.IsNullOrEmpty(bedInfo.StaffName))
                {
                    bedInfo.StaffName = bed.NurseAssignment;
                }

                if (bed.CommentList != null && bed.CommentList.Count > 0)
                {
                    // This list holds the bed's comments whose division is among the given
                    // divisions, matched by id extension ignoring case. The flags, the chosen
                    // comment and DivisionList are all derived from it.
                    List<BedComment> commentsInDivisor = new List<BedComment>();

                    foreach (BedComment bc in bed.CommentList)
                    {
                        if (bc.Division != null && bc.Division.Id != null && divisions.Where(a => a.Id.extension.Equals(bc.Division.Id.extension, StringComparison.InvariantCultureIgnoreCase)).FirstOrDefault() != null)
                        {
                            commentsInDivisor.Add(bc);
                        }
                    }

                    // Counts in-scope comments, with or without text. For example, a bed with
                    // comments in three divisions, two of them in the list, is marked as having
                    // multiple divisions.
                    if (commentsInDivisor.Count > 1)
                    {
                        bedInfo.HasMultipleDivisionsAssigned = true;
                    }
                    else
                    {
                        bedInfo.HasMultipleDivisionsAssigned = false;
                    }

                    // Only comments with text count here, while any comment in one of the given
                    // divisions counts as a division assignment.
                    if (commentsInDivisor.Where(a => !string.IsNullOrEmpty(a.Comment)).ToList().Count > 1)
                    {
                        bedInfo.HasMultipleComments = true;
                    }
                    else
                    {
                        bedInfo.HasMultipleComments = false;
                    }

                    // With exactly one division, that division's comment is shown, or an empty
                    // string if it has none. Otherwise the first in-scope comment is taken, and
                    // this throws when none of the bed's comments falls within the given
                    // divisions.
                    if (divisions.Count == 1)
                    {
                        BedComment bedComment = commentsInDivisor.Where(a => a.Division.Id.extension.Equals(divisions[0].Id.extension, StringComparison.InvariantCultureIgnoreCase)).FirstOrDefault();
                        // A division with no comment of its own gives an empty comment and not
                        // another division's text.
                        bedInfo.Comment = bedComment != null ? bedComment.Comment : string.Empty;
                    }
                    else
                    {
                        bedInfo.Comment = commentsInDivisor[0].Comment;
                    }

                    // DivisionName is filled only when still empty, and each fill is a remote
                    // division lookup.
                    if (string.IsNullOrEmpty(bedInfo.DivisionName))
                    {
                        // The division name is looked up from the bed's first comment, which may
                        // belong to a division outside the given list.
                        Division division = EISFactory.InstanceFromWCF.GetDivision(bed.CommentList[0].Division.Id);
                        bedInfo.DivisionName = division.Name;
                    }

                    // DivisionList gets one entry per in-scope comment, so a division with two
                    // comments appears twice.
                    bedInfo.DivisionList = commentsInDivisor.Select(a => a.Division).ToList();
                }
                else
                {
                    // A bed without comments is reset to no comment and no multiple flags,
                    // whatever the row held before.
                    bedInfo.Comment = string.Empty;
                    bedInfo.HasMultipleComments = false;
                    bedInfo.HasMultipleDivisionsAssigned = false;
                    bedInfo.DivisionList = new List<Division>();
                }

                // A single-division view never reports multiple divisions or comments. In a
                // multi-division view, conflicting comments are hidden rather than one being
                // picked.
                if (divisions.Count == 1)
                {
                    bedInfo.HasMultipleComments = false;
                    bedInfo.HasMultipleDivisionsAssigned = false;
                }
                else 
                {
                    if (bedInfo.HasMultipleComments)
                    {
                        bedInfo.Comment = string.Empty;
                    }
                }

                // The hold flag always comes from the directory bed, overwriting any value on the
                // row.
                bedInfo.IsBedHold = bed.IsBedHold;
            }          
            finally
            {
                if (IWTrace.IsExitEnabled)
                {
                    IWTrace.Exit(MethodBase.GetCurrentMethod(), DateTime.UtcNow, startTime);
                }
            }
        }

        private static bool IsStringsEqual(string s1, string s2)
        {
            DateTime startTime = DateTime.UtcNow;
            if (IWTrace.IsEntryEnabled)
            {
                IWTrace.Entry(MethodBase.GetCurrentMethod(), startTime);
            }

            try
            {
                // string.Compare treats two nulls as equal and a null as unequal to any string. A
                // bedStatus whose code is null therefore matches none of the four statuses and
                // reaches the throw in GetBedOccupancy.
                return string.Compare(s1, s2, StringComparison.InvariantCultureIgnoreCase) == 0;
            }
            finally
            {
                if (IWTrace.IsExitEnabled)
                {
                    IWTrace.Exit(MethodBase.GetCurrentMethod(), DateTime.UtcNow, startTime);
                }
            }
        }

        private IList<BedInfo> GetAllBeds(IList<BedInfo> result, string sortBy)
        {
            DateTime startTime = DateTime.UtcNow;
            if (IWTrace.IsEntryEnabled)
            {
                IWTrace.Entry(MethodBase.GetCurrentMethod(), startTime);
            }

            try
            {
                // With no sort key, rows are ordered by DivisionName and then BedName using the
                // default string comparer. Rows without a division name sort first.
                if (string.IsNullOrEmpty(sortBy))
                {
                    return result.OrderBy(p => p.DivisionName).ThenBy(p => p.BedName).ToList();
                }
                else
                {
                    return GetBedsSorted(result, sortBy);
                }
            }
            finally
            {
                if (IWTrace.IsExitEnabled)
                {
                    IWTrace.Exit(MethodBase.GetCurrentMethod(), DateTime.UtcNow, startTime);
                }
            }
        }

        private static IList<BedInfo> GetAvailableBeds(IList<BedInfo> result, string sortBy)
        {
            DateTime startTime = DateTime.UtcNow;
            if (IWTrace.IsEntryEnabled)
            {
                IWTrace.Entry(MethodBase.GetCurrentMethod(), startTime);
            }

            try
            {
                // The filter is lazy and runs when the rows are ordered or copied below.
                IEnumerable<BedInfo> availableBeds = result.Where(p => !IsOccupiedBed(p));

                if (string.IsNullOrEmpty(sortBy))
                {
                    return availableBeds.OrderBy(p => p.DivisionName).ThenBy(p => p.BedName).ToList();
                }
                else
                {
                    return GetBedsSorted(availableBeds.ToList(), sortBy);
                }
            }
            finally
            {
                if (IWTrace.IsExitEnabled)
                {
                    IWTrace.Exit(MethodBase.GetCurrentMethod(), DateTime.UtcNow, startTime);
                }
            }
        }

        private IList<BedInfo> GetFemalesBeds(IList<BedInfo> result, string sortBy)
        {
            DateTime startTime = DateTime.UtcNow;
            if (IWTrace.IsEntryEnabled)
            {
                IWTrace.Entry(MethodBase.GetCurrentMethod(), startTime);
            }

            try
            {
                // IsFemaleBed keeps rows whose PatientGender text equals "Female", ignoring case.
                IEnumerable<BedInfo> females = result.Where(p => IsFemaleBed(p));

                if (string.IsNullOrEmpty(sortBy))
                {
                    return females.OrderBy(p => p.DivisionName).ThenBy(p => p.BedName).ToList();
                }
                else
                {
                    return GetBedsSorted(females.ToList(), sortBy);
                }
            }
            finally
            {
                if (IWTrace.IsExitEnabled)
                {
                    IWTrace.Exit(MethodBase.GetCurrentMethod(), DateTime.UtcNow, startTime);
                }
            }
        }

        private IList<BedInfo> GetOccupiedBeds(IList<BedInfo> result, string sortBy)
        {
            DateTime startTime = DateTime.UtcNow;
            if (IWTrace.IsEntryEnabled)
            {
                IWTrace.Entry(MethodBase.GetCurrentMethod(), startTime);
            }

            try
            {
                // Rows whose gender text reads Female or Male are kept.
                IEnumerable<BedInfo> result01 = result.Where(p => IsOccupiedBed(p));

                if (string.IsNullOrEmpty(sortBy))
                {
                    return result01.OrderBy(p => p.DivisionName).ThenBy(p => p.BedName).ToList();
                }
                else
                {
                    return GetBedsSorted(result01.ToList(), sortBy);
                }
            }
            finally
            {
                if (IWTrace.IsExitEnabled)
                {
                    IWTrace.Exit(MethodBase.GetCurrentMethod(), DateTime.UtcNow, startTime);
                }
            }
        }

        private static IList<BedInfo> GetBedsSorted(IList<BedInfo> result, string sortBy)
        {
            DateTime startTime = DateTime.UtcNow;
            if (IWTrace.IsEntryEnabled)
            {
                IWTrace.Entry(MethodBase.GetCurrentMethod(), startTime);
            }

            try
            {
                // Each case sorts on a single key with no secondary key. Because OrderBy is
                // stable, rows that tie keep the order they arrived in, not DivisionName and
                // BedName order.
                IEnumerable<BedInfo> result01 = null;

                // Any sort key other than the six listed leaves result01 null, and ToList then
                // throws ArgumentNullException.
                switch (sortBy)
                {
                    // The keys are matched case-sensitively and must match the display strings
                    // exactly, including the text in parentheses.
                    case "Staff (ascending)":
                        result01 = result.OrderBy(p => p.StaffName);
                        break;
                    case "Staff (descending)":
                        result01 = result.OrderByDescending(p => p.StaffName);
                        break;
                    case "Attending (ascending)":
                        result01 = result.OrderBy(p => p.Provider);
                        break;
                    case "Attending (descending)":
                        result01 = result.OrderByDescending(p => p.Provider);
                        break;
                    case "Ward (ascending)":
                        result01 = result.OrderBy(p => p.WardName);
                        break;
                    case "Ward (descending)":
                        result01 = result.OrderByDescending(p => p.WardName);
                        break;
                }

                return result01.ToList();
            }
            finally
            {
                if (IWTrace.IsExitEnabled)
                {
                    IWTrace.Exit(MethodBase.GetCurrentMethod(), DateTime.UtcNow, startTime);
                }
            }
        }

        private static bool IsFemaleBed(BedInfo bed)
        {
            DateTime startTime = DateTime.UtcNow;
            if (IWTrace.IsEntryEnabled)
            {
                IWTrace.Entry(MethodBase.GetCurrentMethod(), startTime);
            }

            try
            {
                // This is the same test IsOccupiedBed uses for its first half, so every female row
                // also counts as occupied.
                return IsStringsEqual(bed.PatientGender, "Female");
            }
            finally
            {
                if (IWTrace.IsExitEnabled)
                {
                    IWTrace.Exit(MethodBase.GetCurrentMethod(), DateTime.UtcNow, startTime);
                }
            }
        }

        private static bool IsOccupiedBed(BedInfo bed)
        {
            DateTime startTime = DateTime.UtcNow;
            if (IWTrace.IsEntryEnabled)
            {
                IWTrace.Entry(MethodBase.GetCurrentMethod(), startTime);
            }

            try
            {
                // A bed counts as occupied only when its patient's gender reads Female or Male. A
                // bed with a patient whose gender is empty or anything else is treated as
                // available.
                return IsStringsEqual(bed.PatientGender, "Female") || IsStringsEqual(bed.PatientGender, "Male");
            }
            finally
            {
                if (IWTrace.IsExitEnabled)
                {
                    IWTrace.Exit(MethodBase.GetCurrentMethod(), DateTime.UtcNow, startTime);
                }
            }
        }

        /// <summary>
        /// The start and end dates are read as wall-clock times in the facility time zone and
        /// converted to UTC for the query. Results are converted back from UTC to the facility's
        /// time.
        /// </summary>
        public IList<BedCleanInfo> GetBedsClean(string wardList, II divisionId, II facilityId, DateTime startDate, DateTime endDate, TimeZoneInfo facilityTimeZone) 
        {
            DateTime startTime = DateTime.UtcNow;
            if (IWTrace.IsEntryEnabled) {
                IWTrace.Entry(MethodBase.GetCurrentMethod(), startTime);
			}

            try {
                // The division id is parsed only to choose the branch below. A non-empty extension
                // that is not a GUID makes Guid.Parse throw before any query runs.
                Guid? divisionGuid = null;

                if (divisionId != null && !string.IsNullOrEmpty(divisionId.extension))
                {
                    divisionGuid = Guid.Parse(divisionId.extension);
                }

                // A null zone argument is replaced by the facility's zone.
                if (facilityTimeZone == null)
                {
                    facilityTimeZone = TimeZoneUtil.GetTimeZoneInfo(facilityId);
                }

                // ConvertTimeToUtc throws when a value's Kind is Local or Utc and does not match
                // facilityTimeZone, so callers pass Unspecified values. For example, 08:00 in a
                // zone five hours behind UTC becomes 13:00 UTC.
                DateTime startDateUTC = TimeZoneInfo.ConvertTimeToUtc(startDate, facilityTimeZone);
                DateTime endDateUTC = TimeZoneInfo.ConvertTimeToUtc(endDate, facilityTimeZone);
                
                List<string> codeList =  new List<string>();
                codeList.Add("BED_ISOLATION");
                codeList.Add("EMS_NOTIFIED");                

                // The two icons are fetched once and handed to the translator for every cleaning
                // row.
                Dictionary<string, IconInfo> icons = FacadeManager.IconInterface.GetIconsByCodes(codeList);
                // Both icon codes must be in the returned dictionary; a missing code throws
                // KeyNotFoundException.
                IconInfo isolationIcon = icons["BED_ISOLATION"];
                IconInfo emsNotifyIcon = icons["EMS_NOTIFIED"];

                // Returned rows are converted back from UTC using facilityId. The facilityTimeZone
                // argument therefore affects only the query bounds, not the times shown.
                var bedCleanInfoCollection = TORSATRAFactory.BedManagerQueryClient.FilterBedClean(wardList, startDateUTC, endDateUTC).
                    Select(dcBC => DateTimeConverter.ConvertDateFromUTC<BedCleanInfo>(BMQueryTranslator.ToFacadeContract(dcBC, isolationIcon, emsNotifyIcon), facilityId)).ToList();

                Facility facility = EISFactory.InstanceFromWCF.GetFacility(facilityId);

                List<BedCleanInfo> removeFromListBedCleanInfo = new List<BedCleanInfo>();

                // With a division, the ward name column shows the division name and cleaning rows
                // for beds outside that division are dropped. Without one, each bed is looked up
                // on its own.
                if (divisionGuid.HasValue) {

                    // The division name is fetched once and used as every kept row's ward name.
                    string divisionName = FacadeManager.EntityInterface.GetDivisionById(divisionId).Name;

                    // The division's beds serve as both a filter and a source of bed names.
                    List<Bed> beds = EISFactory.InstanceFromWCF.GetBedsInDivision(divisionId, facility.VistaSite.Id).ToList();
                    
                    foreach (BedCleanInfo bci in bedCleanInfoCollection)
                    {
                        Bed bed = beds.Where(b => b.Id.extension.Equals(bci.Bed.Id.extension, StringComparison.InvariantCultureIgnoreCase)).FirstOrDefault();
                        if (bed != null)
                        {
                            // The directory name replaces the name that came from the cleaning
                            // query.
                            bci.Bed.Name = bed.Name;
                            bci.WardName = divisionName;
                        }
                        else
                        {
                            removeFromListBedCleanInfo.Add(bci);
                        }
                    }
                } 
                else 
                {
                    Division division = null;
                    // Without a division, each row costs a bed lookup plus a ward and division
                    // lookup, all remote.
                    foreach (BedCleanInfo bci in bedCleanInfoCollection)
                    {
                        // An exception in the lookups for one row leaves that row in the result
                        // with an empty ward name. Only rows that reach the else branch below are
                        // removed.
                        try
                        {
                            Bed bed = GetBed(bci.Bed.Id, facility.VistaSite.Id);
                            // A row is removed when its bed is missing, the bed has no wards, or
                            // the row carries no ward id.
                            if (bed != null && bed.WardList != null && bed.WardList.Count > 0 && bci.Ward != null && bci.Ward.Id != null)
                            {
                                bci.Bed.Name = bed.Name;
                                Ward ward = bed.WardList.Where(a => a.Id.extension.Equals(bci.Ward.Id.extension, StringComparison.InvariantCultureIgnoreCase)).FirstOrDefault();
                                if (ward != null)
                                {
                                    // The ward's division comes from EntityInterface, and its name
                                    // from a second lookup by the division's id.
                                    division = FacadeManager.EntityInterface.GetWardById(ward.Id).Division;

                                    if (division != null)
                                    {
                                        bci.WardName = FacadeManager.EntityInterface.GetDivisionById(division.Id).Name;
                                    }
                                    else
                                    {
                                        bci.WardName = string.Empty;
                                    }
                                }
                                else
                                {
                                    bci.WardName = string.Empty;
                                }
                            } else {
                                removeFromListBedCleanInfo.Add(bci);
                            }
                        }
                        catch
                        {
                            bci.WardName = string.Empty;
                        }
                    }
                }

                // Except drops the removed rows and also yields each remaining element only once,
                // judged by BedCleanInfo's default equality.
                return bedCleanInfoCollection.Except(removeFromListBedCleanInfo).ToList();               
            } finally {
                if (IWTrace.IsExitEnabled) {
                    IWTrace.Exit(MethodBase.GetCurrentMethod(), DateTime.UtcNow, startTime);
                }
            }
		}

        public BedClean GetBedCleanById(II bedCleanId, II facilityId) {
            DateTime startTime = DateTime.UtcNow;
            if (IWTrace.IsEntryEnabled) {
                IWTrace.Entry(MethodBase.GetCurrentMethod(), startTime);
            }

            try {
                // The translator receives this new object to fill. Its return value is what the
                // method uses from here on.
                BedClean bedClean = new BedClean();

                // The lookup is by cleaning-record id. GetBedCleanByBedId uses the same operation
                // with the bed id instead.
                var dcBC = TORSATRAFactory.BedManagerOperationsClient.GetBedCleaningOperation(bedCleanId, null);
                bedClean = BMOperationsTranslator.ToFacadeContract(dcBC, bedClean);
                // Times are converted from UTC to the facility's time before the record is
                // returned.
                bedClean = DateTimeConverter.ConvertDateFromUTC<BedClean>(bedClean, facilityId);

                // The bed name is looked up from the translated record's Bed and VistaSite ids, so
                // both must be present on the record.
                Bed bed = GetBed(bedClean.Bed.Id, bedClean.VistaSite.Id);

                if (bed != null)
                {
                    bedClean.Bed.Name = bed.Name;
                }

                if (bedClean.Ward != null)
                {
                    // Only the Id is read from the translated ward, and the full ward record
                    // replaces it. The division is replaced the same way below.
                    bedClean.Ward = FacadeManager.EntityInterface.GetWardById(bedClean.Ward.Id);
                }

                if (bedClean.Division != null)
                {
                    bedClean.Division = FacadeManager.EntityInterface.GetDivisionById(bedClean.Division.Id);
                }

                return bedClean;
            } finally {
                if (IWTrace.IsExitEnabled) {
                    IWTrace.Exit(MethodBase.GetCurrentMethod(), DateTime.UtcNow, startTime);
                }
            }
        }

        public BedClean GetBedCleanByBedId(II bedId, II facilityId) {
            DateTime startTime = DateTime.UtcNow;
            if (IWTrace.IsEntryEnabled) {
                IWTrace.Entry(MethodBase.GetCurrentMethod(), startTime);
            }

            try {
                BedClean bedClean = new BedClean();

                // Finds the cleaning record by bed. Apart from this lookup and the not-found
                // handling, the method matches GetBedCleanById.
                var dcBC = TORSATRAFactory.BedManagerOperationsClient.GetBedCleaningOperation(null, bedId);
                bedClean = BMOperationsTranslator.ToFacadeContract(dcBC, bedClean);
                bedClean = DateTimeConverter.ConvertDateFromUTC<BedClean>(bedClean, facilityId);

                Bed bed = GetBed(bedClean.Bed.Id, bedClean.VistaSite.Id);

                if (bed != null)
                {
                    bedClean.Bed.Name = bed.Name;
                }

                if (bedClean.Ward != null)
                {
                    bedClean.Ward = FacadeManager.EntityInterface.GetWardById(bedClean.Ward.Id);
                }

                if (bedClean.Division != null)
                {
                    bedClean.Division = FacadeManager.EntityInterface.GetDivisionById(bedClean.Division.Id);
                }

                return bedClean;
            } catch (FaultException<EntityNotFoundException>) {
                return null;                
            }
            finally {
                if (IWTrace.IsExitEnabled) {
                    IWTrace.Exit(MethodBase.GetCurrentMethod(), DateTime.UtcNow, startTime);
                }
            }
        }

        public void UpdateBedCleaning(BedClean bedclean, II facilityId) 
        {
            DateTime startTime = DateTime.UtcNow;
            if (IWTrace.IsEntryEnabled) {
                IWTrace.Entry(MethodBase.GetCurrentMethod(), startTime);
            }

            try
            {
                // Times are converted from facility time to UTC before translation, the reverse of
                // the conversion done when cleaning records are read.
                BedClean bedCleanUTC = DateTimeConverter.ConvertDateToUTC<BedClean>(bedclean, facilityId);
                TORSATRAFactory.BedManagerOperationsClient.UpdateBedCleaningOperation(BMOperationsTranslator.ToDataContract(bedCleanUTC));
            } finally {
                if (IWTrace.IsExitEnabled) {
                    IWTrace.Exit(MethodBase.GetCurrentMethod(), DateTime.UtcNow, startTime);
                }
            }
        }

        public BedUnavailable GetBedUnavailable(MinoTia.HL7.ITS.II bedId, MinoTia.HL7.ITS.II facilityId)
        {
            DateTime startTime = DateTime.UtcNow;
            if (IWTrace.IsEntryEnabled)
            {
                IWTrace.Entry(MethodBase.GetCurrentMethod(), startTime);
            }

            try
            {
                BedUnavailable bedUnavailable = null;
                // Any exception in this block is swallowed. A failure before translation returns
                // null, while a later one returns the object as filled so far, possibly with its
                // times still in UTC.
                try
                {
                    // The lookup is by bed id alone, with the first argument left null.
                    bedUnavailable = BMOperationsTranslator.ToFacadeContract(
                        TORSATRAFactory.BedManagerOperationsClient.GetBedUnavailable(null, bedId));

                    // The bed name is resolved with the site id carried on the unavailability
                    // record, not the facility id passed in.
                    Bed bed = GetBed(bedId, bedUnavailable.VistaSite.Id);
                    if (bed != null)
                    {
                        bedUnavailable.Bed.Name = bed.Name;
                    }

                    // The return value is ignored, so this relies on the converter changing the
                    // object in place.
                    DateTimeConverter.ConvertDateFromUTC<BedUnavailable>(bedUnavailable, facilityId);
                }
                catch { }
                return bedUnavailable;
            }
            finally
            {
                if (IWTrace.IsExitEnabled)
                {
                    IWTrace.Exit(MethodBase.GetCurrentMethod(), DateTime.UtcNow, startTime);
                }
            }
        }

        public void UpdateBed(Bed bed) {
            DateTime startTime = DateTime.UtcNow;
            if (IWTrace.IsEntryEnabled) {
                IWTrace.Entry(MethodBase.GetCurrentMethod(), startTime);
            }

            try
            {
                // Writes the bed through EISFactory.Instance, not the InstanceFromWCF client the
                // reads use.
                EISFactory.Instance.UpdateBed(bed);
            } finally {
                if (IWTrace.IsExitEnabled) {
                    IWTrace.Exit(MethodBase.GetCurrentMethod(), DateTime.UtcNow, startTime);
                }
            }
        }         

        public void InsertBedUnavailableHistory(BedUnavailableHistory bedUnavailableHistory, II facilityId) {
            DateTime startTime = DateTime.UtcNow;
            if (IWTrace.IsEntryEnabled) {
                IWTrace.Entry(MethodBase.GetCurrentMethod(), startTime);
            }

            try {
                // Times are converted from facility time to UTC before the history record is
                // translated and inserted.
                BedUnavailableHistory bedUnavailableHistoryUTC = DateTimeConverter.ConvertDateToUTC<BedUnavailableHistory>(bedUnavailableHistory, facilityId);
                TORSATRAFactory.BedManagerOperationsClient.InsertBedUnavailableHistory(BMOperationsTranslator.ToDataContract(bedUnavailableHistoryUTC));
            } finally {
                if (IWTrace.IsExitEnabled) {
                    IWTrace.Exit(MethodBase.GetCurrentMethod(), DateTime.UtcNow, startTime);
                }
            }
        }

        public IList<BedOccupancyCount> GetPercentageOfOccupancy(string vistaSitesList, string wardsList, IList<II> facilityIdList) {
            DateTime startTime = DateTime.UtcNow;
            if (IWTrace.IsEntryEnabled)
            {
                IWTrace.Entry(MethodBase.GetCurrentMethod(), startTime);
            }

            try
            {
                List<BedOccupancyCount> listOccupancyCount = new List<BedOccupancyCount>();

                // The occupancy data is fetched once for all sites and wards, then filtered per
                // facility by the beds found in that facility's divisions.
                List<TORSATRA.DataContracts.BedOccupancyCount> bedOccupancyInfo = TORSATRAFactory.BedManagerQueryClient.GetPercentageOfOccupancy(vistaSitesList, wardsList).ToList();

                // The counters are overwritten for each facility, so every BedOccupancyCount
                // reflects only that facility's beds.
                int numberOfBeds = 0;
                int occupiedBeds = 0;
                int unavailableBeds = 0;
                Facility facility = null;
                List<Division> divisionList = null;
                List<Bed> bedList = null;
                foreach (II ii in facilityIdList)
                {
                    // Each facility costs one facility lookup, one division lookup and one bed
                    // lookup per division.
                    facility = EISFactory.InstanceFromWCF.GetFacility(ii);
                    divisionList = EISFactory.InstanceFromWCF.GetDivisions(ii).ToList();

                    bedList = new List<Bed>();
                    foreach (Division div in divisionList)
                    {
                        bedList.AddRange(EISFactory.InstanceFromWCF.GetBedsInDivision(div.Id, facility.VistaSite.Id));
                    }
                    // A bed assigned to several divisions is returned once per division, so
                    // duplicates are removed before counting, or the same bed would inflate the
                    // total.
                    bedList = bedList.Distinct().ToList();

                    // The total counts distinct directory beds, not the occupancy rows, so beds
                    // without occupancy data still count toward the total.
                    numberOfBeds = bedList.Count(); 

                    // A bed counts as occupied only if it belongs to this facility's divisions and
                    // appears in the occupancy data flagged as occupied; bed ids are matched on
                    // extension alone, ignoring case.
                    occupiedBeds = bedList.Where(bed => bedOccupancyInfo.Where(bedOccupacyInfo => bedOccupacyInfo.IsOccupiedBed).Select(bedOccupacyInfo => bedOccupacyInfo.BedId.extension).Contains( bed.Id.extension, StringComparer.InvariantCultureIgnoreCase)).Count();

                    // A bed flagged both occupied and unavailable counts in both totals. Worked
                    // example: 40 beds, 4 unavailable and 27 occupied give 27 / 36 × 100 = 75. 20
                    // occupied gives 55.55…, which the int cast truncates to 55. If every bed is
                    // unavailable, the result is 0.
                    unavailableBeds = bedList.Where(bed => bedOccupancyInfo.Where(bedOccupacyInfo => bedOccupacyInfo.IsUnavailableBed).Select(bedOccupacyInfo => bedOccupacyInfo.BedId.extension).Contains(bed.Id.extension, StringComparer.InvariantCultureIgnoreCase)).Count();

                    //Formula: Occp/(Total - unavailableBeds) * 100
                    listOccupancyCount.Add(new BedOccupancyCount
                                               {
                                                   FacilityId = ii,
                                                   OccupancyPercent = (numberOfBeds - unavailableBeds) > 0 ? (int)(((double)occupiedBeds / (numberOfBeds - unavailableBeds)) * 100) : 0
                                               });
                }

                return listOccupancyCount;
            }
            finally
            {
                if (IWTrace.IsExitEnabled)
                {
                    IWTrace.Exit(MethodBase.GetCurrentMethod(), DateTime.UtcNow, startTime);
                }
            }
        }

        /// <summary>
        /// Resolves bed and ward names for the site's occupied-bed rows using the InstanceWindows
        /// and BedManagerQueryClientWindows clients. Unlike the other public methods, it writes no
        /// entry or exit traces.
        /// </summary>
        public IList<OccupiedBedInfo> GetOccupiedBeds(II vistaSiteId)
        {
            // The site-wide ward and bed lists serve as lookup tables. Only misses cost a further
            // remote call for each row.
            IList<Ward> wardList = EISFactory.InstanceWindows.GetWardsByVistaSiteId(vistaSiteId);
            List<Bed> bedList = EISFactory.InstanceWindows.GetBedsByVista(vistaSiteId);

            List<TORSATRA.DataContracts.OccupiedBedInfo> occupiedBedsList = TORSATRAFactory.BedManagerQueryClientWindows.GetOccupiedBeds(vistaSiteId).ToList();
            List<Facade.Data.OccupiedBedInfo> result = new List<Facade.Data.OccupiedBedInfo>();
            Bed bed = null;
            Ward ward = null;
            foreach (var obi in occupiedBedsList)
            {
                // Guid.ToString never returns an empty string, so only the Guid.Empty check
                // filters anything. Beds and wards missing from the site-wide lists are fetched
                // one at a time.
                if (!string.IsNullOrEmpty(obi.BedUID.ToString()) && obi.BedUID != Guid.Empty)
                {
                    // A bed is matched by comparing its id extension with the GUID's string form,
                    // ignoring case, so the letter case of the GUID text does not matter.
                    bed = bedList.Where(b => b.Id.extension.Equals(obi.BedUID.ToString(), StringComparison.InvariantCultureIgnoreCase)).FirstOrDefault();
                    if (bed == null)
                    {
                        // The fallback builds the bed id from the site id's root and the bed
                        // GUID's string.
                        bed = EISFactory.InstanceWindows.GetBed(new II(vistaSiteId.root, obi.BedUID.ToString()), vistaSiteId);
                    }
                }
                else
                {
                    bed = null;
                }

                // The ward is always looked up, even when WardUID is Guid.Empty, and a miss
                // triggers a remote ward fetch.
                ward = wardList.Where(b => b.Id.extension.Equals(obi.WardUID.ToString(), StringComparison.InvariantCultureIgnoreCase)).FirstOrDefault();
                if (ward == null)
                {
                    ward = EISFactory.InstanceWindows.GetWard(new II(vistaSiteId.root, obi.WardUID.ToString()));
                }

                // Bed and ward fields are null when no match was found. All other fields are
                // copied from the query row as they are.
                result.Add(new Facade.Data.OccupiedBedInfo()
                {
                    ActIEN = obi.ActIEN,
                    PatientUID = obi.PatientUID.ToString(),
                    BedIEN = bed != null ? bed.Ien : null,
                    BedName = bed != null ? bed.Name : null,
                    WardIEN = ward != null ? ward.Ien : null,
                    WardName = ward != null ? ward.Name : null,
                    EnteredDate = obi.EnteredDate,
                    EventDate = obi.EventDate,
                    Id = obi.Id,
                    IsAdmission = obi.IsAdmission
                });
            }

            return result;
        }

        public void DeleteIconAssociation(Guid patientUID)
        {
            DateTime startTime = DateTime.UtcNow;
            if (IWTrace.IsEntryEnabled)
            {
                IWTrace.Entry(MethodBase.GetCurrentMethod(), startTime);
            }

            try
            {
                // Associations are removed by patient UID alone, with no bed or facility given.
                TORSATRAFactory.BedManagerOperationsClient.DeleteIconAssociation(patientUID);
            }
            finally
            {
                if (IWTrace.IsExitEnabled)
                {
                    IWTrace.Exit(MethodBase.GetCurrentMethod(), DateTime.UtcNow, startTime);
                }
            }
        }

        public void ExportWhiteboardReportData(List<Facility> facilities)
        {
            DateTime startTime = DateTime.UtcNow;
            if (IWTrace.IsEntryEnabled)
            {
                IWTrace.Entry(MethodBase.GetCurrentMethod(), startTime);
            }

            try
            {
                // Render fills all of these out values, but only the returned bytes are used.
                Warning[] warningsWord;
                string[] streamIdsWord;
                string mimeTypeWord = string.Empty;
                string encodingWord = string.Empty;
                string extensionWord = string.Empty;
                ReportDataSource rptDataSour = null;
                byte[] bytesWord;

                List<WhiteboardBedInfo> whiteboardBedInfo = null;
                List<Division> divisions = null;
                // One viewer and one report definition are shared across all facilities and
                // divisions in this export.
                ReportViewer reportViewer1 = new Microsoft.Reporting.WebForms.ReportViewer();

                reportViewer1.ProcessingMode = Microsoft.Reporting.WebForms.ProcessingMode.Local;
                // The report runs with unrestricted permissions in its sandbox AppDomain.
                reportViewer1.LocalReport.SetBasePermissionsForSandboxAppDomain(new System.Security.PermissionSet(System.Security.Permissions.PermissionState.Unrestricted));
                // The report definition is loaded from a relative path, so it is resolved against
                // the running application's base.
                reportViewer1.LocalReport.ReportPath = System.Web.HttpUtility.UrlPathEncode("LocalReportWhiteboard/WardWhiteboard.rdlc");

                foreach (Facility fac in facilities)
                {
                    // Divisions come from EntityInterface, and each division decides through its
                    // own WhiteboardReportPath where its file goes.
                    divisions = FacadeManager.EntityInterface.GetDivisions(fac.Id).ToList();

                    foreach (Division div in divisions)
                    {
                        // Only divisions with a configured folder are exported, and divisions with
                        // no bed rows produce no file.
                        if (!string.IsNullOrEmpty(div.WhiteboardReportPath))
                        {
                            try
                            {
                                // GetWhiteboardDataSource runs the full GetBedOccupancy pipeline
                                // for the division.
                                whiteboardBedInfo = GetWhiteboardDataSource(fac, div);                            

                                if (whiteboardBedInfo != null && whiteboardBedInfo.Count > 0)
                                {
                                    // "DataSet1" must match the dataset name the report definition
                                    // expects, or the render fails and the catch below traces it.
                                    rptDataSour = new ReportDataSource("DataSet1", whiteboardBedInfo);

                                    // The same viewer is reused for every division, so the data
                                    // sources are cleared before each render to keep the previous
                                    // division's data out of the next report.
                                    reportViewer1.LocalReport.DataSources.Clear();
                                    reportViewer1.LocalReport.DataSources.Add(rptDataSour);
                                    // "WORD" selects the Word renderer, and
                                    // SaveWhiteboardReportFile saves the bytes with a .doc
                                    // extension.
                                    bytesWord = reportViewer1.LocalReport.Render("WORD", null, out mimeTypeWord, out encodingWord, out extensionWord, out streamIdsWord, out warningsWord);
                                    SaveWhiteboardReportFile(fac, div, bytesWord);
                                }
                            }
                            catch (Exception ex)
                            {
                                // A division that fails is traced, and the export goes on with the next one.
                                Tracer.TraceException(ex);
                            }
                        }
                    }
                }
            } catch (Exception ex)
            {
                // Trace if any issue occurs, don't break whiteboard export process
                Tracer.TraceException(ex);
            }
            finally
            {
                if (IWTrace.IsExitEnabled)
                {
                    IWTrace.Exit(MethodBase.GetCurrentMethod(), DateTime.UtcNow, startTime);
                }
            }
        }

        private List<WhiteboardBedInfo> GetWhiteboardDataSource(Facility facility, Division division)
        {
            DateTime startTime = DateTime.UtcNow;
            if (IWTrace.IsEntryEnabled)
            {
                IWTrace.Entry(MethodBase.GetCurrentMethod(), startTime);
            }

            try
            {                
                // Only active icons of the facility are passed on. Guid.Parse throws if the
                // facility id extension is not a GUID.
                List<IconInfo> icons = FacadeManager.IconInterface.GetAllIconsByFacility(Guid.Parse(facility.Id.extension)).Where(a => a.Active).ToList();
                // All wards of the division are passed, so the occupancy query covers the whole
                // division.
                List<Ward> wards = FacadeManager.EntityInterface.GetWardsByDivisionId(division.Id).ToList<Ward>();

                // This always passes the do-not-display flag, so DND and OOS beds are left out of
                // whiteboard reports.
                IList<BedInfo> bedDatasource = GetBedOccupancy(wards, division.Id, facility, null, true, null);

                // The display options are fixed strings, so every exported report uses the same
                // settings. The null status and sort passed above give all beds ordered by
                // division and bed name.
                List<WhiteboardBedInfo> result = WhiteboardBedInfo.GetWhiteboardData(icons, "Blue/Pink", "FirstAndLast4", "Staff and Attending", bedDatasource,true);

                return result;
            }
            finally
            {
                if (IWTrace.IsExitEnabled)
                {
                    IWTrace.Exit(MethodBase.GetCurrentMethod(), DateTime.UtcNow, startTime);
                }
            }
        }

        private void SaveWhiteboardReportFile(Facility facility, Division division, byte[] fileBytes)
        {
            DateTime startTime = DateTime.UtcNow;
            if (IWTrace.IsEntryEnabled)
            {
                IWTrace.Entry(MethodBase.GetCurrentMethod(), startTime);
            }

            try
            {
                // If the facility has no time zone, the timestamp in the file name stays in UTC.
                DateTime facilityDate = DateTime.UtcNow;
                TimeZoneInfo facilityTimeZone = FacadeUtil.GetFacilityTimeZoneInfoByFacilityId(facility.Id);
                if (facilityTimeZone != null)
                {
                    facilityDate = TimeZoneInfo.ConvertTime(facilityDate, facilityTimeZone);
                }

                StringBuilder fileName = new StringBuilder();
                fileName.Append(facility.Code);
                fileName.Append(", ");
                // A missing address or city leaves an empty segment, for example "CODE, , 123 -
                // Div".
                fileName.Append(facility.Address1 != null ? (!string.IsNullOrEmpty(facility.Address1.city) ? facility.Address1.city : string.Empty) : string.Empty);
                fileName.Append(", ");
                fileName.Append(facility.SiteNumber);
                fileName.Append(" - ");
                fileName.Append(division.Name);

                // The prefix without the timestamp is used to delete earlier reports for the same
                // division before the new file is written, so only the latest copy is kept.
                // Example name: "CODE, City, 123 - Div (Monday, January 01, ... 10.15.00 AM).doc",
                // where the colons are changed to dots because they are not allowed in file names.
                string searchPattern = fileName.ToString();

                fileName.Append(" (");
                // The "F" pattern follows the current culture, so the timestamp text depends on
                // the culture of the exporting process.
                fileName.Append(string.Format("{0:F}", facilityDate).Replace(':', '.'));
                fileName.Append(").doc");

                string newWhiteboardPath = division.WhiteboardReportPath;

                // check if the LOB for the ward group has a folder created for their whiteboard report
                try
                {
                    // A missing folder raises DirectoryNotFoundException, which the catch below
                    // only traces, so the caller sees no error.
                    if (Directory.Exists(newWhiteboardPath))
                    {
                        // PRE-CLEAN UP:
                        try
                        {
                            // A failure while deleting old files is traced and does not stop the
                            // new file from being written.
                            foreach (string s in Directory.GetFiles(newWhiteboardPath))
                            {
                                if (Path.GetFileName(s).StartsWith(searchPattern))
                                {
                                    File.Delete(s);
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            Tracer.TraceException(ex);
                        }

                        // If Write throws, the stream is not closed.
                        FileStream fileStream = File.Create(Path.Combine(newWhiteboardPath, fileName.ToString()));
                        // File.Create replaces any file that already has the same name.
                        fileStream.Write(fileBytes, 0, fileBytes.Length);
                        fileStream.Close();
                    }
                    else
                    {
                        throw new DirectoryNotFoundException("Whiteboard Report: Directory not found exception - " + newWhiteboardPath + " for Ward Group " + division.Name);
                    }
                }
                catch (Exception ex)
                {
                    Tracer.TraceException(ex);
                }
            }
            finally
            {
                if (IWTrace.IsExitEnabled)
                {
                    IWTrace.Exit(MethodBase.GetCurrentMethod(), DateTime.UtcNow, startTime);
                }
            }
        }

        public List<BedCleanInfo> FilterBedCleanAssignedAndPending(List<Ward> wardList, string acceptedBy, II facilityId)
        {
            DateTime startTime = DateTime.UtcNow;
            if (IWTrace.IsEntryEnabled)
            {
                IWTrace.Entry(MethodBase.GetCurrentMethod(), startTime);
            }

            try
            {
                // The ward filter string ends with a comma, in the same format GetBedOccupancy
                // builds.
                StringBuilder wardIdList = new StringBuilder();

                foreach (Ward ward in wardList)
                {
                    wardIdList.Append(ward.Id.extension);
                    wardIdList.Append(",");
                }

                List<string> codeList = new List<string>();
                codeList.Add("BED_ISOLATION");
                codeList.Add("EMS_NOTIFIED"); 

                // Both icon codes must be in the returned dictionary, or the indexers throw
                // KeyNotFoundException.
                Dictionary<string, IconInfo> icons = FacadeManager.IconInterface.GetIconsByCodes(codeList);
                IconInfo isolationIcon = icons["BED_ISOLATION"];
                IconInfo emsNotifyIcon = icons["EMS_NOTIFIED"];

                // Each row is translated with both icons and then converted from UTC to the
                // facility's time.
                List<BedCleanInfo> bedCleanInfo = TORSATRAFactory.BedManagerQueryClient.FilterBedCleanAssignedAndPending(wardIdList.ToString(), acceptedBy).
                   Select(dcBC => DateTimeConverter.ConvertDateFromUTC<BedCleanInfo>(BMQueryTranslator.ToFacadeContract(dcBC, isolationIcon, emsNotifyIcon), facilityId)).ToList();

                Facility facility = EISFactory.InstanceFromWCF.GetFacility(facilityId);
                 
                var divisions = FacadeManager.EntityInterface.GetDivisions(facilityId).ToList();

                // All bed ids go to one batch lookup instead of one call per row, using the same
                // empty-id filter as GetBedOccupancy.
                var beds = EISFactory.InstanceFromWCF.GetBeds(bedCleanInfo.Select(bi => bi.Bed.Id).Where(ii => ii != null && !string.IsNullOrEmpty(ii.extension) && ii.extension != Guid.Empty.ToString()).ToList(), facility.VistaSite.Id).OrderBy(a => a.Name).ToList();

                Division division = null;
                Ward w = null;
                List<BedCleanInfo> removeFromListBedCleanInfo = new List<BedCleanInfo>();

                foreach (BedCleanInfo bci in bedCleanInfo)
                {
                    // Beds are matched on extension, ignoring case. Rows whose bed did not come
                    // back are removed at the end.
                    Bed bed = beds.Where(b => b.Id.extension.Equals(bci.Bed.Id.extension, StringComparison.InvariantCultureIgnoreCase)).FirstOrDefault();
                    if (bed != null)
                    {
                        // The row's bed is replaced by the full directory record, not just its
                        // name.
                        bci.Bed = bed;

                        // The ward name column is filled with the name of the first division of
                        // the bed's ward. If the ward is not in wardList, the column is left
                        // empty.
                        w = wardList.Where(a => a.Id.extension.Equals(bci.Ward.Id.extension, StringComparison.InvariantCultureIgnoreCase)).FirstOrDefault();
                        if (w != null && w.DivisionList != null && w.DivisionList.Count > 0)
                        {
                            // Only the ward's first listed division is used, and it must also
                            // belong to the facility's divisions.
                            division = divisions.Where(a => a.Id.extension.Equals(w.DivisionList[0].Id.extension, StringComparison.InvariantCultureIgnoreCase)).FirstOrDefault();

                            if (division != null)
                            {
                                bci.WardName = division.Name;
                            }
                            else
                            {
                                bci.WardName = string.Empty;
                            }
                        }
                        else
                        {
                            bci.WardName = string.Empty;
                        }
                    } 
                    else
                    {
                        removeFromListBedCleanInfo.Add(bci);
                    }
                }

                // Except removes the unmatched rows and also yields each remaining row only once.
                return bedCleanInfo.Except(removeFromListBedCleanInfo).ToList();
            }
            finally
            {
                if (IWTrace.IsExitEnabled)
                {
                    IWTrace.Exit(MethodBase.GetCurrentMethod(), DateTime.UtcNow, startTime);
                }
            }
        }

        public void ManageBedStaff(Bed bed, Division division, string staff, Patient patient, Facility facility)
        {
            DateTime startTime = DateTime.UtcNow;
            if (IWTrace.IsEntryEnabled)
            {
                IWTrace.Entry(MethodBase.GetCurrentMethod(), startTime);
            }
            
            try
            {
                // A null or empty staff value means the bed's staff record is deleted rather than
                // written.
                if (string.IsNullOrEmpty(staff))
                {
                        // A delete that fails, for example because there is no staff record, is
                        // ignored, so clearing staff never throws.
                        try
                        {
                            TORSATRAFactory.BedManagerOperationsClient.DeleteBedStaff(bed.Id);
                        }
                        catch { }
                }
                else
                {
                    // bed must be non-null, while division, patient and facility may be null and
                    // then send null ids.
                    TORSATRAFactory.BedManagerOperationsClient.CreateBedStaff(
                        new TORSATRA.DataContracts.BedStaff()
                        { 
                            BedId = bed.Id, 
                            DivisionId = division == null ? null : division.Id, 
                            Staff = staff, 
                            PatientId = patient == null ? null : patient.Id,
                            FacilityId = facility == null ? null : facility.Id
                        }
                    );
                }
            }
            finally
            {
                if (IWTrace.IsExitEnabled)
                {
                    IWTrace.Exit(MethodBase.GetCurrentMethod(), DateTime.UtcNow, startTime);
                }
            }
        }

        public List<BedStaffHistory> GetBedStaffHistory(II bedId, II facilityId)
        {
            DateTime startTime = DateTime.UtcNow;
            if (IWTrace.IsEntryEnabled)
            {
                IWTrace.Entry(MethodBase.GetCurrentMethod(), startTime);
            }

            try
            {
                Facility facility = EISFactory.InstanceFromWCF.GetFacility(facilityId);
                // The bed is fetched once, and its name is copied onto every history row below.
                Bed bed = GetBed(bedId, facility.VistaSite.Id);

                List<TORSATRA.DataContracts.BedStaffHistory> bedStaffHistory = TORSATRAFactory.BedManagerQueryClient.GetBedStaffHistory(bedId);
                // Each history row is translated and then converted from UTC to the facility's
                // time.
                List<BedStaffHistory> result = bedStaffHistory.Select(a => DateTimeConverter.ConvertDateFromUTC<BedStaffHistory>(BMQueryTranslator.ToFacadeContract(a), facilityId)).ToList();

                // If the bed lookup returned null while history rows exist, this line throws.
                result.ForEach(b => {b.Bed.Name = bed.Name;});


                return result;
            }
            finally
            {
                if (IWTrace.IsExitEnabled)
                {
                    IWTrace.Exit(MethodBase.GetCurrentMethod(), DateTime.UtcNow, startTime);
                }
            }
        }

        public void SendCleanDirtyBedNotifications(BedClean bedClean)
        {
            DateTime startTime = DateTime.UtcNow;
            if (IWTrace.IsEntryEnabled)
            {
                IWTrace.Entry(MethodBase.GetCurrentMethod(), startTime);
            }

            // emailToField is declared outside the try so the catch can trace the recipient list
            // that was being built.
            string emailToField = string.Empty;
            try
            {
                int emailCount = 0;

                List<Facility> facilityList = null;

                // The bed's divisions decide both which facilities are notified and which
                // notifications apply.
                var divisions = EISFactory.InstanceFromWCF.GetDivisionsForBed(bedClean.Bed.Id, bedClean.VistaSite.Id);
                
                Bed bed = EISFactory.InstanceFromWCF.GetBed(bedClean.Bed.Id, bedClean.VistaSite.Id);

                IList<Ward> wards = null;
                if(bed.WardList != null && bed.WardList.Count > 0)
                {
                    // All of the bed's wards are fetched in one call, and their names go into the
                    // mail body.
                    wards = EISFactory.InstanceFromWCF.GetWards(bed.WardList.Select(wrd => wrd.Id).ToList());
                }

                if (divisions != null)
                {
                    // One entry is created for each division, carrying only the facility id, even
                    // when several divisions share a facility.
                    facilityList = divisions.Select(division => new Facility{ Id = division.Facility.Id }).ToList();
                    
                    List<Facade.Data.Module> modules = null;
                    List<Facility> facilitiesToBeRemoved = new List<Facility>();
                    foreach (Facility fac in facilityList)
                    {
                        // Each facility's module list is fetched to check whether bed cleaning is
                        // turned off there.
                        modules = FacadeManager.ConfigurationInterface.GetModules(fac.Id.root, fac.Id).ToList();
                        // A facility is skipped only when the BED_CLN module reads exactly "No".
                        // It throws if the module is not configured.
                        if (modules.Where(a => a.Code.Equals("BED_CLN", StringComparison.InvariantCultureIgnoreCase)).FirstOrDefault().CurrentlyInUse.code.Equals("No", StringComparison.InvariantCultureIgnoreCase))
                        {
                            facilitiesToBeRemoved.Add(fac);
                        }
                    }
                    // The check below is always true because the list is never null; iterating an
                    // empty list is harmless.
                    if (facilitiesToBeRemoved != null || facilitiesToBeRemoved.Count > 0)
                    {
                        foreach (Facility fac in facilitiesToBeRemoved)
                        {
                            facilityList.Remove(fac);
                        }
                    }

                    // When no facility remains, the method returns without sending mail or
                    // updating the cleaning record. The exit trace still runs.
                    if (facilityList == null || facilityList.Count == 0)
                    {
                        return;
                    }

                    // The bed id's root is passed as the organization id for the notification
                    // lookup.
                    string orgOID = bed.Id.root;
                    VistASettings vistaSettings = FacadeManager.ConfigurationInterface.GetVistASettings(bedClean.VistaSite.Id);
                    TimeZoneInfo vistaTimeZone;
                    if (vistaSettings != null && vistaSettings.SiteTimeZone != null)
                    {
                        // The site's zone is resolved from its settings. Without settings, the
                        // server's local zone is used.
                        vistaTimeZone = TimeZoneInfo.FindSystemTimeZoneById(vistaSettings.SiteTimeZone.displayName);
                    }
                    else
                    {
                        vistaTimeZone = TimeZoneInfo.Local;
                    }

                    FacilitySettings fs;
                    List<EMSNotification> emsnList;
                    string emailFrom;
                    foreach (Facility facility in facilityList)
                    {
                        // The recipient list is reset for each facility, so each facility sends
                        // its own mail.
                        emailToField = string.Empty;
                        fs = FacadeManager.ConfigurationInterface.GetFacilitySettings(facility.Id);                                                
                        emsnList = FacadeManager.ConfigurationInterface.GetEMSNotifications(orgOID, facility.Id);
                        // Each facility supplies its own sender. Without one, that facility's mail
                        // is skipped by the check below.
                        emailFrom = fs.EMSMailSender;
                        foreach (EMSNotification notification in emsnList)
                        {
                            // A notification applies only when its Location equals, ignoring case,
                            // the name of one of the bed's divisions. An open cleaning means the
                            // bed is dirty; a completed date means it is clean.
                            if (divisions.Where(a => a.Name.Equals(notification.Location, StringComparison.InvariantCultureIgnoreCase)).FirstOrDefault() != null)
                            {
                                if (!bedClean.CompletedDate.HasValue)
                                {
                                    // These flags are compared case-sensitively with "Yes".
                                    // Matching notifications add their addresses comma-separated,
                                    // with no check for duplicates.
                                    if (notification.BedControllerDirty.code == "Yes")
                                    {
                                        emailToField = emailToField + (string.IsNullOrEmpty(emailToField) ? "" : ",") + notification.BedControllerEmail;
                                    }
                                    if (notification.EMSDirty.code == "Yes")
                                    {
                                        emailToField = emailToField + (string.IsNullOrEmpty(emailToField) ? "" : ",") + notification.EMSEmail;
                                    }
                                    if (notification.VistaGroupDirty.code == "Yes")
                                    {
                                        emailToField = emailToField + (string.IsNullOrEmpty(emailToField) ? "" : ",") + notification.VistaGroupMail;
                                    }
                                }
                                else
                                {
                                    if (notification.BedControllerCleaned.code == "Yes")
                                    {
                                        emailToField = emailToField + (string.IsNullOrEmpty(emailToField) ? "" : ",") + notification.BedControllerEmail;
                                    }
                                    if (notification.EMSCleaned.code == "Yes")
                                    {
                                        emailToField = emailToField + (string.IsNullOrEmpty(emailToField) ? "" : ",") + notification.EMSEmail;
                                    }
                                    if (notification.VistaGroupCleaned.code == "Yes")
                                    {
                                        emailToField = emailToField + (string.IsNullOrEmpty(emailToField) ? "" : ",") + notification.VistaGroupMail;
                                    }
                                }
                            }
                        }

                        // A mail is sent only when both recipients and sender are non-blank.
                        if (!string.IsNullOrWhiteSpace(emailToField) && !string.IsNullOrWhiteSpace(emailFrom))
                        {
                            string emailSubject = bedClean.CompletedDate.HasValue ? "Bed cleaned" : "Dirty bed";

                            // Placeholder {4} appears only for cleaned beds. string.Format ignores
                            // unused arguments, so CompletedBy can be passed in both cases.
                            string emailBody = "RoomBed: {0}" + Environment.NewLine + 
                                                "Vista Ward: {1}" + Environment.NewLine +
                                                (bedClean.CompletedDate.HasValue ? "Cleaned by: {4}" + Environment.NewLine : string.Empty) +
                                                "Date/time: {2}" + Environment.NewLine + 
                                                "Isolation: {3}";

                            string isIsol = "No";

                            //ISOL
                            TORSATRA.DataContracts.BedUnavailable bedUnav = null;
                            try
                            {
                                // The isolation check uses the FromWCF client, and any failure
                                // leaves bedUnav null.
                                bedUnav = TORSATRAFactory.BedManagerOperationsClientFromWCF.GetBedUnavailable(null, bedClean.Bed.Id);                                
                            }catch { }
                            // Any reason code containing ISOLATION counts, and a failed lookup
                            // counts as no isolation.
                            if (bedUnav != null && bedUnav.Reason.code.Contains("ISOLATION")) //It could be BED_ISOLATION or PATIENT_ISOLATION
                            {
                                isIsol = "Yes";
                            }

                            // The requested date is taken as UTC and converted to the site's time
                            // zone. Without one, the current UTC time is used.
                            DateTime dateRequired = bedClean.RequestedDate.HasValue ? DateTime.SpecifyKind(bedClean.RequestedDate.Value, DateTimeKind.Unspecified) : DateTime.UtcNow ;

                            // DateTime.SpecifyKind marks the requested date as Unspecified so
                            // ConvertTimeFromUtc accepts it. DateTime.UtcNow already has Kind Utc.
                            // The "MM/dd/yy HH:mm" format gives a two-digit month, day and year
                            // with 24-hour time, and "/" prints the culture's date separator.
                            string emailText = string.Format(emailBody, 
                                                        bed.Name,
                                                        wards != null && wards.Count > 0 ? string.Join("; ",wards.Select(w => w.Name)): string.Empty, 
                                                        TimeZoneInfo.ConvertTimeFromUtc(dateRequired, vistaTimeZone).ToString("MM/dd/yy HH:mm"),
                                                        isIsol,
                                                        bedClean.CompletedBy);

                            // The SMTP host comes from the SmtpHost app setting, and the port is
                            // fixed at 25. An exception here jumps to the catch, so the record
                            // update below is skipped.
                            SendMail.Execute(emailFrom, emailToField, emailSubject, emailText, ConfigurationManager.AppSettings["SmtpHost"], 25, null);
                            // The count rises only after a send returns without throwing.
                            ++emailCount;
                        }
                    }
                }

                // The record is updated only if at least one mail went out. Dirty beds are marked
                // EMS notified "Yes" and cleaned beds have the flag cleared.
                if (emailCount > 0)
                {
                    bedClean.EMSNotify = bedClean.CompletedDate.HasValue ? null : "Yes";
                    // The record is translated from the changed bedClean and saved through the
                    // FromWCF operations client.
                    TORSATRA.DataContracts.BedCleaningOperation dcBC = BMOperationsTranslator.ToDataContract(bedClean);
                    TORSATRAFactory.BedManagerOperationsClientFromWCF.UpdateBedCleaningOperation(dcBC);
                }
            }
            catch (Exception ex)
            {
                // The recipient list built so far is traced before the exception, so a failed send
                // can be matched to its addresses.
                Tracer.TraceMessage("SendMail To Field: " + emailToField);
                Tracer.TraceException(ex);
            }
            finally
            {
                if (IWTrace.IsExitEnabled)
                {
                    IWTrace.Exit(MethodBase.GetCurrentMethod(), DateTime.UtcNow, startTime);
                }
            }
        }
    }
}
