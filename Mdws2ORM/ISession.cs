using System.Collections.Generic;
using Mdws2ORM.Maps;

namespace Mdws2ORM
{
    /// <summary>
    /// Reads entities of a site through their maps. Entities read are kept per type and IENS
    /// (unless the cache is off for the type) and a Get finds them there first.
    /// </summary>
    public interface ISession
    {
        /// <summary>Whether a pointer to an entry that cannot be read fails the read (otherwise it is left null).</summary>
        bool ThrowExceptionWhenReferenceEntityNotFound { get; set; }

        /// <summary>The entry of IENS "ien," (or "ien,parent," in a sub-file), null when there is none.</summary>
        T Get<T>(GetParam param, string iens) where T : class;

        /// <summary>As Get, through a map of its own, without the cache.</summary>
        T Get<T>(GetParam param, string iens, BaseEntityMap<T> map) where T : class;

        /// <summary>The entries that the list parameters select, of the file or of the sub-file under the parent IENS ",parent,".</summary>
        IEnumerable<ListItem<T>> List<T>(ListParam param, string iens = "") where T : class;

        /// <summary>
        /// For each entry of the parent file that parentParam selects, the entries of its sub-file T
        /// that subEntityParam selects.
        /// </summary>
        IEnumerable<ListItem<T>> ListAllSubEntities<T, TParent>(ListParam parentParam, ListParam subEntityParam, string iens) where T : class where TParent : class;

        void SetCacheForType<T>(bool enabled) where T : class;
    }
}
