/*
 * Serves ISession reads by combining the map registered for each type, an IEntryQuery and one
 * VistA site. Get turns an IENS into a one-entry DDR lister read; List maps every entry returned.
 * Reference fields call back into Get, so one read may trigger further reads. Entities are cached
 * under their type name plus full IENS, and the cache lock also guards the set of uncached types.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORSATRA.VistaIntegration.Data;
using Mdws2ORM.Core;
using Mdws2ORM.Maps;

namespace Mdws2ORM
{
    internal class Session : ISession
    {
        private readonly IDictionary<Type, IEntityMap> maps;
        private readonly IEntryQuery entryQuery;
        private readonly VistASite vistaSite;
        private readonly Dictionary<string, object> cache = new Dictionary<string, object>();
        private readonly HashSet<Type> uncachedTypes = new HashSet<Type>();

        public Session(IDictionary<Type, IEntityMap> maps, IEntryQuery entryQuery, VistASite vistaSite)
        {
            this.maps = maps;
            this.entryQuery = entryQuery;
            this.vistaSite = vistaSite;
        }

        public bool ThrowExceptionWhenReferenceEntityNotFound { get; set; }

        public T Get<T>(GetParam param, string iens) where T : class
        {
            // The trailing comma lets Read treat "12" and "12," alike: IEN "12", parent ",".
            iens = iens.EndsWith(",") ? iens : iens + ",";
            var cached = IsCached<T>();
            object entity;
            lock (cache)
                if (cached && cache.TryGetValue(Key<T>(iens), out entity))
                    return (T)entity;
            return Read(param, iens, Map<T>(), cached);
        }

        public T Get<T>(GetParam param, string iens, BaseEntityMap<T> map) where T : class
        {
            return Read(param, iens.EndsWith(",") ? iens : iens + ",", map, false);
        }

        public IEnumerable<ListItem<T>> List<T>(ListParam param, string iens = "") where T : class
        {
            var map = Map<T>();
            // ToEntity takes the parent IEN as the second comma piece: ",3," gives "3", and ","
            // gives an empty parent IEN.
            var parentIens = string.IsNullOrEmpty(iens) ? "," : iens;
            var cached = IsCached<T>();
            return entryQuery.List(map.QueryParam, param, vistaSite, iens).Where(e => e != null)
                .Select(e => new ListItem<T>(e, ToEntity(map, e, parentIens, cached))).ToList();
        }

        public IEnumerable<ListItem<T>> ListAllSubEntities<T, TParent>(ListParam parentParam, ListParam subEntityParam, string iens) where T : class where TParent : class
        {
            var parents = entryQuery.List(Map<TParent>().QueryParam, parentParam, vistaSite, iens);
            // Each parent IEN is prefixed to the given IENS: parent 7 lists under ",7," with empty
            // iens, and under ",7,3," with ",3,".
            return parents.Where(p => p != null)
                .SelectMany(p => List<T>(subEntityParam, "," + p.Ien + (string.IsNullOrEmpty(iens) ? "," : iens))).ToList();
        }

        /// <summary>
        /// Turning the cache off leaves stored entities in place, but Get skips them because it
        /// checks IsCached first.
        /// </summary>
        public void SetCacheForType<T>(bool enabled) where T : class
        {
            lock (cache)
                if (enabled)
                    uncachedTypes.Remove(typeof(T));
                else
                    uncachedTypes.Add(typeof(T));
        }

        private T Read<T>(GetParam param, string iens, BaseEntityMap<T> map, bool cached) where T : class
        {
            // For "5,3," ien is "5" and parentIens ",3,"; a top-level ",", is sent to the query as
            // empty.
            var ien = iens.Substring(0, iens.IndexOf(','));
            var parentIens = iens.Substring(ien.Length);
            // In IEN order the first entry whose IEN starts with the IEN is that entry, when it exists.
            var listParam = new ListParam(string.Empty, "1", string.Empty, param.Flags, ien, string.Empty, "#");
            // The IEN check matters when the entry is absent: partial "12" may return "120" first,
            // which must yield null.
            var entry = entryQuery.List(map.QueryParam, listParam, vistaSite, parentIens == "," ? string.Empty : parentIens)
                .FirstOrDefault(e => e != null && e.Ien == ien);
            return entry == null ? null : ToEntity(map, entry, parentIens, cached);
        }

        /// <param name="parentIens">"," for an entry of a file, ",parent," for an entry of a sub-file.</param>
        private T ToEntity<T>(BaseEntityMap<T> map, Entry entry, string parentIens, bool cached) where T : class
        {
            // The cache key, IEN plus parentIens, equals the one Get builds from its normalised
            // IENS, so later Gets find the entity.
            var entity = map.ToEntity(entry, parentIens.Split(',')[1], this);
            if (cached)
                lock (cache)
                    cache[Key<T>(entry.Ien + parentIens)] = entity;
            return entity;
        }

        private bool IsCached<T>()
        {
            lock (cache)
                return !uncachedTypes.Contains(typeof(T));
        }

        private static string Key<T>(string iens)
        {
            // The full type name keeps apart two types read from one file, such as PatientMovement
            // and PatientMovementIen, under the same IENS.
            return typeof(T).FullName + ":" + iens;
        }

        private BaseEntityMap<T> Map<T>() where T : class
        {
            return (BaseEntityMap<T>)maps[typeof(T)];
        }
    }
}
