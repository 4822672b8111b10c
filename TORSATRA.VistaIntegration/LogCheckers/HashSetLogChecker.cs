using System;
using System.Collections.Generic;
using System.Linq;
using TORSATRA.DataContracts;
using TORSATRA.VistaWorker2.Writer;

namespace TORSATRA.VistaIntegration.LogCheckers
{
    /// <summary>The entries (file and IEN) that one import pass of a site reads, held in a set.</summary>
    public class HashSetLogChecker : IVistaIntegrationLogChecker
    {
        private readonly HashSet<string> entries;

        public HashSetLogChecker(List<VistaIntegrationLog> logs, string vistaSiteName)
        {
            VistaSiteName = vistaSiteName;
            entries = new HashSet<string>(logs.Select(l => l.File + "^" + l.Ien), StringComparer.InvariantCultureIgnoreCase);
        }

        public string VistaSiteName { get; private set; }

        public bool Contains(string file, string ien)
        {
            return entries.Contains(file + "^" + ien);
        }
    }
}
