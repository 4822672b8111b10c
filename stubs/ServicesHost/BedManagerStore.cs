// The records of the bed manager data services stand-ins (BedManagerQueryService and
// BedManagerOperationsService), held in memory and shared by both: loaded at start from
// data/bedmanager.xml, changed by the operations, read by the queries. Lock the store while using it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using MinoTia.HL7.ITS;
using TORSATRA.DataContracts;

namespace ServicesHost
{
    [XmlRoot("BedManager")]
    public partial class BedManagerStore
    {
        private static readonly Dictionary<string, BedManagerStore> loaded = new Dictionary<string, BedManagerStore>();

        [XmlElement("LoggedUser")]
        public List<LoggedUser> LoggedUsers = new List<LoggedUser>();

        [XmlElement("EmsStaff")]
        public List<EmsStaff> EmsStaff = new List<EmsStaff>();

        [XmlElement("JobLog")]
        public List<JobLogInfo> JobLogs = new List<JobLogInfo>();

        [XmlElement("VistaOperation")]
        public List<VistaOperation> VistaOperations = new List<VistaOperation>();

        [XmlElement("LevelOfCare")]
        public List<LevelOfCareData> LevelsOfCare = new List<LevelOfCareData>();

        [XmlElement("Bed")]
        public List<BedRecord> Beds = new List<BedRecord>();

        [XmlElement("Icon")]
        public List<IconInfo> Icons = new List<IconInfo>();

        [XmlElement("IconFlag")]
        public List<IconFlag> IconFlags = new List<IconFlag>();

        [XmlElement("Admission")]
        public List<Admission> Admissions = new List<Admission>();

        [XmlElement("Movement")]
        public List<Movement> Movements = new List<Movement>();

        [XmlElement("Discharge")]
        public List<Discharge> Discharges = new List<Discharge>();

        [XmlElement("Transfer")]
        public List<TransferRecord> Transfers = new List<TransferRecord>();

        [XmlElement("WaitingListItem")]
        public List<WaitingListItem> WaitingListItems = new List<WaitingListItem>();

        [XmlElement("BedCleaning")]
        public List<BedCleaningOperation> BedCleaningOperations = new List<BedCleaningOperation>();

        /// <summary>Every change of a bed's availability; the latest of a bed is its current state.</summary>
        [XmlElement("BedUnavailable")]
        public List<BedUnavailableHistory> BedUnavailableHistory = new List<BedUnavailableHistory>();

        [XmlElement("BedStaff")]
        public List<BedStaff> BedStaff = new List<BedStaff>();

        [XmlElement("BedStaffHistory")]
        public List<BedStaffHistory> BedStaffHistory = new List<BedStaffHistory>();

        [XmlElement("Event")]
        public List<EventRecord> Events = new List<EventRecord>();

        /// <summary>The store of a data folder, read once, so both services work on the same records.</summary>
        public static BedManagerStore Load(string dataFolder)
        {
            lock (loaded)
            {
                BedManagerStore store;
                if (!loaded.TryGetValue(dataFolder, out store))
                {
                    using (var reader = File.OpenText(Path.Combine(dataFolder, "bedmanager.xml")))
                        store = (BedManagerStore)new XmlSerializer(typeof(BedManagerStore)).Deserialize(reader);
                    loaded[dataFolder] = store;
                }
                return store;
            }
        }

        /// <summary>The ids (extensions) of a comma or semicolon separated list, compared ignoring case; an empty list holds none.</summary>
        public static HashSet<string> Ids(string list)
        {
            return new HashSet<string>((list ?? string.Empty).Split(new[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries).Select(s => s.Trim()), StringComparer.OrdinalIgnoreCase);
        }

        public static bool Is(II id, Guid uid)
        {
            return id != null && string.Equals(id.extension, uid.ToString(), StringComparison.OrdinalIgnoreCase);
        }

        public static II NewId(II like)
        {
            return new II(like == null ? null : like.root, Guid.NewGuid().ToString());
        }

        /// <summary>The patients in a bed now: each admission not discharged, where its latest movement (or the admission) put it.</summary>
        public List<Stay> CurrentStays()
        {
            return Admissions.Where(a => !Discharges.Any(d => Equals(d.AdmissionId, a.Id)))
                .Select(a => new Stay { Admission = a, LastMovement = Movements.Where(m => Equals(m.AdmissionId, a.Id)).OrderByDescending(m => m.MovementDate).FirstOrDefault() })
                .ToList();
        }

        /// <summary>The bed's current unavailability, or null when it is available.</summary>
        public BedUnavailableHistory CurrentUnavailability(II bedId)
        {
            var last = BedUnavailableHistory.Where(h => Equals(h.BedId, bedId)).OrderBy(h => h.CreationDate).LastOrDefault();
            return last != null && last.Type != null && !string.IsNullOrEmpty(last.Type.code) ? last : null;
        }

        /// <summary>The beds of the given wards (ids as extensions).</summary>
        public IEnumerable<BedRecord> BedsOfWards(HashSet<string> wardIds)
        {
            return Beds.Where(b => b.WardIds.Any(w => wardIds.Contains(w.extension)));
        }

        /// <summary>The ids of the icons flagged on a bed or on a patient, of those the selector picks (all without one).</summary>
        public List<int> IconIds(II bedId, II patientId, Func<IconInfo, bool> select = null)
        {
            return IconFlags.Where(f => (bedId != null && Equals(f.BedId, bedId)) || (patientId != null && Equals(f.PatientId, patientId)))
                .Select(f => Icons.FirstOrDefault(i => i.IconId == f.IconId))
                .Where(i => i != null && (select == null || select(i)))
                .Select(i => i.IconId).Distinct().ToList();
        }
    }

    /// <summary>An admitted patient's place: the admission and its latest movement, if any.</summary>
    public class Stay
    {
        public Admission Admission { get; set; }

        public Movement LastMovement { get; set; }

        public II WardId
        {
            get { return LastMovement != null ? LastMovement.WardId : Admission.WardId; }
        }

        public II BedId
        {
            get { return LastMovement != null ? LastMovement.BedId : Admission.BedId; }
        }
    }
}
