using TORSATRA.DataContracts;
using TORSATRA.ServicesWrapper.BMService;
using TORSATRA.Utils;
using System.Collections.Generic;
using Tracing;

namespace TORSATRA.VistaIntegration.Commands
{
    /// <summary>
    /// Contains Vista Operation elements stored locally.
    /// </summary>
    internal class VistaOperationsCache
    {
        /// <summary>
        /// Gets the instance.
        /// </summary>
        internal static readonly VistaOperationsCache Instance = new VistaOperationsCache();

        /// <summary>
        /// The read write lock.
        /// </summary>
        private static readonly System.Threading.ReaderWriterLockSlim _lock = new System.Threading.ReaderWriterLockSlim();

        /// <summary>
        /// The cache.
        /// </summary>
        private Dictionary<string, IList<VistaOperation>> cache = new Dictionary<string, IList<VistaOperation>>();

        /// <summary>
        /// Initializes a new instance of the <see cref="VistaOperationsCache"/> class.
        /// </summary>
        private VistaOperationsCache()
        {
        }

        /// <summary>
        /// Updates the specified op.
        /// </summary>
        /// <param name="op">The op.</param>
        internal void Update(VistaOperation op)
        {
            // The remote store is written before the lock is taken, so the reload below already
            // contains this update; readers may briefly see the older cached list.
            TORSATRAFactory.BedManagerOperationsClientWindows.UpdateData(op);

            _lock.EnterWriteLock();
            try
            {
                // The whole site list is reloaded under the write lock, replacing any list a
                // reader obtained earlier rather than mutating it.
                cache[op.VistaSiteId] = TORSATRAFactory.BedManagerOperationsClientWindows.GetData(op.VistaSiteId);
                var index = cache[op.VistaSiteId].IndexOf(P => P.DataType == op.DataType);
                // IndexOf returns the position of the first entry with the same DataType; the
                // reloaded entry at that slot is replaced by the caller's instance.
                cache[op.VistaSiteId][index] = op;
            }
            finally
            {
                _lock.ExitWriteLock();
            }
        }

        /// <summary>
        /// Gets the specified vista identifier.
        /// </summary>
        /// <param name="vistaId">The vista identifier.</param>
        /// <returns>Returns a list of Vista Operation</returns>
        internal IList<VistaOperation> Get(string vistaId)
        {
            // Lists are cached per site id; an empty list counts as a miss and is fetched again on
            // every call.
            IList<VistaOperation> list = null;
           _lock.EnterReadLock();
            try
            {
                // Exists in cache
                if (cache.ContainsKey(vistaId))
                {
                    list=  cache[vistaId];
                }
                             
            }
            finally
            {
                _lock.ExitReadLock();
            }
            
           
            if ((list == null) || list.Count == 0)
            {
                // The read lock is released before the write lock is taken, so two callers missing
                // at once may both fetch and the last one stored wins.
                _lock.EnterWriteLock();
                try
                {
                    list = TORSATRAFactory.BedManagerOperationsClientWindows.GetData(vistaId);

                    cache[vistaId] = list;
                }
                finally
                {
                    _lock.ExitWriteLock();
                }
            }
            return list;
        }
    }
}
