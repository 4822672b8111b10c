/*
 * Keeps an in-process copy of a tree of places read through an IEISWrapper: regions, visns, vista
 * sites, facilities, divisions and wards, plus beds and hospital locations per vista site. Each
 * level lives in a static dictionary keyed by Id.extension, and companion dictionaries map a
 * parent id to the ids of its children, so the by-parent getters resolve ids through the child
 * dictionary. FillCache flushes and then reloads the levels from region down to ward in one pass.
 * Beds and hospital locations are fetched per vista site the first time a getter asks for that
 * site. The Cache* methods refetch one entity and patch its dictionary and parent lists, the
 * RemoveCache* methods drop one, and FlushCache empties everything; writers coordinate through
 * four ReaderWriterLockSlim instances grouped by data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORSATRA.Utils;
using TORSATRA.ServicesWrapper.EIS;
using MinoTia.HL7.ITS;
using System.Threading;

namespace TORSATRA.ServicesWrapper
{
    /// <summary>
    /// In-memory view of the site hierarchy read from the EIS wrapper. All dictionaries are static,
    /// so every instance shares one cache; keys are Id.extension values compared
    /// case-insensitively.
    /// </summary>
    internal class EISCache
    {
        #region Static

        /// <summary>
        /// Beds and their ward/division/site indexes are guarded by bedCacheLock, wards by
        /// wardCacheLock, hospital locations by hlCacheLock, and everything else by cacheLock. A
        /// writer that touches another group's data also takes that group's lock, always in the
        /// order cacheLock, wardCacheLock, bedCacheLock.
        /// </summary>
        private static readonly ReaderWriterLockSlim bedCacheLock = new ReaderWriterLockSlim();
        private static readonly ReaderWriterLockSlim wardCacheLock = new ReaderWriterLockSlim();
        private static readonly ReaderWriterLockSlim hlCacheLock = new ReaderWriterLockSlim();
        private static readonly ReaderWriterLockSlim cacheLock = new ReaderWriterLockSlim();

        /// <summary>
        /// Entity dictionaries, one per level, map Id.extension to the object the service returned.
        /// Because they are static, an instance built with one wrapper sees data that another
        /// instance loaded.
        /// </summary>
        private static Dictionary<string, Facade.Data.Bed> _beds = new Dictionary<string, Facade.Data.Bed>(StringComparer.InvariantCultureIgnoreCase);
        private static Dictionary<string, Facade.Data.Ward> _wards = new Dictionary<string, Facade.Data.Ward>(StringComparer.InvariantCultureIgnoreCase);
        private static Dictionary<string, Facade.Data.Division> _divisions = new Dictionary<string, Facade.Data.Division>(StringComparer.InvariantCultureIgnoreCase);
        private static Dictionary<string, Facade.Data.Facility> _facilities = new Dictionary<string, Facade.Data.Facility>(StringComparer.InvariantCultureIgnoreCase);
        private static Dictionary<string, Facade.Data.VistaSite> _vistaSites = new Dictionary<string, Facade.Data.VistaSite>(StringComparer.InvariantCultureIgnoreCase);
        private static Dictionary<string, Facade.Data.Visn> _visns = new Dictionary<string, Facade.Data.Visn>(StringComparer.InvariantCultureIgnoreCase);
        private static Dictionary<string, Facade.Data.Region> _regions = new Dictionary<string, Facade.Data.Region>(StringComparer.InvariantCultureIgnoreCase);
        private static Dictionary<string, Facade.Data.HospitalLocation> _hospitalLocations = new Dictionary<string, Facade.Data.HospitalLocation>(StringComparer.InvariantCultureIgnoreCase);
        /// <summary>
        /// Stays null until the first GetDomains or FillCache call. FlushCache clears it but does
        /// not reset it to null, so after a flush GetDomains returns the empty list and does not
        /// reload.
        /// </summary>
        private static List<string> _cacheDomains = null;

        /// <summary>
        /// Parent id to child ids. A bed may sit under several wards and divisions, so the same bed
        /// id can appear in more than one list.
        /// </summary>
        private static Dictionary<string, List<string>> _cacheBedsByWard = new Dictionary<string, List<string>>(StringComparer.InvariantCultureIgnoreCase);
        private static Dictionary<string, List<string>> _cacheBedsByDivision = new Dictionary<string, List<string>>(StringComparer.InvariantCultureIgnoreCase);
        /// <summary>
        /// Besides listing bed ids per vista site, a key here means a load of that site has
        /// started. Getters test this key without a lock to decide whether to call
        /// FillBedsByVistaCache.
        /// </summary>
        private static Dictionary<string, List<string>> _cacheBedsByVista = new Dictionary<string, List<string>>(StringComparer.InvariantCultureIgnoreCase);
        private static Dictionary<string, List<string>> _cacheWardsByDivision = new Dictionary<string, List<string>>(StringComparer.InvariantCultureIgnoreCase);
        private static Dictionary<string, List<string>> _cacheWardsByVista = new Dictionary<string, List<string>>(StringComparer.InvariantCultureIgnoreCase);
        /// <summary>
        /// FillCache fills these upper-level parent lists, and CacheDivision, CacheFacility,
        /// CacheVistaSite and CacheVisn patch them under cacheLock. Getters such as
        /// GetDivisionsByFacility walk them without taking that lock.
        /// </summary>
        private static Dictionary<string, List<string>> _cacheDivisionsByFacility = new Dictionary<string, List<string>>(StringComparer.InvariantCultureIgnoreCase);
        private static Dictionary<string, List<string>> _cacheFacilitiesByVista = new Dictionary<string, List<string>>(StringComparer.InvariantCultureIgnoreCase);
        private static Dictionary<string, List<string>> _cacheVistaSitesByVisn = new Dictionary<string, List<string>>(StringComparer.InvariantCultureIgnoreCase);
        private static Dictionary<string, List<string>> _cacheVisnsByRegion = new Dictionary<string, List<string>>(StringComparer.InvariantCultureIgnoreCase);
        /// <summary>
        /// Per-site hospital location ids. As with _cacheBedsByVista, a key marks that a load
        /// started, and FillHospitalLocationsByVistaCache adds it before its location loop.
        /// </summary>
        private static Dictionary<string, List<string>> _cacheHospitalLocationsByVista = new Dictionary<string, List<string>>(StringComparer.InvariantCultureIgnoreCase);
        /// <summary>
        /// Sites whose beds finished loading. A key in _cacheBedsByVista alone is not enough,
        /// because FillBedsByVistaCache adds that key before the beds are fetched into it; getters
        /// also check this list before trusting the data.
        /// </summary>
        private static List<string> _loadedBedsCacheByVista = new List<string>();
        /// <summary>
        /// Same role as _loadedBedsCacheByVista, for hospital locations.
        /// </summary>
        private static List<string> _loadedHospitalLocationsCacheByVista = new List<string>();
        #endregion

        /// <summary>
        /// The only per-instance state. Every service call goes through it, but what comes back is
        /// stored in the shared static dictionaries, so instances with different wrappers feed the
        /// same cache.
        /// </summary>
        private EIS.IEISWrapper _EISWrapper;

        /// <summary>
        /// Loads nothing. The upper levels stay empty until FillCache runs, and beds and hospital
        /// locations stay empty until a getter or a Cache* call touches their site.
        /// </summary>
        internal EISCache(EIS.IEISWrapper EISWrapper)
        {
            _EISWrapper = EISWrapper;
        }

        #region Getters
        /// <summary>
        /// Loads the site's beds on first use. Returns null for a missing or all-zero-guid site id,
        /// a site whose beds are not loaded, or an unknown bed. The bed is looked up by id alone;
        /// it is not checked against the given site.
        /// </summary>
        internal Facade.Data.Bed GetBedById(string bedId, II vistaId)
        {
            // A site id of Guid.Empty in text form is treated as no site.
            if (string.IsNullOrEmpty(bedId) || vistaId == null || string.IsNullOrEmpty(vistaId.extension) || vistaId.extension.Equals(Guid.Empty.ToString()))
                return null;

            // This check runs without the lock; FillBedsByVistaCache checks again under the write
            // lock, so two racing callers still load a site only once.
            if (!_cacheBedsByVista.ContainsKey(vistaId.extension))
                FillBedsByVistaCache(vistaId);

            // Taken after the fill, so this reader waits while any site's beds are loading under
            // the write lock and then sees the finished dictionaries.
            bedCacheLock.EnterReadLock(); /* try/finally-ok */
            try
            {
                // Example: if site S is loaded and bedId b1 is in _beds, that bed is returned; if
                // S is loaded but b1 is absent, the code falls through to null. The bed key match
                // ignores case because _beds uses InvariantCultureIgnoreCase.
                if (_loadedBedsCacheByVista.Contains(vistaId.extension, StringComparer.InvariantCultureIgnoreCase) && _beds.ContainsKey(bedId))
                    return _beds[bedId];
            }
            finally
            {
                bedCacheLock.ExitReadLock();
            }
            // Reached when the site is not in _loadedBedsCacheByVista, for example after a
            // FlushCache cleared it between the fill above and this read.
            return null;
        }

        /// <summary>
        /// Finds a bed by its Ien within one vista site, loading that site first if needed. Returns
        /// null on bad input, when the site is not marked loaded, or when no bed of that site has
        /// the Ien.
        /// </summary>
        internal Facade.Data.Bed GetBedByIenAndVista(string bedIen, II vistaId)
        {
            if (string.IsNullOrEmpty(bedIen) || vistaId == null || string.IsNullOrEmpty(vistaId.extension) || vistaId.extension.Equals(Guid.Empty.ToString()))
                return null;

            if (!_cacheBedsByVista.ContainsKey(vistaId.extension))
                FillBedsByVistaCache(vistaId);

            bedCacheLock.EnterReadLock(); /* try/finally-ok */
            try
            {
                // The Ien match uses a plain ==, so unlike the id lookups it is case-sensitive,
                // while the site comparison ignores case.
                if (_loadedBedsCacheByVista.Contains(vistaId.extension, StringComparer.InvariantCultureIgnoreCase))
                {
                    try
                    {
                        // Linear scan over every cached bed of every site, matching IEN and owning
                        // site. IENs repeat across sites, so the site must be part of the match.
                        return _beds.Values.Where(a => a.Ien == bedIen && a.VistaSite.Id.extension.Equals(vistaId.extension, StringComparison.InvariantCultureIgnoreCase)).FirstOrDefault();
                    }
                    catch (InvalidOperationException)
                    {
                        // An InvalidOperationException raised while the scan runs is turned into
                        // null, the same result as no match.
                        return null;
                    }
                }
            }
            finally
            {
                bedCacheLock.ExitReadLock();
            }
            return null;
        }

        /// <summary>
        /// Returns null for bad input, an empty list when the site's beds are not loaded, and
        /// otherwise only the ids found; unknown ids are skipped silently.
        /// </summary>
        internal IEnumerable<Facade.Data.Bed> GetBedsByIds(List<II> bedsIds, II vistaId)
        {
            // A null or empty id list counts as bad input and gives null rather than an empty
            // list, so callers must check for null before enumerating.
            if (bedsIds == null || bedsIds.Count == 0 || vistaId == null || string.IsNullOrEmpty(vistaId.extension) || vistaId.extension.Equals(Guid.Empty.ToString()))
                return null;

            if (!_cacheBedsByVista.ContainsKey(vistaId.extension))
                FillBedsByVistaCache(vistaId);

            bedCacheLock.EnterReadLock(); /* try/finally-ok */
            try
            {
                if (_loadedBedsCacheByVista.Contains(vistaId.extension, StringComparer.InvariantCultureIgnoreCase))
                {
                    List<Facade.Data.Bed> beds = new List<Facade.Data.Bed>();

                    foreach (var item in bedsIds)
                    {
                        // Each id is looked up in _beds, which holds beds of every loaded site, so
                        // ids belonging to another loaded site are returned too. Example: ids [b1,
                        // bX] with only b1 cached give [b1].
                        if (_beds.ContainsKey(item.extension))
                            beds.Add(_beds[item.extension]);
                    }

                    return beds;
                }
            }
            finally
            {
                bedCacheLock.ExitReadLock();
            }

            // Reached when the site is not marked loaded, such as after a flush between the fill
            // and the read. Here an empty list is returned, not null.
            return new List<Facade.Data.Bed>();
        }

        /// <summary>
        /// TryEnterReadLock(0) does not wait. While a writer holds the ward lock this returns null,
        /// so callers cannot tell "busy" from "not found".
        /// </summary>
        internal Facade.Data.Ward GetWardById(string wardId)
        {
            if (string.IsNullOrEmpty(wardId))
                return null;

            // With a zero timeout the call returns at once: true if the read lock was granted,
            // false if it could not be granted immediately, as while CacheWard or FillCache holds
            // the write lock.
            if (wardCacheLock.TryEnterReadLock(0))
            {
                try
                {
                    if (_wards.ContainsKey(wardId))
                        return _wards[wardId];
                }
                finally
                {
                    wardCacheLock.ExitReadLock();
                }
            }

            // Covers both an unknown ward and a read lock that could not be taken at once.
            return null;
        }

        /// <summary>
        /// Non-blocking like GetWardById; returns null while a ward write is in progress.
        /// </summary>
        internal Facade.Data.Ward GetWardByIenAndVista(string wardIen, II vistaId)
        {
            // Uses the same input rules as the bed lookups, but wards are not loaded per site.
            // Without a prior FillCache, the scan finds only wards added by CacheWard.
            if (string.IsNullOrEmpty(wardIen) || vistaId == null || string.IsNullOrEmpty(vistaId.extension) || vistaId.extension.Equals(Guid.Empty.ToString()))
                return null;

            if (wardCacheLock.TryEnterReadLock(0))
            {
                try
                {
                    // Linear scan over every cached ward. The Ien match is case-sensitive and the
                    // site match ignores case; if several wards match both, the first in
                    // dictionary order is returned.
                    return _wards.Values.Where(a => a.Ien == wardIen && a.VistaSite.Id.extension.Equals(vistaId.extension, StringComparison.InvariantCultureIgnoreCase)).FirstOrDefault();
                }
                finally
                {
                    wardCacheLock.ExitReadLock();
                }
            }

            return null;
        }

        /// <summary>
        /// Reads _wards without taking wardCacheLock. Any exception, including one from a
        /// concurrent write, gives an empty list.
        /// </summary>
        internal List<Facade.Data.Ward> GetWardsByIds(List<II> wardsIds)
        {
            // As with beds, a null or empty id list gives null.
            if (wardsIds == null || wardsIds.Count == 0)
                return null;

            try
            {
                List<Facade.Data.Ward> wards = new List<Facade.Data.Ward>();

                foreach (var item in wardsIds)
                {
                    // Unknown ids are skipped, so the result can be shorter than the input; ids
                    // are matched case-insensitively.
                    if (_wards.ContainsKey(item.extension))
                        wards.Add(_wards[item.extension]);
                }

                return wards;
            }
            catch (Exception)
            {
                return new List<Facade.Data.Ward>();
            }
        }

        /// <summary>
        /// Reads _divisions directly without cacheLock, so it neither waits for nor blocks
        /// FillCache. During a rebuild it can return null for a division that is about to be
        /// reloaded, because FillCache flushes first.
        /// </summary>
        internal Facade.Data.Division GetDivisionById(string divisionId)
        {
            if (string.IsNullOrEmpty(divisionId))
                return null;

            if (_divisions.ContainsKey(divisionId))
                return _divisions[divisionId];

            return null;
        }

        /// <summary>
        /// Uses the same unlocked pattern as GetDivisionById. Facilities come from FillCache or
        /// CacheFacility and are not loaded on demand.
        /// </summary>
        internal Facade.Data.Facility GetFacilityById(string facilityId)
        {
            if (string.IsNullOrEmpty(facilityId))
                return null;

            if (_facilities.ContainsKey(facilityId))
                return _facilities[facilityId];

            return null;
        }

        /// <summary>
        /// Unlocked lookup in _vistaSites. The argument is a plain string, so no Guid.Empty rule
        /// applies, and an empty-guid id is just an unknown key.
        /// </summary>
        internal Facade.Data.VistaSite GetVistaSiteById(string vistaSiteId)
        {
            if (string.IsNullOrEmpty(vistaSiteId))
                return null;

            if (_vistaSites.ContainsKey(vistaSiteId))
                return _vistaSites[vistaSiteId];

            return null;
        }

        /// <summary>
        /// Unlocked lookup that returns null both for an unknown id and before FillCache has loaded
        /// the visns.
        /// </summary>
        internal Facade.Data.Visn GetVisnById(string visnId)
        {
            if (string.IsNullOrEmpty(visnId))
                return null;

            if (_visns.ContainsKey(visnId))
                return _visns[visnId];

            return null;
        }

        /// <summary>
        /// Regions are added by FillCache and CacheRegion; this lookup takes no lock.
        /// </summary>
        internal Facade.Data.Region GetRegionById(string regionId)
        {
            if (string.IsNullOrEmpty(regionId))
                return null;

            if (_regions.ContainsKey(regionId))
                return _regions[regionId];

            return null;
        }

        /// <summary>
        /// Follows the bed pattern: the site is loaded on first use, and the location found by id
        /// is not checked against the site.
        /// </summary>
        internal Facade.Data.HospitalLocation GetHospitalLocationById(string hospitalLocationId, II vistaId)
        {
            if (string.IsNullOrEmpty(hospitalLocationId) || vistaId == null || string.IsNullOrEmpty(vistaId.extension) || vistaId.extension.Equals(Guid.Empty.ToString()))
                return null;

            // Checked without hlCacheLock; FillHospitalLocationsByVistaCache repeats the check
            // under its write lock.
            if (!_cacheHospitalLocationsByVista.ContainsKey(vistaId.extension))
                FillHospitalLocationsByVistaCache(vistaId);

            // Unlike the bed getters, this read takes no lock after the fill, so it can run while
            // another site's locations are being loaded.
            if (_loadedHospitalLocationsCacheByVista.Contains(vistaId.extension, StringComparer.InvariantCultureIgnoreCase) && _hospitalLocations.ContainsKey(hospitalLocationId))
            {                
                return _hospitalLocations[hospitalLocationId];
            }
            return null;
        }

        /// <summary>
        /// Ien lookup within one site that mirrors GetBedByIenAndVista but has no read lock around
        /// the scan.
        /// </summary>
        internal Facade.Data.HospitalLocation GetHospitalLocationByIenAndVista(string hospitalLocationIen, II vistaId)
        {
            if (string.IsNullOrEmpty(hospitalLocationIen) || vistaId == null || string.IsNullOrEmpty(vistaId.extension) || vistaId.extension.Equals(Guid.Empty.ToString()))
                return null;

            if (!_cacheHospitalLocationsByVista.ContainsKey(vistaId.extension))
                FillHospitalLocationsByVistaCache(vistaId);

            if (_loadedHospitalLocationsCacheByVista.Contains(vistaId.extension, StringComparer.InvariantCultureIgnoreCase))
            {
                try
                {
                    return _hospitalLocations.Values.Where(a => a.Ien == hospitalLocationIen && a.VistaSite.Id.extension.Equals(vistaId.extension, StringComparison.InvariantCultureIgnoreCase)).FirstOrDefault();
                }
                catch (InvalidOperationException)
                {
                    return null;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns null for bad input, an empty list when the site is not marked loaded, and
        /// otherwise the cached locations for the ids found.
        /// </summary>
        internal IEnumerable<Facade.Data.HospitalLocation> GetHospitalLocationsByIds(List<II> hospitalLocationsIds, II vistaId)
        {
            if (hospitalLocationsIds == null || hospitalLocationsIds.Count == 0 || vistaId == null || string.IsNullOrEmpty(vistaId.extension) || vistaId.extension.Equals(Guid.Empty.ToString()))
                return null;

            if (!_cacheHospitalLocationsByVista.ContainsKey(vistaId.extension))
                FillHospitalLocationsByVistaCache(vistaId);

            if (_loadedHospitalLocationsCacheByVista.Contains(vistaId.extension, StringComparer.InvariantCultureIgnoreCase))
            {
                try
                {
                    List<Facade.Data.HospitalLocation> hospitalLocations = new List<Facade.Data.HospitalLocation>();

                    foreach (var item in hospitalLocationsIds)
                    {
                        // Ids are matched case-insensitively against the locations of every loaded
                        // site, not only this one.
                        if (_hospitalLocations.ContainsKey(item.extension))
                            hospitalLocations.Add(_hospitalLocations[item.extension]);
                    }

                    return hospitalLocations;
                }
                catch (InvalidOperationException)
                {
                    return new List<Facade.Data.HospitalLocation>();
                }

            }
            return new List<Facade.Data.HospitalLocation>();
        }

        /// <summary>
        /// Returns null when the site's beds are not loaded or the ward has no bed list. The ids
        /// are copied first so the loop does not walk the shared index.
        /// </summary>
        internal List<Facade.Data.Bed> GetBedsByWard(string parentId, II vistaId)
        {
            if (string.IsNullOrEmpty(parentId) || vistaId == null || string.IsNullOrEmpty(vistaId.extension) || vistaId.extension.Equals(Guid.Empty.ToString()))
                return null;

            if (!_cacheBedsByVista.ContainsKey(vistaId.extension))
                FillBedsByVistaCache(vistaId);

            bedCacheLock.EnterReadLock(); /* try/finally-ok */
            try
            {
                // Both conditions must hold: the site is marked loaded, and the ward has a key in
                // _cacheBedsByWard. That key is created only when some cached bed lists the ward
                // in its WardList, so a ward with no beds yields null, not an empty list.
                if (_loadedBedsCacheByVista.Contains(vistaId.extension, StringComparer.InvariantCultureIgnoreCase) && _cacheBedsByWard.ContainsKey(parentId))
                {
                    List<string> bedIds = new List<string>();
                    bedIds.AddRange(_cacheBedsByWard[parentId]);
                    List<Facade.Data.Bed> beds = new List<Facade.Data.Bed>();
                    foreach (string id in bedIds)
                    {
                        // _cacheBedsByWard is keyed by ward alone, so its lists can hold bed ids
                        // from any loaded site. Ids missing from _beds are skipped.
                        if (_beds.ContainsKey(id))
                            beds.Add(_beds[id]);
                    }
                    // Clearing the local has no effect on the returned beds list.
                    bedIds = null;
                    return beds;
                }
            }
            finally
            {
                bedCacheLock.ExitReadLock();
            }
            return null;
        }

        /// <summary>
        /// Division membership comes from each bed's CommentList entries (see
        /// FillBedsByVistaCache). Null result rules match GetBedsByWard.
        /// </summary>
        internal List<Facade.Data.Bed> GetBedsByDivision(string parentId, II vistaId)
        {
            if (string.IsNullOrEmpty(parentId) || vistaId == null || string.IsNullOrEmpty(vistaId.extension) || vistaId.extension.Equals(Guid.Empty.ToString()))
                return null;

            if (!_cacheBedsByVista.ContainsKey(vistaId.extension))
                FillBedsByVistaCache(vistaId);

            bedCacheLock.EnterReadLock(); /* try/finally-ok */
            try
            {
                // Division keys in _cacheBedsByDivision come from the Division ids in CommentList
                // entries, not from _divisions. This can therefore answer for a division that
                // FillCache never loaded.
                if (_loadedBedsCacheByVista.Contains(vistaId.extension, StringComparer.InvariantCultureIgnoreCase) && _cacheBedsByDivision.ContainsKey(parentId))
                {
                    List<string> bedIds = new List<string>();
                    bedIds.AddRange(_cacheBedsByDivision[parentId]);
                    List<Facade.Data.Bed> beds = new List<Facade.Data.Bed>();
                    foreach (string id in bedIds)
                    {
                        if (_beds.ContainsKey(id))
                            beds.Add(_beds[id]);
                    }
                    bedIds = null;
                    return beds;
                }
            }
            finally
            {
                bedCacheLock.ExitReadLock();
            }
            return null;
        }

        /// <summary>
        /// The loaded check and the read are made under the bed read lock, so a flush cannot remove
        /// the site key between them.
        /// </summary>
        internal List<Facade.Data.Bed> GetBedsByVista(II vistaId)
        {
            if (vistaId == null || string.IsNullOrEmpty(vistaId.extension) || vistaId.extension.Equals(Guid.Empty.ToString()))
                return null;

            if (!_cacheBedsByVista.ContainsKey(vistaId.extension))
                FillBedsByVistaCache(vistaId);

            bedCacheLock.EnterReadLock(); /* try/finally-ok */
            try
            {
                if (_loadedBedsCacheByVista.Contains(vistaId.extension, StringComparer.InvariantCultureIgnoreCase))
                {
                    try
                    {
                        List<string> bedIds = new List<string>();
                        // If the site key were absent despite the loaded mark, the indexer's
                        // KeyNotFoundException is caught below and null is returned.
                        bedIds.AddRange(_cacheBedsByVista[vistaId.extension]);
                        List<Facade.Data.Bed> beds = new List<Facade.Data.Bed>();
                        foreach (string id in bedIds)
                        {
                            if (_beds.ContainsKey(id))
                                beds.Add(_beds[id]);
                        }
                        bedIds = null;
                        return beds;
                    }
                    catch (KeyNotFoundException)
                    {
                        return null;
                    }
                    catch (InvalidOperationException)
                    {
                        return null;
                    }
                }
            }
            finally
            {
                bedCacheLock.ExitReadLock();
            }
            return null;
        }

        /// <summary>
        /// Non-blocking read; returns null when no division entry exists or a ward write holds the
        /// lock.
        /// </summary>
        internal List<Facade.Data.Ward> GetWardsByDivision(string parentId)
        {
            if (string.IsNullOrEmpty(parentId))
                return null;

            // Returns null at once while the ward write lock is busy, so a null here can mean the
            // lock was unavailable rather than that the division is unknown.
            if (wardCacheLock.TryEnterReadLock(0))
            {
                try
                {
                    // FillCache gives every loaded division a key here, possibly with an empty
                    // list, so a known division normally yields an empty list rather than null.
                    if (_cacheWardsByDivision.ContainsKey(parentId))
                    {
                        List<Facade.Data.Ward> wards = new List<Facade.Data.Ward>();
                        foreach (var wardId in _cacheWardsByDivision[parentId])
                        {
                            if (_wards.ContainsKey(wardId))
                                wards.Add(_wards[wardId]);
                        }
                        return wards;
                    }
                }
                finally
                {
                    wardCacheLock.ExitReadLock();
                }
            }
            return null;
        }

        /// <summary>
        /// Takes the site id as a string, so the Guid.Empty rule of the II-based getters does not
        /// apply. Wards are not loaded per site on demand; FillCache and CacheWard fill
        /// _cacheWardsByVista.
        /// </summary>
        internal List<Facade.Data.Ward> GetWardsByVistaSite(string parentId)
        {
            if (string.IsNullOrEmpty(parentId))
                return null;
            if (wardCacheLock.TryEnterReadLock(0))
            {
                try
                {
                    if (_cacheWardsByVista.ContainsKey(parentId))
                    {
                        List<Facade.Data.Ward> wards = new List<Facade.Data.Ward>();
                        foreach (var wardId in _cacheWardsByVista[parentId])
                        {
                            if (_wards.ContainsKey(wardId))
                                wards.Add(_wards[wardId]);
                        }
                        return wards;
                    }
                }
                finally
                {
                    wardCacheLock.ExitReadLock();
                }
            }
            return null;
        }

        /// <summary>
        /// Unlike the other by-parent getters, returns an empty list rather than null for an
        /// unknown facility.
        /// </summary>
        internal List<Facade.Data.Division> GetDivisionsByFacility(string parentId)
        {
            if (string.IsNullOrEmpty(parentId))
                return null;
            List<Facade.Data.Division> divisions = new List<Facade.Data.Division>();
            // No lock is taken. An unknown id, or any id before FillCache, gives an empty list.
            if (_cacheDivisionsByFacility.ContainsKey(parentId))
            {
                
                foreach (var divisionId in _cacheDivisionsByFacility[parentId])
                {
                    if (_divisions.ContainsKey(divisionId))
                        divisions.Add(_divisions[divisionId]);
                }
                
            }
            return divisions;
        }

        internal List<Facade.Data.Facility> GetFacilitiesByVistaSite(string parentId)
        {
            if (string.IsNullOrEmpty(parentId))
                return null;
            // Returns null for an unknown site, and an empty list when the site's list exists but
            // none of its ids resolve in _facilities.
            if (_cacheFacilitiesByVista.ContainsKey(parentId))
            {
                List<Facade.Data.Facility> facilities = new List<Facade.Data.Facility>();
                foreach (var facilityId in _cacheFacilitiesByVista[parentId])
                {
                    if (_facilities.ContainsKey(facilityId))
                        facilities.Add(_facilities[facilityId]);
                }
                return facilities;
            }

            return null;
        }

        /// <summary>
        /// Flattens facilities across every site under the region-level id. Sites with no facility
        /// entry add nothing.
        /// </summary>
        internal List<Facade.Data.Facility> GetFacilitiesByVisn(string parentId)
        {
            if (string.IsNullOrEmpty(parentId))
                return null;
            if (_cacheVistaSitesByVisn.ContainsKey(parentId))
            {
                List<Facade.Data.Facility> facilities = new List<Facade.Data.Facility>();
                // Example: visn V lists sites S1 and S2; S1 has facilities F1 and F2 and S2 has no
                // facility list, so the result is [F1, F2]. Duplicates across sites are not
                // removed.
                foreach (var vistaId in _cacheVistaSitesByVisn[parentId])
                {
                    List<Facade.Data.Facility> vistaFacilities = GetFacilitiesByVistaSite(vistaId);
                    if (vistaFacilities != null)
                        facilities.AddRange(vistaFacilities);
                }
                return facilities;
            }
            return null;
        }

        internal List<Facade.Data.VistaSite> GetVistaSitesByVisn(string parentId)
        {
            if (string.IsNullOrEmpty(parentId))
                return null;
            // Ids are resolved through _vistaSites; ids listed under the visn but missing from
            // _vistaSites are dropped.
            if (_cacheVistaSitesByVisn.ContainsKey(parentId))
            {
                List<Facade.Data.VistaSite> vistaSites = new List<Facade.Data.VistaSite>();
                foreach (var vistaId in _cacheVistaSitesByVisn[parentId])
                {
                    if (_vistaSites.ContainsKey(vistaId))
                        vistaSites.Add(_vistaSites[vistaId]);
                }
                return vistaSites;
            }
            return null;
        }

        internal List<Facade.Data.Visn> GetVisnsByRegion(string parentId)
        {
            if (string.IsNullOrEmpty(parentId))
                return null;
            // Built from each Visn's Region in FillCache and CacheVisn; CacheRegion adds no entry
            // here.
            if (_cacheVisnsByRegion.ContainsKey(parentId))
            {
                List<Facade.Data.Visn> visns = new List<Facade.Data.Visn>();
                foreach (var visnId in _cacheVisnsByRegion[parentId])
                {
                    if (_visns.ContainsKey(visnId))
                        visns.Add(_visns[visnId]);
                }
                return visns;
            }
            return null;
        }

        internal List<Facade.Data.HospitalLocation> GetHospitalLocationsByVista(II vistaId)
        {
            if (vistaId == null || string.IsNullOrEmpty(vistaId.extension) || vistaId.extension.Equals(Guid.Empty.ToString()))
                return null;

            // Uses the same lazy-load trigger as the bed getters, but the read below takes no
            // lock.
            if (!_cacheHospitalLocationsByVista.ContainsKey(vistaId.extension))
                FillHospitalLocationsByVistaCache(vistaId);

            if (_loadedHospitalLocationsCacheByVista.Contains(vistaId.extension, StringComparer.InvariantCultureIgnoreCase))
            {
                List<string> hospitalLocationIds = new List<string>();
                // Ids are copied into a local list before being resolved, as in GetBedsByVista.
                hospitalLocationIds.AddRange(_cacheHospitalLocationsByVista[vistaId.extension]);
                List<Facade.Data.HospitalLocation> hospitalLocations = new List<Facade.Data.HospitalLocation>();
                foreach (string id in hospitalLocationIds)
                {
                    if (_hospitalLocations.ContainsKey(id))
                        hospitalLocations.Add(_hospitalLocations[id]);
                }
                hospitalLocationIds = null;
                return hospitalLocations;
            }
            return null;
        }

        /// <summary>
        /// Returns null rather than an empty list when nothing is cached, for example before
        /// FillCache or after FlushCache.
        /// </summary>
        internal List<Facade.Data.Facility> GetFacilities()
        {
            // Each call builds a new list, so callers can change it without touching the cache;
            // the objects inside it are the cached instances.
            if (_facilities != null && _facilities.Count > 0)
            {
                List<Facade.Data.Facility> retVal = new List<Facade.Data.Facility>();

                // Order follows the dictionary's enumeration order, which is not sorted by id.
                foreach (string key in _facilities.Keys)
                    retVal.Add(_facilities[key]);

                return retVal;
            }

            return null;
        }

        /// <summary>
        /// Same pattern as GetFacilities: null when empty, otherwise a new list of the cached
        /// objects.
        /// </summary>
        internal List<Facade.Data.VistaSite> GetVistaSites()
        {
            if (_vistaSites != null && _vistaSites.Count > 0)
            {
                List<Facade.Data.VistaSite> retVal = new List<Facade.Data.VistaSite>();

                foreach (string key in _vistaSites.Keys)
                    retVal.Add(_vistaSites[key]);

                return retVal;
            }

            return null;
        }

        internal List<Facade.Data.Visn> GetVisns()
        {
            if (_visns != null && _visns.Count > 0)
            {
                List<Facade.Data.Visn> retVal = new List<Facade.Data.Visn>();

                foreach (string key in _visns.Keys)
                    retVal.Add(_visns[key]);

                return retVal;
            }

            return null;
        }

        internal List<Facade.Data.Region> GetRegions()
        {
            if (_regions != null && _regions.Count > 0)
            {
                List<Facade.Data.Region> retVal = new List<Facade.Data.Region>();

                foreach (string key in _regions.Keys)
                    retVal.Add(_regions[key]);

                return retVal;
            }

            return null;
        }

        /// <summary>
        /// Loads lazily once; the same list instance is returned to every caller.
        /// </summary>
        internal List<string> GetDomains()
        {
            // The check and the assignment are not under a lock, so two first callers may both
            // call the service, and each assignment replaces the field. After FillCache a fresh
            // list takes the field's place, while a caller still holding the older instance sees
            // it emptied by the flush.
            if (_cacheDomains == null)
                _cacheDomains = _EISWrapper.GetDomains().ToList();
            return _cacheDomains;
        }
        #endregion

        #region Cache manipulation

        /// <summary>
        /// Full rebuild: flushes, then reloads in parent-before-child order, so each child can
        /// index under its parent's id. Any failure is logged and swallowed, which leaves the cache
        /// partly filled up to that step. Beds and hospital locations are not loaded here; they
        /// load per site on demand.
        /// </summary>
        internal void FillCache()
        {
            // Must run before cacheLock is taken. FlushCache enters cacheLock itself, and a
            // non-recursive lock would throw if it were already held.
            FlushCache();

            // Held for the whole rebuild, including every service call, so CacheDivision and the
            // other cacheLock writers wait until it ends. The upper-level getters do not take this
            // lock and can see their dictionaries empty or half filled in the meantime.
            cacheLock.EnterWriteLock(); /* try/finally-ok */

            TorsatraLogger torsatraLog = new TorsatraLogger("FillCache EIS: ");
            string appSwitch = string.Empty;

            try
            {
                torsatraLog.LogInformation("Started fillCache");
                // Stores a new list instance rather than filling the one FlushCache just cleared.
                _cacheDomains = _EISWrapper.GetDomains().ToList();

                // Cast throws InvalidCastException if any returned element is not a Region; the
                // catch below logs it and the fill stops.
                List<Facade.Data.Region> region = _EISWrapper.GetPlaces(new Facade.Data.Region()).Cast<Facade.Data.Region>().ToList();
                // Keeps the root of the first region id. Throws if no regions come back, and that
                // error is caught below.
                appSwitch = region[0].Id.root;

                // Region
                foreach (var itemR in region)
                {
                    // Add throws on a duplicate id, which stops the whole fill at that point.
                    _regions.Add(itemR.Id.extension, itemR);
                }
                // Dropping the local lets the fetched list be collected while later levels load;
                // the objects stay referenced by _regions.
                region = null;

                torsatraLog.LogInformation("Loaded regions in cache");

                // Visn
                List<Facade.Data.Visn> visn = _EISWrapper.GetPlaces(new Facade.Data.Visn()).Cast<Facade.Data.Visn>().ToList();
                foreach (var itemR in visn)
                {
                    _visns.Add(itemR.Id.extension, itemR);
                    // Get-or-create of the parent's child list, keyed by the visn's Region id.
                    // Example: visns V1 and V2 under region R give _cacheVisnsByRegion[R] = [V1,
                    // V2].
                    if (!_cacheVisnsByRegion.ContainsKey(itemR.Region.Id.extension))
                        _cacheVisnsByRegion.Add(itemR.Region.Id.extension, new List<string>());
                    _cacheVisnsByRegion[itemR.Region.Id.extension].Add(itemR.Id.extension);
                }
                visn = null;

                torsatraLog.LogInformation("Loaded visns in cache");

                // Vistasite
                List<Facade.Data.VistaSite> vistaSite = _EISWrapper.GetPlaces(new Facade.Data.VistaSite()).Cast<Facade.Data.VistaSite>().ToList();
                foreach (var itemVS in vistaSite)
                {
                    // The site is indexed under the Visn id read from the site itself; nothing
                    // checks that this visn is present in _visns.
                    _vistaSites.Add(itemVS.Id.extension, itemVS);
                    if (!_cacheVistaSitesByVisn.ContainsKey(itemVS.Visn.Id.extension))
                        _cacheVistaSitesByVisn.Add(itemVS.Visn.Id.extension, new List<string>());
                    _cacheVistaSitesByVisn[itemVS.Visn.Id.extension].Add(itemVS.Id.extension);
                }
                vistaSite = null;

                torsatraLog.LogInformation("Loaded vista sites in cache");

                // Facility
                List<Facade.Data.Facility> facility = _EISWrapper.GetPlaces(new Facade.Data.Facility()).Cast<Facade.Data.Facility>().ToList();
                foreach (var itemF in facility)
                {
                    // Facilities are indexed by their VistaSite id, which GetFacilitiesByVistaSite
                    // and GetFacilitiesByVisn read.
                    _facilities.Add(itemF.Id.extension, itemF);
                    if (!_cacheFacilitiesByVista.ContainsKey(itemF.VistaSite.Id.extension))
                        _cacheFacilitiesByVista.Add(itemF.VistaSite.Id.extension, new List<string>());
                    _cacheFacilitiesByVista[itemF.VistaSite.Id.extension].Add(itemF.Id.extension);
                }
                facility = null;

                torsatraLog.LogInformation("Loaded facilities in cache");

                // Division
                List<Facade.Data.Division> division = _EISWrapper.GetPlaces(new Facade.Data.Division()).Cast<Facade.Data.Division>().ToList();
                foreach (var itemD in division)
                {
                    // Division ids loaded here also become the keys of _cacheWardsByDivision in
                    // the ward step below, which iterates _divisions.Keys.
                    _divisions.Add(itemD.Id.extension, itemD);
                    if (!_cacheDivisionsByFacility.ContainsKey(itemD.Facility.Id.extension))
                        _cacheDivisionsByFacility.Add(itemD.Facility.Id.extension, new List<string>());
                    _cacheDivisionsByFacility[itemD.Facility.Id.extension].Add(itemD.Id.extension);
                }
                division = null;

                torsatraLog.LogInformation("Loaded divisions in cache");

                // Ward
                List<Facade.Data.Ward> ward = _EISWrapper.GetPlaces(new Facade.Data.Ward()).Cast<Facade.Data.Ward>().ToList();
                // Taken after the ward fetch, so the service call does not block ward readers;
                // they are blocked only during indexing. It is nested inside cacheLock, in the
                // documented lock order.
                wardCacheLock.EnterWriteLock(); /* try/finally-ok */
                try
                {
                foreach (var itemW in ward)
                {
                    // Ward writes here are made under wardCacheLock as well as cacheLock.
                    _wards.Add(itemW.Id.extension, itemW);
                    if (!_cacheWardsByVista.ContainsKey(itemW.VistaSite.Id.extension))
                        _cacheWardsByVista.Add(itemW.VistaSite.Id.extension, new List<string>());
                    _cacheWardsByVista[itemW.VistaSite.Id.extension].Add(itemW.Id.extension);
                }

                // Built after all wards are known. Each division gets a list, even an empty one,
                // holding every ward that names it in DivisionList. Example: ward W with divisions
                // D1 and D2 appears in both lists.
                foreach (var divId in _divisions.Keys)
                {
                    // Work grows as divisions times wards. Example: divisions D1 and D2, ward W1
                    // with DivisionList [D1] and ward W2 with DivisionList null give D1 → [W1] and
                    // D2 → []. A ward that names a division absent from _divisions is not indexed
                    // under it.
                    _cacheWardsByDivision.Add(divId, ward.Where(a => a.DivisionList != null && a.DivisionList.Where(b => b.Id.extension.Equals(divId, StringComparison.InvariantCultureIgnoreCase)).FirstOrDefault() != null).Select(c => c.Id.extension).ToList());
                }
                }
                finally
                {
                    wardCacheLock.ExitWriteLock();
                }
                ward = null;

                torsatraLog.LogInformation("Loaded wards in cache");
                torsatraLog.LogInformation("Finished fillCache");
            }
            catch (Exception ex)
            {
                // The exception is logged and not rethrown, so a caller of FillCache cannot tell a
                // partial fill from a full one except through the log.
                torsatraLog.LogError(ex.ToString());
            }
            finally
            {
                // Runs after an error as well, so cacheLock is released; wardCacheLock has already
                // been released by its own finally.
                cacheLock.ExitWriteLock();
            }
        }

        /// <summary>
        /// Refreshes one bed from the service. If its site was never loaded, the whole site is
        /// loaded instead, which already includes this bed. Throws if the fetched bed has no site.
        /// </summary>
        internal void CacheBed(II id)
        {
            // The service call and the translation run before any lock is taken, so a slow fetch
            // does not block bed readers.
            Facade.Data.Bed input = Translator.TranslateBed(_EISWrapper.GetEntityById(new Facade.Data.Bed() { Id = id }));
            // Unlocked check of the site key. If the site's load has not started, the full load
            // below brings this bed in and the patch step is skipped.
            if (!_cacheBedsByVista.ContainsKey(input.VistaSite.Id.extension))
            {
                FillBedsByVistaCache(input.VistaSite.Id);
                return;
            }

            bedCacheLock.EnterWriteLock(); /* try/finally-ok */
            try
            {
                //update beds
                if (_beds.ContainsKey(input.Id.extension))
                    _beds[input.Id.extension] = input;
                else
                    _beds.Add(input.Id.extension, input);

                //clear old beds by ward
                foreach (var key in _cacheBedsByWard.Keys)
                {
                    // The bed may have left a ward, so its id is first removed from every ward
                    // list and then re-added under the wards now in WardList. List.Remove drops
                    // one occurrence per list.
                    _cacheBedsByWard[key].Remove(input.Id.extension);
                }
                //cache beds by ward
                if (input.WardList != null && input.WardList.Count > 0)
                {
                    foreach (var item in input.WardList)
                    {
                        // Ward keys are created in the index on demand, even for wards absent from
                        // _wards.
                        if (!_cacheBedsByWard.ContainsKey(item.Id.extension))
                            _cacheBedsByWard.Add(item.Id.extension, new List<string>());

                        _cacheBedsByWard[item.Id.extension].Add(input.Id.extension);
                    }
                }

                //clear old beds by division
                foreach (var key in _cacheBedsByDivision.Keys)
                {
                    // Same remove-then-add for divisions, driven by CommentList entries rather
                    // than a division list on the bed.
                    _cacheBedsByDivision[key].Remove(input.Id.extension);
                }
                //cache beds by division
                if (input.CommentList != null && input.CommentList.Count > 0)
                {
                    foreach (var item in input.CommentList)
                    {
                        // Each CommentList entry's Division id names the key. A bed with two
                        // entries for the same division is added twice to that list.
                        if (!_cacheBedsByDivision.ContainsKey(item.Division.Id.extension))
                            _cacheBedsByDivision.Add(item.Division.Id.extension, new List<string>());

                        _cacheBedsByDivision[item.Division.Id.extension].Add(input.Id.extension);
                    }
                }

                //cache beds by vista
                if (!_cacheBedsByVista[input.VistaSite.Id.extension].Contains(input.Id.extension))
                    _cacheBedsByVista[input.VistaSite.Id.extension].Add(input.Id.extension);
            }
            finally
            {
                bedCacheLock.ExitWriteLock();
            }

        }

        /// <summary>
        /// Loads every bed of one site under the bed write lock. The key is checked again inside
        /// the lock so a second caller that waited does not fetch again. If the service call
        /// throws, nothing is added and the site stays unloaded.
        /// </summary>
        private void FillBedsByVistaCache(II vistaId)
        {
            // The write lock also covers the service call, so every bed reader and writer, for
            // every site, waits while one site loads.
            bedCacheLock.EnterWriteLock(); /* try/finally-ok */
            try
            {
                // Second check under the lock: a caller that raced past the unlocked check in a
                // getter finds the key already added and returns without a fetch.
                if (!_cacheBedsByVista.ContainsKey(vistaId.extension))
                {
                    // Fetched before the site key is added, so if this call throws, the finally
                    // releases the lock and the next getter retries the load.
                    List<Facade.Data.Bed> beds = _EISWrapper.GetBedsByVistaTrait(vistaId);
                    // Clears a stale loaded mark so the site reads as unloaded until the loop
                    // finishes.
                    if (_loadedBedsCacheByVista.Contains(vistaId.extension, StringComparer.InvariantCultureIgnoreCase))
                    {
                        _loadedBedsCacheByVista.Remove(vistaId.extension);
                    }
                    // The site key is added before the loop. Readers must rely on
                    // _loadedBedsCacheByVista to know the load finished.
                    _cacheBedsByVista.Add(vistaId.extension, new List<string>());
                    foreach (var bed in beds)
                    {
                        //update beds
                        if (_beds.ContainsKey(bed.Id.extension))
                            _beds[bed.Id.extension] = bed;
                        else
                            _beds.Add(bed.Id.extension, bed);

                        //clear old beds by ward
                        foreach (var key in _cacheBedsByWard.Keys)
                        {
                            // For each bed, every ward list is scanned, so a site load costs
                            // roughly beds times wards. This keeps a reloaded bed that moved from
                            // staying listed under its old ward.
                            _cacheBedsByWard[key].Remove(bed.Id.extension);
                        }
                        //cache beds by ward
                        if (bed.WardList != null && bed.WardList.Count > 0)
                        {
                            foreach (var item in bed.WardList)
                            {
                                if (!_cacheBedsByWard.ContainsKey(item.Id.extension))
                                    _cacheBedsByWard.Add(item.Id.extension, new List<string>());

                                _cacheBedsByWard[item.Id.extension].Add(bed.Id.extension);
                            }
                        }

                        //clear old beds by division
                        foreach (var key in _cacheBedsByDivision.Keys)
                        {
                            _cacheBedsByDivision[key].Remove(bed.Id.extension);
                        }
                        //cache beds by division
                        if (bed.CommentList != null && bed.CommentList.Count > 0)
                        {
                            foreach (var item in bed.CommentList)
                            {
                                if (!_cacheBedsByDivision.ContainsKey(item.Division.Id.extension))
                                    _cacheBedsByDivision.Add(item.Division.Id.extension, new List<string>());

                                _cacheBedsByDivision[item.Division.Id.extension].Add(bed.Id.extension);
                            }
                        }


                        // The site list is new for this load, so no Contains check is made before
                        // adding.
                        _cacheBedsByVista[vistaId.extension].Add(bed.Id.extension);
                    }
                    // Marked loaded only after every bed is indexed, so readers that check the
                    // mark do not use a half-built site.
                    if (!_loadedBedsCacheByVista.Contains(vistaId.extension, StringComparer.InvariantCultureIgnoreCase))
                        _loadedBedsCacheByVista.Add(vistaId.extension);
                    beds = null;
                }
            }
            finally
            {
                bedCacheLock.ExitWriteLock();
            }
        }

        /// <summary>
        /// The service call runs while the ward write lock is held, so ward readers get null for
        /// its whole duration.
        /// </summary>
        internal void CacheWard(II id)
        {
            wardCacheLock.EnterWriteLock(); /* try/finally-ok */
            try
            {
                // The fetched ward replaces any cached object with the same id; code still holding
                // the old object keeps it.
                Facade.Data.Ward input = Translator.TranslateWard(_EISWrapper.GetEntityById(new Facade.Data.Ward() { Id = id }));
                //update ward
                if (_wards.ContainsKey(input.Id.extension))
                    _wards[input.Id.extension] = input;
                else
                    _wards.Add(input.Id.extension, input);

                //clear old wards by division
                foreach (var key in _cacheWardsByDivision.Keys)
                {
                    // The ward's id is removed from every division list and then re-added under
                    // its current DivisionList, so a division it left no longer lists it.
                    _cacheWardsByDivision[key].Remove(input.Id.extension);
                }
                //cache wards by division
                if (input.DivisionList != null && input.DivisionList.Count > 0)
                {
                    foreach (var item in input.DivisionList)
                    {
                        // Division keys are created on demand, so a division that was never loaded
                        // can still list wards.
                        if (!_cacheWardsByDivision.ContainsKey(item.Id.extension))
                            _cacheWardsByDivision.Add(item.Id.extension, new List<string>());

                        _cacheWardsByDivision[item.Id.extension].Add(input.Id.extension);
                    }
                }

                // The site index changes only when the ward names a real site. Otherwise the ward
                // keeps whatever site entry it had.
                if (input.VistaSite != null && input.VistaSite.Id != null && !string.IsNullOrEmpty(input.VistaSite.Id.extension) && !input.VistaSite.Id.extension.Equals(Guid.Empty.ToString()))
                {
                    // Remove then Add keeps the ward once in the site list but moves it to the
                    // end. Example: S1 = [W, X]; refreshing W gives [X, W].
                    if (!_cacheWardsByVista.ContainsKey(input.VistaSite.Id.extension))
                        _cacheWardsByVista.Add(input.VistaSite.Id.extension, new List<string>());
                    else
                        _cacheWardsByVista[input.VistaSite.Id.extension].Remove(input.Id.extension);
                    _cacheWardsByVista[input.VistaSite.Id.extension].Add(input.Id.extension);
                }
            }
            finally
            {
                wardCacheLock.ExitWriteLock();
            }
        }

        /// <summary>
        /// Refreshes one division. Its old facility entry is not removed if the division moved to
        /// another facility; only the current facility's list is corrected.
        /// </summary>
        internal void CacheDivision(II id)
        {
            // Holds only cacheLock. _cacheWardsByDivision and _cacheBedsByDivision are left as
            // they were, so wards and beds listed under this division remain listed.
            cacheLock.EnterWriteLock(); /* try/finally-ok */
            try
            {
                Facade.Data.Division input = Translator.TranslateDivision(_EISWrapper.GetEntityById(new Facade.Data.Division() { Id = id }));

                //update division
                if (_divisions.ContainsKey(input.Id.extension))
                    _divisions[input.Id.extension] = input;
                else
                    _divisions.Add(input.Id.extension, input);

                // A division whose Facility is missing or has an empty or all-zero-guid id is
                // still stored in _divisions but is added to no facility list.
                if (input.Facility != null && input.Facility.Id != null && !string.IsNullOrEmpty(input.Facility.Id.extension) && !input.Facility.Id.extension.Equals(Guid.Empty.ToString()))
                {
                    if (!_cacheDivisionsByFacility.ContainsKey(input.Facility.Id.extension))
                        _cacheDivisionsByFacility.Add(input.Facility.Id.extension, new List<string>());
                    else
                        _cacheDivisionsByFacility[input.Facility.Id.extension].Remove(input.Id.extension);
                    _cacheDivisionsByFacility[input.Facility.Id.extension].Add(input.Id.extension);
                }
            }
            finally
            {
                cacheLock.ExitWriteLock();
            }
        }

        /// <summary>
        /// Refetches one facility and re-indexes it under its VistaSite, with the same
        /// remove-then-add and the same skip for a missing or empty-guid site as CacheDivision.
        /// </summary>
        internal void CacheFacility(II id)
        {
            cacheLock.EnterWriteLock(); /* try/finally-ok */
            try
            {
                Facade.Data.Facility input = Translator.TranslateFacility(_EISWrapper.GetEntityById(new Facade.Data.Facility() { Id = id }));

                //update Facility
                if (_facilities.ContainsKey(input.Id.extension))
                    _facilities[input.Id.extension] = input;
                else
                    _facilities.Add(input.Id.extension, input);

                if (input.VistaSite != null && input.VistaSite.Id != null && !string.IsNullOrEmpty(input.VistaSite.Id.extension) && !input.VistaSite.Id.extension.Equals(Guid.Empty.ToString()))
                {
                    if (!_cacheFacilitiesByVista.ContainsKey(input.VistaSite.Id.extension))
                        _cacheFacilitiesByVista.Add(input.VistaSite.Id.extension, new List<string>());
                    else
                        _cacheFacilitiesByVista[input.VistaSite.Id.extension].Remove(input.Id.extension);
                    _cacheFacilitiesByVista[input.VistaSite.Id.extension].Add(input.Id.extension);
                }
            }
            finally
            {
                cacheLock.ExitWriteLock();
            }
        }

        /// <summary>
        /// Same refresh pattern for a vista site, indexed under its Visn. The site's beds, wards
        /// and hospital locations are not reloaded.
        /// </summary>
        internal void CacheVistaSite(II id)
        {
            cacheLock.EnterWriteLock(); /* try/finally-ok */
            try
            {
                Facade.Data.VistaSite input = Translator.TranslateVistaSite(_EISWrapper.GetEntityById(new Facade.Data.VistaSite() { Id = id }));

                //update VistaSite
                if (_vistaSites.ContainsKey(input.Id.extension))
                    _vistaSites[input.Id.extension] = input;
                else
                    _vistaSites.Add(input.Id.extension, input);

                if (input.Visn != null && input.Visn.Id != null && !string.IsNullOrEmpty(input.Visn.Id.extension) && !input.Visn.Id.extension.Equals(Guid.Empty.ToString()))
                {
                    if (!_cacheVistaSitesByVisn.ContainsKey(input.Visn.Id.extension))
                        _cacheVistaSitesByVisn.Add(input.Visn.Id.extension, new List<string>());
                    else
                        _cacheVistaSitesByVisn[input.Visn.Id.extension].Remove(input.Id.extension);
                    _cacheVistaSitesByVisn[input.Visn.Id.extension].Add(input.Id.extension);
                }
            }
            finally
            {
                cacheLock.ExitWriteLock();
            }
        }

        /// <summary>
        /// Same refresh pattern for a visn, indexed under its Region.
        /// </summary>
        internal void CacheVisn(II id)
        {
            cacheLock.EnterWriteLock(); /* try/finally-ok */
            try
            {
                Facade.Data.Visn input = Translator.TranslateVisn(_EISWrapper.GetEntityById(new Facade.Data.Visn() { Id = id }));

                //update visn
                if (_visns.ContainsKey(input.Id.extension))
                    _visns[input.Id.extension] = input;
                else
                    _visns.Add(input.Id.extension, input);

                if (input.Region != null && input.Region.Id != null && !string.IsNullOrEmpty(input.Region.Id.extension) && !input.Region.Id.extension.Equals(Guid.Empty.ToString()))
                {
                    if (!_cacheVisnsByRegion.ContainsKey(input.Region.Id.extension))
                        _cacheVisnsByRegion.Add(input.Region.Id.extension, new List<string>());
                    else
                        _cacheVisnsByRegion[input.Region.Id.extension].Remove(input.Id.extension);
                    _cacheVisnsByRegion[input.Region.Id.extension].Add(input.Id.extension);
                }
            }
            finally
            {
                cacheLock.ExitWriteLock();
            }
        }

        /// <summary>
        /// Refreshes only the region object; there is no parent index above regions to update.
        /// </summary>
        internal void CacheRegion(II id)
        {
            cacheLock.EnterWriteLock(); /* try/finally-ok */
            try
            {
                Facade.Data.Region input = Translator.TranslateRegion(_EISWrapper.GetEntityById(new Facade.Data.Region() { Id = id }));

                //update region
                if (_regions.ContainsKey(input.Id.extension))
                    _regions[input.Id.extension] = input;
                else
                    _regions.Add(input.Id.extension, input);
            }
            finally
            {
                cacheLock.ExitWriteLock();
            }
        }

        /// <summary>
        /// Same pattern as CacheBed: an unloaded site is loaded whole instead of patched.
        /// </summary>
        internal void CacheHospitalLocation(II id)
        {
            // Fetched and translated before any lock, as in CacheBed.
            Facade.Data.HospitalLocation input = Translator.TranslateHospitalLocation(_EISWrapper.GetEntityById(new Facade.Data.HospitalLocation() { Id = id }));
            // Unlocked check. A site whose load has not started is loaded whole, which includes
            // this location.
            if (!_cacheHospitalLocationsByVista.ContainsKey(input.VistaSite.Id.extension))
            {

                FillHospitalLocationsByVistaCache(input.VistaSite.Id);
                return;
            }

            hlCacheLock.EnterWriteLock(); /* try/finally-ok */
            try
            {
                //update hospital location
                if (_hospitalLocations.ContainsKey(input.Id.extension))
                    _hospitalLocations[input.Id.extension] = input;
                else
                    _hospitalLocations.Add(input.Id.extension, input);

                //cache hospital locations by vista
                if (!_cacheHospitalLocationsByVista[input.VistaSite.Id.extension].Contains(input.Id.extension))
                    _cacheHospitalLocationsByVista[input.VistaSite.Id.extension].Add(input.Id.extension);
            }
            finally
            {
                hlCacheLock.ExitWriteLock();
            }
        }

        /// <summary>
        /// Double-checked load under hlCacheLock, mirroring FillBedsByVistaCache.
        /// </summary>
        private void FillHospitalLocationsByVistaCache(II vistaId)
        {
            // Held across the service call. Other site loads and location writers wait for it; the
            // location getters read without this lock and do not.
            hlCacheLock.EnterWriteLock(); /* try/finally-ok */
            try
            {
                if (!_cacheHospitalLocationsByVista.ContainsKey(vistaId.extension))
                {
                    // Unlike beds, locations come from GetPlaces, with the site passed as a second
                    // argument.
                    List<Facade.Data.HospitalLocation> hospitalLocations = _EISWrapper.GetPlaces(new Facade.Data.HospitalLocation(), vistaId).Cast<Facade.Data.HospitalLocation>().ToList();
                    if (_loadedHospitalLocationsCacheByVista.Contains(vistaId.extension, StringComparer.InvariantCultureIgnoreCase))
                    {
                        _loadedHospitalLocationsCacheByVista.Remove(vistaId.extension);
                    }
                    // The key is added before the loop; readers rely on
                    // _loadedHospitalLocationsCacheByVista to know the load finished.
                    _cacheHospitalLocationsByVista.Add(vistaId.extension, new List<string>());
                    foreach (var hospitalLocation in hospitalLocations)
                    {
                        //update hospitalLocation
                        if (_hospitalLocations.ContainsKey(hospitalLocation.Id.extension))
                            _hospitalLocations[hospitalLocation.Id.extension] = hospitalLocation;
                        else
                            _hospitalLocations.Add(hospitalLocation.Id.extension, hospitalLocation);

                        _cacheHospitalLocationsByVista[vistaId.extension].Add(hospitalLocation.Id.extension);
                    }
                    // The site is marked loaded once the loop has stored every location.
                    if (!_loadedHospitalLocationsCacheByVista.Contains(vistaId.extension, StringComparer.InvariantCultureIgnoreCase))
                        _loadedHospitalLocationsCacheByVista.Add(vistaId.extension);
                    hospitalLocations = null;
                }
            }
            finally
            {
                hlCacheLock.ExitWriteLock();
            }
        }

        /// <summary>
        /// Stops after the first site list that held the id, since a bed belongs to one site. Ward
        /// and division lists are all scanned because a bed can be in several.
        /// </summary>
        internal void RemoveCacheBed(II id)
        {
            bedCacheLock.EnterWriteLock(); /* try/finally-ok */
            try
            {
                // Removes the id from the first site list that held it and stops; Remove returns
                // true only when it actually removed something.
                foreach (var key in _cacheBedsByVista.Keys)
                {
                    if (_cacheBedsByVista[key].Remove(id.extension))
                        break;
                }

                // Every division and ward list is scanned, since a bed may be listed under several
                // of them.
                foreach (var key in _cacheBedsByDivision.Keys)
                {
                    _cacheBedsByDivision[key].Remove(id.extension);
                }

                foreach (var key in _cacheBedsByWard.Keys)
                {
                    _cacheBedsByWard[key].Remove(id.extension);
                }

                // Removal from _beds comes last. The site's loaded mark is untouched, so the site
                // is not reloaded and the bed stays absent until CacheBed runs or a flush clears
                // the site.
                if (_beds.ContainsKey(id.extension))
                    _beds.Remove(id.extension);
            }
            finally
            {
                bedCacheLock.ExitWriteLock();
            }
        }

        /// <summary>
        /// Drops the ward's own bed index too, but the beds themselves stay cached.
        /// </summary>
        internal void RemoveCacheWard(II id)
        {
            wardCacheLock.EnterWriteLock(); /* try/finally-ok */
            try
            {
                // As in RemoveCacheBed, the loop stops at the first site list that held the ward.
                foreach (var key in _cacheWardsByVista.Keys)
                {
                    if (_cacheWardsByVista[key].Remove(id.extension))
                        break;
                }

                foreach (var key in _cacheWardsByDivision.Keys)
                {
                    _cacheWardsByDivision[key].Remove(id.extension);
                }

                // The bed lock is taken while the ward lock is held, in ward-then-bed order.
                // Dropping the ward's key makes GetBedsByWard return null for it, but the beds
                // keep the ward in their WardList.
                bedCacheLock.EnterWriteLock(); /* try/finally-ok */
                try
                {
                    if (_cacheBedsByWard.ContainsKey(id.extension))
                        _cacheBedsByWard.Remove(id.extension);
                }
                finally
                {
                    bedCacheLock.ExitWriteLock();
                }

                if (_wards.ContainsKey(id.extension))
                    _wards.Remove(id.extension);
            }
            finally
            {
                wardCacheLock.ExitWriteLock();
            }
        }

        /// <summary>
        /// Removes the division's ward and bed indexes as well as the division. The ward and bed
        /// indexes are changed under their own locks, taken while cacheLock is held.
        /// </summary>
        internal void RemoveCacheDivision(II id)
        {
            cacheLock.EnterWriteLock(); /* try/finally-ok */
            try
            {
                // Stops after the first facility list that held the division.
                foreach (var key in _cacheDivisionsByFacility.Keys)
                {
                    if (_cacheDivisionsByFacility[key].Remove(id.extension))
                        break;
                }

                // The bed lock is taken and released before the ward lock, so those two are not
                // held together in this method.
                bedCacheLock.EnterWriteLock(); /* try/finally-ok */
                try
                {
                    if (_cacheBedsByDivision.ContainsKey(id.extension))
                        _cacheBedsByDivision.Remove(id.extension);
                }
                finally
                {
                    bedCacheLock.ExitWriteLock();
                }

                wardCacheLock.EnterWriteLock(); /* try/finally-ok */
                try
                {
                    if (_cacheWardsByDivision.ContainsKey(id.extension))
                        _cacheWardsByDivision.Remove(id.extension);
                }
                finally
                {
                    wardCacheLock.ExitWriteLock();
                }

                // Wards keep this division in their DivisionList, so a later CacheWard of such a
                // ward recreates the division's ward list.
                if (_divisions.ContainsKey(id.extension))
                    _divisions.Remove(id.extension);
            }
            finally
            {
                cacheLock.ExitWriteLock();
            }
        }

        internal void RemoveCacheHospitalLocation(II id)
        {
            hlCacheLock.EnterWriteLock(); /* try/finally-ok */
            try
            {
                // The first site list holding the id wins, as for beds.
                foreach (var key in _cacheHospitalLocationsByVista.Keys)
                {
                    if (_cacheHospitalLocationsByVista[key].Remove(id.extension))
                        break;
                }

                // The site stays marked loaded, so the getters do not refetch the removed
                // location.
                if (_hospitalLocations.ContainsKey(id.extension))
                    _hospitalLocations.Remove(id.extension);
            }
            finally
            {
                hlCacheLock.ExitWriteLock();
            }
        }

        /// <summary>
        /// Clears each group under its own lock in turn, not atomically. A reader between steps can
        /// see beds gone while sites remain. Taking one lock at a time means this never holds two
        /// at once.
        /// </summary>
        internal void FlushCache()
        {
            // Beds are cleared first. A getter running after this step but before the last one
            // finds no site key and reloads beds from the service while the upper levels are still
            // cached.
            bedCacheLock.EnterWriteLock(); /* try/finally-ok */
            try
            {
                if (_beds != null)
                    _beds.Clear();
                if (_cacheBedsByWard != null)
                    _cacheBedsByWard.Clear();
                if (_cacheBedsByDivision != null)
                    _cacheBedsByDivision.Clear();
                if (_cacheBedsByVista != null)
                    _cacheBedsByVista.Clear();
                // Clearing the loaded marks together with the site keys makes the next getter
                // reload the site.
                _loadedBedsCacheByVista.Clear();
            }
            finally
            {
                bedCacheLock.ExitWriteLock();
            }

            wardCacheLock.EnterWriteLock(); /* try/finally-ok */
            try
            {
                if (_wards != null)
                    _wards.Clear();
                if (_cacheWardsByDivision != null)
                    _cacheWardsByDivision.Clear();
                if (_cacheWardsByVista != null)
                    _cacheWardsByVista.Clear();
            }
            finally
            {
                wardCacheLock.ExitWriteLock();
            }

            hlCacheLock.EnterWriteLock(); /* try/finally-ok */
            try
            {
                if (_hospitalLocations != null)
                    _hospitalLocations.Clear();
                if (_cacheHospitalLocationsByVista != null)
                    _cacheHospitalLocationsByVista.Clear();
                _loadedHospitalLocationsCacheByVista.Clear();
            }
            finally
            {
                hlCacheLock.ExitWriteLock();
            }

            // The upper levels are cleared last, under cacheLock, which FillCache takes only after
            // this method returns.
            cacheLock.EnterWriteLock(); /* try/finally-ok */
            try
            {
                if (_divisions != null)
                    _divisions.Clear();
                if (_facilities != null)
                    _facilities.Clear();
                if (_vistaSites != null)
                    _vistaSites.Clear();
                if (_visns != null)
                    _visns.Clear();
                if (_regions != null)
                    _regions.Clear();
                // Callers holding the list returned by GetDomains see it empty from this point on.
                if (_cacheDomains != null)
                    _cacheDomains.Clear();
                if (_cacheDivisionsByFacility != null)
                    _cacheDivisionsByFacility.Clear();
                if (_cacheFacilitiesByVista != null)
                    _cacheFacilitiesByVista.Clear();
                if (_cacheVistaSitesByVisn != null)
                    _cacheVistaSitesByVisn.Clear();
                if (_cacheVisnsByRegion != null)
                    _cacheVisnsByRegion.Clear();
            }
            finally
            {
                cacheLock.ExitWriteLock();
            }
        }
        #endregion
    }
}
