// The records of the bed manager data services stand-ins (BedManagerQueryService and
// BedManagerOperationsService), held in memory and shared by both: loaded at start from
// data/bedmanager.xml, changed by the operations, read by the queries. Lock the store while using it.
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.ServiceModel;
using System.Xml.Serialization;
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

        /// <summary>The fault of an operation that the stand-ins do not serve yet (they send exception details, so callers see this text).</summary>
        public static FaultException NotServed([CallerMemberName] string operation = null)
        {
            return new FaultException(operation + " is not served yet by the bed manager stand-in.");
        }
    }
}
