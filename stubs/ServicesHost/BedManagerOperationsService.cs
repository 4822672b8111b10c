// Stand-in for the bed manager's operations service (IBedManagerOperationsService). It works on
// the records of BedManagerStore (data/bedmanager.xml): bed staff and its history, EMS staff, bed
// cleaning requests (with their new events and the EMS notified icon), bed unavailability and its
// history, icon flags, signed-in users, patient locations, transfers, waiting list items, VistA
// import job logs and bookkeeping, and levels of care. The VistA integration's own writes of
// events and orders are in BedManagerOperationsService.VistA.cs.
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using MinoTia.HL7.ITS;
using TORSATRA.DataContracts;
using TORSATRA.FaultContracts;
using TORSATRA.ServicesWrapper.BMService;
using TORSATRA.Utils;

namespace ServicesHost
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, IncludeExceptionDetailInFaults = true)]
    public partial class BedManagerOperationsService : IBedManagerOperationsService
    {
        private readonly BedManagerStore store;

        public BedManagerOperationsService(BedManagerStore store)
        {
            this.store = store;
        }

        public void CreateBedStaff(BedStaff bedStaff)
        {
            // The bed's staff is replaced and the change kept in its history.
            lock (store)
            {
                store.BedStaff.RemoveAll(b => Equals(b.BedId, bedStaff.BedId));
                store.BedStaff.Add(bedStaff);
                store.BedStaffHistory.Add(new BedStaffHistory { BedId = bedStaff.BedId, Staff = bedStaff.Staff, CreationDate = DateTime.UtcNow });
            }
        }

        public void DeleteBedStaff(II bedId)
        {
            lock (store)
            {
                if (store.BedStaff.RemoveAll(b => Equals(b.BedId, bedId)) == 0)
                    throw new FaultException("The bed " + (bedId == null ? null : bedId.extension) + " has no staff.");
                store.BedStaffHistory.Add(new BedStaffHistory { BedId = bedId, CreationDate = DateTime.UtcNow });
            }
        }

        public void CreateEmsStaff(EmsStaff emsStaff)
        {
            lock (store)
            {
                if (emsStaff.Id == null)
                    emsStaff.Id = new II(emsStaff.FacilityId == null ? null : emsStaff.FacilityId.root, Guid.NewGuid().ToString());
                store.EmsStaff.Add(emsStaff);
            }
        }

        public void UpdateEmsStaff(EmsStaff emsStaff)
        {
            lock (store)
                store.EmsStaff[IndexOfEmsStaff(emsStaff.Id)] = emsStaff;
        }

        public void DeleteEmsStaff(II emsStaffId)
        {
            lock (store)
                store.EmsStaff.RemoveAt(IndexOfEmsStaff(emsStaffId));
        }

        public EmsStaff GetEmsStaff(II emsStaffId)
        {
            lock (store)
                return store.EmsStaff[IndexOfEmsStaff(emsStaffId)];
        }

        public BedCleaningOperation GetBedCleaningOperation(II bedCleaningId, II bedId)
        {
            // By its id, or the bed's latest open request.
            lock (store)
            {
                var operation = bedCleaningId != null
                    ? store.BedCleaningOperations.FirstOrDefault(o => Equals(o.Id, bedCleaningId))
                    : store.BedCleaningOperations.Where(o => Equals(o.BedId, bedId) && o.CompletedDate == null).OrderBy(o => o.RequestedDate).LastOrDefault();
                if (operation == null)
                    throw new FaultException<EntityNotFoundException>(new EntityNotFoundException { ErrorMessage = "There is no bed cleaning request " + Extension(bedCleaningId ?? bedId) + "." }, "Bed cleaning request not found.");
                return operation;
            }
        }

        public void UpdateBedCleaningOperation(BedCleaningOperation bedCleaningOperation)
        {
            // A request without an id is a new one. A request or its completion is logged as a new
            // event of its ward; the EMS notified icon is flagged on the bed while EMSNotify is "Yes".
            lock (store)
            {
                var now = DateTime.UtcNow;
                if (bedCleaningOperation.Id == null)
                {
                    bedCleaningOperation.Id = BedManagerStore.NewId(bedCleaningOperation.BedId);
                    store.BedCleaningOperations.Add(bedCleaningOperation);
                    store.Events.Add(new EventRecord { Name = TORSATRA.Utils.NewEvent.BedCleaningRequest, WardId = bedCleaningOperation.WardId, Date = now });
                }
                else
                {
                    var index = store.BedCleaningOperations.FindIndex(o => Equals(o.Id, bedCleaningOperation.Id));
                    if (index < 0)
                        throw new FaultException("There is no bed cleaning request " + Extension(bedCleaningOperation.Id) + ".");
                    if (store.BedCleaningOperations[index].CompletedDate == null && bedCleaningOperation.CompletedDate != null)
                        store.Events.Add(new EventRecord { Name = TORSATRA.Utils.NewEvent.BedCleaningComplete, WardId = bedCleaningOperation.WardId, Date = now });
                    store.BedCleaningOperations[index] = bedCleaningOperation;
                }
                var emsNotified = store.Icons.FirstOrDefault(i => i.Code == "EMS_NOTIFIED");
                if (emsNotified != null)
                {
                    store.IconFlags.RemoveAll(f => f.IconId == emsNotified.IconId && Equals(f.BedId, bedCleaningOperation.BedId));
                    if (bedCleaningOperation.EMSNotify == "Yes")
                        store.IconFlags.Add(new IconFlag { IconId = emsNotified.IconId, BedId = bedCleaningOperation.BedId });
                }
            }
        }

        public BedUnavailable GetBedUnavailable(II bedUnavailableId, II bedId)
        {
            // The bed's current unavailability (or the change of that id), null when it is available.
            lock (store)
            {
                var current = bedUnavailableId != null
                    ? store.BedUnavailableHistory.FirstOrDefault(h => Equals(h.Id, bedUnavailableId))
                    : store.CurrentUnavailability(bedId);
                return current == null ? null : new BedUnavailable { Id = current.Id, BedId = current.BedId, VistaSiteId = current.VistaSiteId, Reason = current.Reason, Type = current.Type };
            }
        }

        public void InsertBedUnavailableHistory(BedUnavailableHistory bedUnavailableHistory)
        {
            lock (store)
            {
                if (bedUnavailableHistory.Id == null)
                    bedUnavailableHistory.Id = BedManagerStore.NewId(bedUnavailableHistory.BedId);
                if (bedUnavailableHistory.CreationDate == null)
                    bedUnavailableHistory.CreationDate = DateTime.UtcNow;
                store.BedUnavailableHistory.Add(bedUnavailableHistory);
            }
        }

        public void DeleteIconAssociation(Guid patientUid)
        {
            lock (store)
                store.IconFlags.RemoveAll(f => BedManagerStore.Is(f.PatientId, patientUid));
        }

        public List<LoggedUser> GetLoggedUsers(string domainId, string facilityIdList)
        {
            // The users of the domain, and of the listed facilities when a list is given.
            var facilities = string.IsNullOrEmpty(facilityIdList) ? null : facilityIdList.Split(',');
            lock (store)
                return store.LoggedUsers.Where(u => (InDomain(u.FacilityId, domainId) || InDomain(u.VisnId, domainId))
                    && (facilities == null || (u.FacilityId != null && facilities.Contains(u.FacilityId.extension, StringComparer.OrdinalIgnoreCase)))).ToList();
        }

        public void InsertLoggedUsers(LoggedUser loggedUser)
        {
            lock (store)
            {
                store.LoggedUsers.RemoveAll(u => u.SessionId == loggedUser.SessionId);
                store.LoggedUsers.Add(loggedUser);
            }
        }

        public PatientLocation GetPatientLocation(II patientId)
        {
            // Where the patient's current admission has put them, null when not admitted.
            lock (store)
            {
                var stay = store.CurrentStays().FirstOrDefault(s => Equals(s.Admission.PatientId, patientId));
                return stay == null ? null : new PatientLocation { CurrentAdmissionBedId = stay.BedId, CurrentAdmissionWardId = stay.WardId };
            }
        }

        public Transfer GetTransfer(II transferId)
        {
            lock (store)
            {
                var transfer = store.Transfers.FirstOrDefault(t => Equals(t.Id, transferId));
                return transfer == null ? null : new Transfer { Id = transfer.Id, PatientId = transfer.PatientId, FacilityId = transfer.FacilityId, AdmissionFacilityId = transfer.AdmissionFacilityId, CreationDate = transfer.CreationDate };
            }
        }

        public WaitingListItem GetWaitingListItem(II waitingListItemId, string patientUid)
        {
            // By its id, or the patient's latest item still waiting; null when there is none.
            lock (store)
                return waitingListItemId != null
                    ? store.WaitingListItems.FirstOrDefault(w => Equals(w.Id, waitingListItemId))
                    : store.WaitingListItems.Where(w => w.RemovedDate == null && w.PatientId != null && string.Equals(w.PatientId.extension, patientUid, StringComparison.OrdinalIgnoreCase))
                        .OrderBy(w => w.RequestedDate).LastOrDefault();
        }

        public void UpdateWaitingListItem(WaitingListItem waitingListItem)
        {
            lock (store)
            {
                var index = store.WaitingListItems.FindIndex(w => Equals(w.Id, waitingListItem.Id));
                if (index < 0)
                    throw new FaultException("There is no waiting list item " + Extension(waitingListItem.Id) + ".");
                store.WaitingListItems[index] = waitingListItem;
            }
        }

        public int AddLogEntry(JobLogInfo jobLog)
        {
            lock (store)
            {
                jobLog.Id = store.JobLogs.Select(l => l.Id).DefaultIfEmpty().Max() + 1;
                store.JobLogs.Add(jobLog);
                return jobLog.Id;
            }
        }

        public void UpdateLogEntry(JobLogInfo jobLog)
        {
            lock (store)
            {
                var index = store.JobLogs.FindIndex(l => l.Id == jobLog.Id);
                if (index < 0)
                    throw new FaultException("There is no job log " + jobLog.Id + ".");
                store.JobLogs[index] = jobLog;
            }
        }

        public List<VistaOperation> GetData(string vistaSiteId)
        {
            // One entry for each data type of the site; a type never run has no last run and no failure.
            lock (store)
                return Enum.GetValues(typeof(VistaDataType)).Cast<VistaDataType>().Where(t => t != VistaDataType.None).Distinct()
                    .Select(t => store.VistaOperations.FirstOrDefault(o => o.VistaSiteId == vistaSiteId && o.DataType == t)
                        ?? new VistaOperation { VistaSiteId = vistaSiteId, DataType = t })
                    .ToList();
        }

        public void UpdateData(VistaOperation vistaOperation)
        {
            lock (store)
            {
                store.VistaOperations.RemoveAll(o => o.VistaSiteId == vistaOperation.VistaSiteId && o.DataType == vistaOperation.DataType);
                store.VistaOperations.Add(vistaOperation);
            }
        }

        public void SaveLevelOfCare(LevelOfCareData levelOfCare)
        {
            lock (store)
            {
                store.LevelsOfCare.RemoveAll(l => Equals(l.PatientId, levelOfCare.PatientId));
                store.LevelsOfCare.Add(levelOfCare);
            }
        }

        private int IndexOfEmsStaff(II id)
        {
            var index = store.EmsStaff.FindIndex(e => Equals(e.Id, id));
            if (index < 0)
                throw new FaultException("There is no EMS staff " + (id == null ? null : id.extension) + ".");
            return index;
        }

        private static string Extension(II id)
        {
            return id == null ? null : id.extension;
        }

        private static bool InDomain(II id, string domainId)
        {
            return id != null && string.Equals(id.root, domainId, StringComparison.OrdinalIgnoreCase);
        }
    }
}
