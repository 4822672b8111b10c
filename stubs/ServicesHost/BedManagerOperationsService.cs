// Stand-in for the bed manager's operations service (IBedManagerOperationsService). It works on
// the records of BedManagerStore (data/bedmanager.xml): signed-in users, EMS staff, VistA import
// job logs and import bookkeeping, and levels of care. The other operations are not served yet.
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
    public partial class BedManagerOperationsService : IBedManagerOperationsService
    {
        private readonly BedManagerStore store;

        public BedManagerOperationsService(BedManagerStore store)
        {
            this.store = store;
        }

        public void CreateBedStaff(BedStaff bedStaff)
        {
            throw BedManagerStore.NotServed();
        }

        public void DeleteBedStaff(II bedId)
        {
            throw BedManagerStore.NotServed();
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
            throw BedManagerStore.NotServed();
        }

        public void UpdateBedCleaningOperation(BedCleaningOperation bedCleaningOperation)
        {
            throw BedManagerStore.NotServed();
        }

        public BedUnavailable GetBedUnavailable(II bedUnavailableId, II bedId)
        {
            throw BedManagerStore.NotServed();
        }

        public void InsertBedUnavailableHistory(BedUnavailableHistory bedUnavailableHistory)
        {
            throw BedManagerStore.NotServed();
        }

        public void DeleteIconAssociation(Guid patientUid)
        {
            throw BedManagerStore.NotServed();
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
            throw BedManagerStore.NotServed();
        }

        public Transfer GetTransfer(II transferId)
        {
            throw BedManagerStore.NotServed();
        }

        public WaitingListItem GetWaitingListItem(II waitingListItemId, string patientUid)
        {
            throw BedManagerStore.NotServed();
        }

        public void UpdateWaitingListItem(WaitingListItem waitingListItem)
        {
            throw BedManagerStore.NotServed();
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

        private static bool InDomain(II id, string domainId)
        {
            return id != null && string.Equals(id.root, domainId, StringComparison.OrdinalIgnoreCase);
        }
    }
}
