// Stand-in for the bed manager's query service (IBedManagerQueryService). It answers from the
// records of BedManagerStore (data/bedmanager.xml, and what the operations stand-in has stored
// since): the bed board (occupancy from the current admissions of the given wards, bed
// availability, cleaning, staff, icons and waiting patients), bed cleaning lists, the waiting list
// and its counts, transfers from community hospitals, acts, evacuation lists, icons, EMS staff and
// VistA import job logs. The VistA integration's own queries are in BedManagerQueryService.VistA.cs.
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using MinoTia.HL7.ITS;
using TORSATRA.DataContracts;
using TORSATRA.ServicesWrapper.BMService;
using TORSATRA.Utils;

namespace ServicesHost
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, IncludeExceptionDetailInFaults = true)]
    public partial class BedManagerQueryService : IBedManagerQueryService
    {
        private const string WaitingListInfo = "Waiting: {0}";

        private readonly BedManagerStore store;

        public BedManagerQueryService(BedManagerStore store)
        {
            this.store = store;
        }

        /// <summary>
        /// The facility's waiting list items requested since the given time; "current" ones are
        /// still waiting, "in house" ones are of patients admitted now.
        /// </summary>
        public List<AdmissionInfo> FilterAdmissions(Guid facilityUid, DateTime filterAdmissionCreationTime, bool isOnlyCurrentWaitingAdmission, bool isOnlyInHouseWaitingAdmission)
        {
            lock (store)
            {
                var stays = store.CurrentStays();
                return store.WaitingListItems.Where(w => BedManagerStore.Is(w.FacilityId, facilityUid) && w.RequestedDate >= filterAdmissionCreationTime
                        && (!isOnlyCurrentWaitingAdmission || w.RemovedDate == null)
                        && (!isOnlyInHouseWaitingAdmission || stays.Any(s => Equals(s.Admission.PatientId, w.PatientId))))
                    .Select(w => new AdmissionInfo { Id = w.Id, PatientId = w.PatientId, RoomBedAssignedId = w.RequestedBedId, CreationDate = w.RequestedDate, IconFlagIdsOfPatient = store.IconIds(null, w.PatientId) })
                    .ToList();
            }
        }

        /// <summary>
        /// The home page's figures in one call: the occupancy of the site's and wards' beds, the
        /// counts of today's events on the wards (today in the facility's time, given as minutes
        /// from UTC), the waiting list and the last import run of the site.
        /// </summary>
        public DateTime? GetHomePageTORSATRAData(Guid facilityId, string vistaSiteId, string wardIdList, int timeZoneMinutesOffset, DateTime filterAdmissionCreationTime, bool isOnlyCurrentWaitingAdmission, bool isOnlyInHouseWaitingAdmission, IList<DataRetrievalMethod> retrievalMethods, List<VistaDataType> dataTypes, IList<JobStatus> status, out List<BedOccupancyCount> bedOccupancyCount, out List<TORSATRA.DataContracts.NewEvent> newEvents, out List<AdmissionInfo> admissions)
        {
            bedOccupancyCount = GetPercentageOfOccupancy(vistaSiteId, wardIdList);
            admissions = FilterAdmissions(facilityId, filterAdmissionCreationTime, isOnlyCurrentWaitingAdmission, isOnlyInHouseWaitingAdmission);
            var bpLastRunDate = FilterBPLastRun(vistaSiteId, retrievalMethods, dataTypes, status);

            var wards = BedManagerStore.Ids(wardIdList);
            var todayStart = DateTime.UtcNow.AddMinutes(timeZoneMinutesOffset).Date.AddMinutes(-timeZoneMinutesOffset);
            lock (store)
            {
                var today = store.Events.Where(e => e.Date >= todayStart && e.WardId != null && wards.Contains(e.WardId.extension)).ToList();
                newEvents = typeof(TORSATRA.Utils.NewEvent).GetFields().Select(f => (string)f.GetValue(null))
                    .Select(name => new TORSATRA.DataContracts.NewEvent { EventName = name, EventCount = today.Count(e => e.Name == name), TotalCount = today.Count })
                    .ToList();
            }
            return bpLastRunDate;
        }

        /// <summary>
        /// The facility's current waiting list items of the site: those asked for by now, and the
        /// admissions scheduled for later today (in the facility's time, given as minutes from UTC).
        /// The stand-in keeps no division on the items, so the division code selects among none.
        /// </summary>
        public PatientWaitingCount GetPatientsWaitingCount(Guid facilityId, Guid vistaSiteId, string vistaDivisionCode, int timeZoneOffset)
        {
            var now = DateTime.UtcNow;
            var todayEnd = now.AddMinutes(timeZoneOffset).Date.AddDays(1).AddMinutes(-timeZoneOffset);
            lock (store)
            {
                var waiting = store.WaitingListItems.Where(w => BedManagerStore.Is(w.FacilityId, facilityId) && BedManagerStore.Is(w.VistaSiteId, vistaSiteId) && w.RemovedDate == null).ToList();
                return new PatientWaitingCount
                {
                    WaitingListCount = waiting.Count(w => w.RequestedDate <= now),
                    ScheduledAdmissionsCount = waiting.Count(w => w.RequestedDate > now && w.RequestedDate < todayEnd)
                };
            }
        }

        /// <summary>The facility's waiting list: filterBy "Current" keeps the patients still waiting, "Removed" those gone, anything else all.</summary>
        public List<WaitingListReport> FilterWaitingListReport(Guid facilityId, string filterBy)
        {
            lock (store)
                return store.WaitingListItems.Where(w => BedManagerStore.Is(w.FacilityId, facilityId)
                        && (filterBy == "Current" ? w.RemovedDate == null : filterBy == "Removed" ? w.RemovedDate != null : true))
                    .Select(w => new WaitingListReport { PatientId = w.PatientId, RoomBedAssignedId = w.RequestedBedId, CreationDate = w.RequestedDate })
                    .ToList();
        }

        /// <summary>The cleaning requests of the wards made between the two dates (UTC).</summary>
        public List<BedCleanInfo> FilterBedClean(string wardList, DateTime startDate, DateTime endDate)
        {
            var wards = BedManagerStore.Ids(wardList);
            lock (store)
                return store.BedCleaningOperations.Where(o => o.WardId != null && wards.Contains(o.WardId.extension) && o.RequestedDate >= startDate && o.RequestedDate <= endDate)
                    .Select(ToBedCleanInfo).ToList();
        }

        /// <summary>The open cleaning requests of the wards that nobody accepted yet or that the given user accepted.</summary>
        public List<BedCleanInfo> FilterBedCleanAssignedAndPending(string wardList, string acceptedBy)
        {
            var wards = BedManagerStore.Ids(wardList);
            lock (store)
                return store.BedCleaningOperations.Where(o => o.WardId != null && wards.Contains(o.WardId.extension) && o.CompletedDate == null
                        && (string.IsNullOrEmpty(o.AcceptedBy) || string.Equals(o.AcceptedBy, acceptedBy, StringComparison.OrdinalIgnoreCase)))
                    .Select(ToBedCleanInfo).ToList();
        }

        /// <summary>The icons of the listed beds and of their patients, one row for each patient waiting for the bed.</summary>
        public List<IconAssociation> FilterBedIconAssociation(string bedIds, Guid facilityId)
        {
            var ids = BedManagerStore.Ids(bedIds);
            lock (store)
            {
                var stays = store.CurrentStays();
                var result = new List<IconAssociation>();
                foreach (var bed in store.Beds.Where(b => ids.Contains(b.Id.extension)))
                {
                    var stay = stays.FirstOrDefault(s => Equals(s.BedId, bed.Id));
                    var patientId = stay != null ? stay.Admission.PatientId : null;
                    var waiting = WaitingFor(bed.Id);
                    if (waiting.Count == 0 && store.IconIds(bed.Id, patientId).Count == 0)
                        continue;
                    foreach (var item in waiting.DefaultIfEmpty())
                        result.Add(new IconAssociation
                        {
                            BedId = bed.Id,
                            IconFlagIdsOfBed = store.IconIds(bed.Id, null, i => i.FacilityId == null),
                            IconFlagFacilityIdsOfBed = store.IconIds(bed.Id, null, i => i.FacilityId == facilityId),
                            IconFlagIdsOfPatient = store.IconIds(null, patientId, i => i.FacilityId == null),
                            IconFlagFacilityIdsOfPatient = store.IconIds(null, patientId, i => i.FacilityId == facilityId),
                            WaitingListPatientId = item != null ? item.PatientId : null,
                            WaitingListInfo = item != null ? WaitingListInfo : null
                        });
                }
                return result;
            }
        }

        /// <summary>
        /// The beds of the wards that hold anything for the bed board: a patient admitted now, an
        /// unavailability, an open cleaning request, staff, icons or waiting patients; one row for
        /// each patient waiting for the bed.
        /// </summary>
        public List<BedInfo> FilterBedOccupancy(string wardList, II facilityId)
        {
            var wards = BedManagerStore.Ids(wardList);
            lock (store)
            {
                var stays = store.CurrentStays();
                var result = new List<BedInfo>();
                foreach (var bed in store.BedsOfWards(wards))
                {
                    var stay = stays.FirstOrDefault(s => Equals(s.BedId, bed.Id));
                    var patientId = stay != null ? stay.Admission.PatientId : null;
                    var unavailable = store.CurrentUnavailability(bed.Id);
                    var cleaning = store.BedCleaningOperations.Where(o => Equals(o.BedId, bed.Id) && o.CompletedDate == null).OrderBy(o => o.RequestedDate).LastOrDefault();
                    var staff = store.BedStaff.FirstOrDefault(s => Equals(s.BedId, bed.Id));
                    var level = store.LevelsOfCare.FirstOrDefault(l => patientId != null && Equals(l.PatientId, patientId));
                    var waiting = WaitingFor(bed.Id);
                    if (stay == null && unavailable == null && cleaning == null && staff == null && waiting.Count == 0 && store.IconIds(bed.Id, null).Count == 0)
                        continue;
                    foreach (var item in waiting.DefaultIfEmpty())
                        result.Add(new BedInfo
                        {
                            BedId = bed.Id,
                            WardId = stay != null && wards.Contains(stay.WardId.extension) ? stay.WardId : bed.WardIds.First(w => wards.Contains(w.extension)),
                            AdmissionId = stay != null ? stay.Admission.Id : null,
                            PatientId = patientId,
                            WaitingListPatientId = item != null ? item.PatientId : null,
                            WaitingListInfo = item != null ? WaitingListInfo : null,
                            StaffName = staff != null ? staff.Staff : null,
                            BedAvailabilityStatus = unavailable != null ? unavailable.Type : null,
                            Reason = unavailable != null ? unavailable.Reason : null,
                            BedCleaningStatus = cleaning == null ? null : new CD { code = cleaning.AcceptedDate == null ? "DIRTY" : "CLEANING" },
                            LevelOfCare = level != null ? new CD { code = level.LevelOfCare } : null,
                            DischargeStatus = stay != null ? stay.Admission.ExpectedExit : null,
                            DischargeDate = stay != null ? stay.Admission.ExpectedExitDate : null,
                            IconFlagIdsOfBed = store.IconIds(bed.Id, null, i => i.FacilityId == null),
                            IconFlagFacilityIdsOfBed = store.IconIds(bed.Id, null, i => i.FacilityId != null && BedManagerStore.Is(facilityId, i.FacilityId.Value)),
                            IconFlagIdsOfPatient = store.IconIds(null, patientId, i => i.FacilityId == null),
                            IconFlagFacilityIdsOfPatient = store.IconIds(null, patientId, i => i.FacilityId != null && BedManagerStore.Is(facilityId, i.FacilityId.Value))
                        });
                }
                return result;
            }
        }

        /// <summary>The unavailable beds of the wards; those put out of service by VistA say so.</summary>
        public List<BedDNDAndOOS> FilterBedsDNDAndOOS(string wardList)
        {
            var wards = BedManagerStore.Ids(wardList);
            lock (store)
                return store.BedsOfWards(wards).Select(b => store.CurrentUnavailability(b.Id)).Where(u => u != null)
                    .Select(u => new BedDNDAndOOS { BedId = u.BedId, UnavailableTypeCode = u.Type.code, IsUnavailableFromVista = u.Type.code == "BED_OOS_VISTA" })
                    .ToList();
        }

        /// <summary>The staff assignments of the bed, latest first.</summary>
        public List<BedStaffHistory> GetBedStaffHistory(II bedId)
        {
            lock (store)
                return store.BedStaffHistory.Where(h => Equals(h.BedId, bedId)).OrderByDescending(h => h.CreationDate).ToList();
        }

        /// <summary>The beds of the site's admitted patients, each with the act that put the patient there.</summary>
        public List<OccupiedBedInfo> GetOccupiedBeds(II vistaSiteId)
        {
            lock (store)
                return store.CurrentStays().Where(s => Equals(s.Admission.VistaSiteId, vistaSiteId)).Select(s => new OccupiedBedInfo
                {
                    Id = s.LastMovement != null ? s.LastMovement.Id : s.Admission.Id,
                    IsAdmission = s.LastMovement == null,
                    ActIEN = s.LastMovement != null ? s.LastMovement.Ien : s.Admission.Ien,
                    BedUID = Uid(s.BedId),
                    WardUID = Uid(s.WardId),
                    PatientUID = Uid(s.Admission.PatientId),
                    EnteredDate = s.LastMovement != null ? s.LastMovement.EnteredDate : s.Admission.EnteredDate,
                    EventDate = s.LastMovement != null ? s.LastMovement.MovementDate : s.Admission.AdmissionDate
                }).ToList();
        }

        /// <summary>Each bed of the listed VistA sites and wards, occupied or unavailable.</summary>
        public List<BedOccupancyCount> GetPercentageOfOccupancy(string vistaSitesList, string wardsList)
        {
            var sites = BedManagerStore.Ids(vistaSitesList);
            var wards = BedManagerStore.Ids(wardsList);
            lock (store)
            {
                var stays = store.CurrentStays();
                return store.Beds.Where(b => (b.VistaSiteId != null && sites.Contains(b.VistaSiteId.extension)) || b.WardIds.Any(w => wards.Contains(w.extension)))
                    .Select(b => new BedOccupancyCount { BedId = b.Id, IsOccupiedBed = stays.Any(s => Equals(s.BedId, b.Id)), IsUnavailableBed = store.CurrentUnavailability(b.Id) != null })
                    .ToList();
            }
        }

        public List<EmsStaff> FilterEmsStaff(II facilityId)
        {
            lock (store)
                return store.EmsStaff.Where(e => Equals(e.FacilityId, facilityId)).ToList();
        }

        public List<JobLogInfo> FilterLogData(IList<string> vistaIds, IList<DataRetrievalMethod> retrievalMethods, List<VistaDataType> dataTypes, DateTime startDate, DateTime? endDate, IList<JobStatus> status, PagingContext pagingContext, bool isViewOnlyLastInformation)
        {
            lock (store)
            {
                var logs = Filter(vistaIds, retrievalMethods, dataTypes, status)
                    .Where(l => l.StartDate >= startDate && (endDate == null || l.StartDate <= endDate))
                    .OrderByDescending(l => l.StartDate);
                // The last information is the latest log of each site and data type.
                return isViewOnlyLastInformation
                    ? logs.GroupBy(l => new { l.VistaId, l.RetrievedDataType }).Select(g => g.First()).ToList()
                    : logs.ToList();
            }
        }

        public DateTime? FilterBPLastRun(string vistaId, IList<DataRetrievalMethod> retrievalMethods, List<VistaDataType> dataTypes, IList<JobStatus> status)
        {
            lock (store)
                return Filter(new[] { vistaId }, retrievalMethods, dataTypes, status).Max(l => (DateTime?)l.StartDate);
        }

        public List<PatientWaitingDateView> FilterNationalPatientWaitingDateView(bool isDisplayOnlyNationalPatients, string regionCode, string visnCode, string specialtyCode, string specialtyCodeSystem, DateTime transferDateTime, bool isCurrentWaitingList)
        {
            lock (store)
                return NationalWaiting(isDisplayOnlyNationalPatients, regionCode, visnCode, specialtyCode, specialtyCodeSystem, transferDateTime, isCurrentWaitingList)
                    .Select(t => new PatientWaitingDateView { PatientId = t.PatientId, FacilityId = t.FacilityId, AdmissionFacilityId = t.AdmissionFacilityId, DispositionDate = t.DispositionDate })
                    .ToList();
        }

        public List<PatientWaitingStandardView> FilterNationalPatientWaitingStandardView(bool isDisplayOnlyNationalPatients, string regionCode, string visnCode, string specialtyCode, string specialtyCodeSystem, DateTime transferDateTime, bool isCurrentWaitingList)
        {
            lock (store)
                return NationalWaiting(isDisplayOnlyNationalPatients, regionCode, visnCode, specialtyCode, specialtyCodeSystem, transferDateTime, isCurrentWaitingList)
                    .Select(t => new PatientWaitingStandardView { Id = t.Id, PatientId = t.PatientId, FacilityId = t.FacilityId, CreationDate = t.CreationDate })
                    .ToList();
        }

        /// <summary>The patients of the VISN's community hospitals waiting for a transfer, to the given facility if there is one.</summary>
        public List<TransferInfo> FilterTransfers(Guid? facilityId, string visnNumber)
        {
            lock (store)
                return store.Transfers.Where(t => t.DispositionDate == null && t.VisnNumber == visnNumber && (facilityId == null || BedManagerStore.Is(t.AdmissionFacilityId, facilityId.Value)))
                    .Select(t => new TransferInfo { Id = t.Id, PatientId = t.PatientId, FacilityId = t.FacilityId, CreationDate = t.CreationDate })
                    .ToList();
        }

        /// <summary>The patients admitted now in the wards, with their beds. The wards give the facility.</summary>
        public List<EvacuationPatient> GetEvacuationPatients(string wardList, II facilityId)
        {
            var wards = BedManagerStore.Ids(wardList);
            lock (store)
                return store.CurrentStays().Where(s => s.WardId != null && wards.Contains(s.WardId.extension))
                    .Select(s => new EvacuationPatient { PatientId = s.Admission.PatientId, BedId = s.BedId, WardId = s.WardId })
                    .ToList();
        }

        /// <summary>The patient's latest act of the type at the site (transfers at any site), or null.</summary>
        public Act GetLastAct(II patientId, ActType actType, II vistaSiteId)
        {
            lock (store)
            {
                var admissions = store.Admissions.Where(a => Equals(a.PatientId, patientId) && Equals(a.VistaSiteId, vistaSiteId)).ToList();
                IEnumerable<Act> acts;
                switch (actType)
                {
                    case ActType.Admission:
                        acts = admissions.Select(a => new Act { Id = a.Id, Ien = a.Ien, EventDate = a.AdmissionDate });
                        break;
                    case ActType.Movement:
                        acts = store.Movements.Where(m => admissions.Any(a => Equals(a.Id, m.AdmissionId))).Select(m => new Act { Id = m.Id, Ien = m.Ien, EventDate = m.MovementDate });
                        break;
                    case ActType.Discharge:
                        acts = store.Discharges.Where(d => admissions.Any(a => Equals(a.Id, d.AdmissionId))).Select(d => new Act { Id = d.Id, Ien = d.Ien, EventDate = d.DischargeDate });
                        break;
                    default:
                        acts = store.Transfers.Where(t => Equals(t.PatientId, patientId)).Select(t => new Act { Id = t.Id, EventDate = t.CreationDate });
                        break;
                }
                return acts.OrderBy(a => a.EventDate).LastOrDefault();
            }
        }

        public List<IconInfo> GetIcons()
        {
            lock (store)
                return store.Icons.ToList();
        }

        private BedCleanInfo ToBedCleanInfo(BedCleaningOperation o)
        {
            return new BedCleanInfo
            {
                Id = o.Id, BedId = o.BedId, WardId = o.WardId, RequestedDate = o.RequestedDate, AcceptedDate = o.AcceptedDate, CompletedDate = o.CompletedDate,
                AcceptedBy = o.AcceptedBy, CompletedBy = o.CompletedBy, IconFlagIdsOfBed = store.IconIds(o.BedId, null)
            };
        }

        /// <summary>The patients still waiting for the bed.</summary>
        private List<WaitingListItem> WaitingFor(II bedId)
        {
            return store.WaitingListItems.Where(w => w.RemovedDate == null && Equals(w.RequestedBedId, bedId)).ToList();
        }

        /// <summary>
        /// The transfers of the region, VISN and specialty (each when given): the current waiting
        /// list as it stood at the given time, or else the transfers disposed of since then.
        /// </summary>
        private IEnumerable<TransferRecord> NationalWaiting(bool isDisplayOnlyNationalPatients, string regionCode, string visnCode, string specialtyCode, string specialtyCodeSystem, DateTime transferDateTime, bool isCurrentWaitingList)
        {
            return store.Transfers.Where(t => (!isDisplayOnlyNationalPatients || t.IsNational)
                && (string.IsNullOrEmpty(regionCode) || t.RegionCode == regionCode)
                && (string.IsNullOrEmpty(visnCode) || t.VisnNumber == visnCode)
                && (string.IsNullOrEmpty(specialtyCode) || (t.Specialty != null && t.Specialty.code == specialtyCode && (string.IsNullOrEmpty(specialtyCodeSystem) || t.Specialty.codeSystem == specialtyCodeSystem)))
                && (isCurrentWaitingList ? t.CreationDate <= transferDateTime && (t.DispositionDate == null || t.DispositionDate > transferDateTime) : t.DispositionDate >= transferDateTime));
        }

        private static Guid Uid(II id)
        {
            Guid uid;
            return id != null && Guid.TryParse(id.extension, out uid) ? uid : Guid.Empty;
        }

        /// <summary>The job logs of the given sites, retrieval methods, data types and statuses; an empty or missing list selects all.</summary>
        private IEnumerable<JobLogInfo> Filter(IList<string> vistaIds, IList<DataRetrievalMethod> retrievalMethods, List<VistaDataType> dataTypes, IList<JobStatus> status)
        {
            return store.JobLogs.Where(l => Selects(vistaIds, l.VistaId) && Selects(retrievalMethods, l.RetrievalMethod)
                && Selects(dataTypes, l.RetrievedDataType) && Selects(status, l.Status));
        }

        private static bool Selects<T>(IList<T> values, T value)
        {
            return values == null || values.Count == 0 || values.Contains(value);
        }
    }
}
