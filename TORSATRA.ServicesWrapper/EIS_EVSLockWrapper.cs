using System;
using System.Collections.Generic;
using MinoTia.HL7.ITS;
using TORSATRA.Facade.Data;
using TORSATRA.ServicesWrapper.EIS;

namespace TORSATRA.ServicesWrapper
{
    /// <summary>
    /// Adds entities to the entity service one at a time per VistA site, so that two imports of a
    /// site running at once do not add the same entity twice.
    /// </summary>
    public static class EIS_EVSLockWrapper
    {
        private static readonly Dictionary<string, object> siteLocks = new Dictionary<string, object>(StringComparer.InvariantCultureIgnoreCase);

        /// <summary>Adds the bed unless the site has a bed of its IEN; either way the bed gets the stored id.</summary>
        public static void InsertBed(Bed bed, string vistaSiteName)
        {
            lock (LockOf(vistaSiteName))
            {
                var eis = EISFactory.InstanceWindows;
                var stored = eis.GetBed(bed.Ien, bed.VistaSite.Id);
                if (stored != null)
                {
                    bed.Id = stored.Id;
                    return;
                }
                bed.Id = new II(bed.VistaSite.Id.root, Guid.NewGuid().ToString());
                eis.InsertPlace(bed);
            }
        }

        private static object LockOf(string vistaSiteName)
        {
            lock (siteLocks)
            {
                object siteLock;
                if (!siteLocks.TryGetValue(vistaSiteName, out siteLock))
                    siteLocks.Add(vistaSiteName, siteLock = new object());
                return siteLock;
            }
        }
    }
}
