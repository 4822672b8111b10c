/*
 * Finds and converts every DateTime value inside an object graph, either from UTC to a facility's
 * zone or back to UTC. ConvertObjectDates looks up, once per type, the dotted paths of DateTime
 * and DateTime? properties. It descends only into properties marked ConvertDateTime and skips any
 * marked NotConvertDateTime. It then reads each value with GetPropertyObject and writes it back
 * with SetPropertyObject. Zones are cached under the facility identifier's root plus extension. A
 * cache miss asks the facility settings, which may produce a custom zone shifted by
 * LocalTimeAdjust hours. A facility zone that cannot be built is reported to the caller as a
 * FaultException carrying an admin link.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using TORSATRA.Facade;
using TORSATRA.Utils;
using TORSATRA.Facade.Data;
using MinoTia.HL7.ITS;
using System.ServiceModel;
using TORSATRA.Facade.Fault;
using System.Text;

namespace TORSATRA.Facade
{
    /// <summary>
    /// Converts DateTime properties between UTC and a facility's zone by reflection. The static
    /// dictionaries are shared across all requests and guarded by one lock.
    /// </summary>
    public static class TimeZoneUtil
    {
        /// <summary>
        /// Entries are added on the first conversion of each type and never removed, because
        /// ClearCache empties only the zone cache.
        /// </summary>
        private static Dictionary<Type, List<string>> _dateTimePropertyPathsDictionary = new Dictionary<Type, List<string>>();
        /// <summary>
        /// This maps a type to the path of an object whose Id property identifies the facility.
        /// ConvertObjectDates uses it only when it is given no zone.
        /// </summary>
        private static Dictionary<Type, string> _setsTimezoneAttributePathDictionary = new Dictionary<Type, string>();
        /// <summary>
        /// Keys are root and extension joined with no separator, compared case-insensitively.
        /// </summary>
        private static Dictionary<string, TimeZoneInfo> _timeZoneInfoCache = new Dictionary<string, TimeZoneInfo>(StringComparer.InvariantCultureIgnoreCase);
        private static readonly object _syncRoot = new object();

        /// <summary>
        /// This is a lookup only: unlike GetTimeZoneInfo it never calls the service, and it returns
        /// null on a miss.
        /// </summary>
        public static TimeZoneInfo GetCachedTimeZone(II facilityId)
        {
            string id = facilityId.root + facilityId.extension;
            lock (_syncRoot)
            if (_timeZoneInfoCache.ContainsKey(id))
            {
                return _timeZoneInfoCache[id];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// A null identifier or zone is ignored. An existing entry for the same key is replaced.
        /// </summary>
        public static void CacheTimeZoneForFacility(II facilityId, TimeZoneInfo tzi)
        {
            if (facilityId != null)
            {
                if (tzi != null)
                {
                    string root = facilityId.root ?? string.Empty;
                    string extension = facilityId.extension ?? string.Empty;
                    string id = root + extension;
                    lock (_syncRoot) _timeZoneInfoCache[id] = tzi;
                }
            }
        }

        /// <summary>
        /// Removing a key that is not cached does nothing.
        /// </summary>
        public static void RemoveTimeZoneForFacility(II facilityId)
        {
            if (facilityId != null)
            {
                string root = facilityId.root ?? string.Empty;
                string extension = facilityId.extension ?? string.Empty;
                string id = root + extension;
                lock (_syncRoot) _timeZoneInfoCache.Remove(id);
            }
        }

        /// <summary>
        /// With fromUTC true, every value is read as UTC and shifted into the zone. With fromUTC
        /// false, values are shifted from the zone to UTC, and values already marked Utc are left
        /// as they are. A null zone falls back to Local, or to the facility found through the
        /// type's entry in _setsTimezoneAttributePathDictionary.
        /// </summary>
        public static void ConvertObjectDates(object obj, bool fromUTC, TimeZoneInfo timeZoneInfo)
        {
            if (obj == null)
            {
                return;
            }

            Type type = obj.GetType();
            if (type == null)
            {
                return;
            }

            // This new list is only filled and stored when the type has no entry yet. Otherwise it
            // is replaced by the cached list, which all callers share.
            List<string> dateTimePropertyPaths = new List<string>();

            // The lock covers the whole if/else, so a type's paths are found and stored only once
            // even under concurrent calls.
            lock (_syncRoot)
            if (!_dateTimePropertyPathsDictionary.ContainsKey(type))
            {
                IEnumerable<PropertyInfo> propertiesToSearch = GetPropertiesToSearch(type);
                foreach (PropertyInfo propertyInfo in propertiesToSearch)
                {
                    // Discovery starts at each public property with an empty prefix, so top-level
                    // paths are plain property names.
                    GetDateTimeAndSetsTimeZoneProperties(propertyInfo, string.Empty, dateTimePropertyPaths, true, type);
                }

                _dateTimePropertyPathsDictionary[type] = dateTimePropertyPaths;
            }
            else
            {
                dateTimePropertyPaths = _dateTimePropertyPathsDictionary[type];
            }

            if (timeZoneInfo == null)
            {
                timeZoneInfo = TimeZoneInfo.Local;
                if (_setsTimezoneAttributePathDictionary.ContainsKey(type))
                {
                    timeZoneInfo = GetTimeZoneInfo(GetIdentifierPropertyValue(obj, _setsTimezoneAttributePathDictionary[type]));
                }
            }

            foreach (var dateTimeProperty in dateTimePropertyPaths)
            {
                // A null DateTime? is skipped; a plain DateTime always has a value.
                DateTime? dtv = GetDateTimePropertyValue(obj, dateTimeProperty);
                if (!dtv.HasValue)
                {
                    continue;
                }

                DateTime dtValue = dtv.Value;

                if (fromUTC)
                {
                    // SpecifyKind relabels the value without shifting it. For example, 10:00
                    // Unspecified becomes 10:00 Utc, and in a -5h zone it is written back as
                    // 05:00.
                    dtValue = DateTime.SpecifyKind(dtValue, DateTimeKind.Utc);

                    SetPropertyObject(obj, TimeZoneInfo.ConvertTime(dtValue, timeZoneInfo), dateTimeProperty);
                }
                else 
                {
                    // Skipping Utc values means a second call in this direction does not shift
                    // them again.
                    if (dtValue.Kind != DateTimeKind.Utc)
                    {
                        if (dtValue.Kind == DateTimeKind.Local)
                        {
                            // ConvertTimeToUtc throws when a Local value is paired with a zone
                            // other than Local. Relabelling the value as Unspecified makes its
                            // clock reading count as time in timeZoneInfo.
                            dtValue = DateTime.SpecifyKind(dtValue, DateTimeKind.Unspecified);
                        }

                        try
                        {
                            SetPropertyObject(obj, TimeZoneInfo.ConvertTimeToUtc(dtValue, timeZoneInfo), dateTimeProperty);
                        }
                        catch (ArgumentException)
                        {
                            // ConvertTimeToUtc also throws for a time that falls in a
                            // spring-forward gap. Moving forward an hour lands after the gap: with
                            // clocks jumping from 02:00 to 03:00, 02:30 becomes 03:30. If the
                            // retry still fails, the exception leaves the method.
                            if (timeZoneInfo.IsInvalidTime(dtValue))
                            {
                                dtValue = dtValue.AddHours(1);
                            }
                          
                            // If the shifted value is ambiguous in the zone, it is moved back one
                            // hour before the retry.
                            if (timeZoneInfo.IsAmbiguousTime(dtValue))
                            {
                                dtValue = dtValue.AddHours(-1);
                            }
                            
                            SetPropertyObject(obj, TimeZoneInfo.ConvertTimeToUtc(dtValue, timeZoneInfo), dateTimeProperty);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The cache is checked first and the service second. A non-null result is cached. The
        /// service call runs outside the lock, so two threads may both fetch the same identifier,
        /// and the last write wins.
        /// </summary>
        internal static TimeZoneInfo GetTimeZoneInfo(II identifier)
        {
            if (identifier == null)
            {
                return null;
            }

            string root = identifier.root ?? string.Empty;
            string extension = identifier.extension ?? string.Empty;
            string id = root + extension;
            lock (_syncRoot)
            if (_timeZoneInfoCache.ContainsKey(id))
            {
                return _timeZoneInfoCache[id];
            }

            TimeZoneInfo tzo = GetTimeZoneInfoFromService(identifier);
            if (tzo != null)
            {
                lock (_syncRoot) _timeZoneInfoCache[id] = tzo;
            }

            return tzo;
        }

        private static TimeZoneInfo GetTimeZoneInfoFromService(II facilityId)
        {
            // This call sits outside the try block, so a failure while reading the settings
            // propagates as it is and is not turned into the friendly fault below.
            FacilitySettings facilitySettings = FacadeManager.ConfigurationInterface.GetFacilitySettings(facilityId);
            try
            {
                // The stored display name is used as the system zone id.
                TimeZoneInfo timeZoneInfo = TimeZoneInfo.FindSystemTimeZoneById(facilitySettings.FacilitySiteTimeZone.displayName);
                // LocalTimeAdjust counts hours, because it is added through TimeSpan.FromHours.
                if (facilitySettings.LocalTimeAdjust == 0)
                {
                    return timeZoneInfo;
                }
                else
                {
                    #region Adjust the tzo by using localTimeAdjust
                    // The custom zone keeps the base zone's daylight-saving rules, shifted by the
                    // adjust. For example, a -5h zone with adjust +1 gives -4h in winter and -3h
                    // in summer.
                    TimeSpan offset = timeZoneInfo.BaseUtcOffset;

                    // Every adjusted facility gets its own zone object under the same id "CTZ".
                    // CreateCustomTimeZone rejects offsets beyond ±14h: a +13h base with +2 adjust
                    // would land in the catch below.
                    return TimeZoneInfo.CreateCustomTimeZone("CTZ", offset + TimeSpan.FromHours(facilitySettings.LocalTimeAdjust), "Custom Time Zone", "CustomTimeZone", "CustomTimeZone", DaylightRules(timeZoneInfo)); 
                    #endregion
                }
            }
            catch
            {
                // Any failure above, such as an unknown zone id or a rejected custom zone, ends
                // here. The facility is described as "Code, city, SiteNumber", and the city is
                // left empty when there is no address or city.
                Data.Facility fac = FacadeManager.EntityInterface.GetFacility(facilityId);
                StringBuilder adminFacilityUrl = new StringBuilder();
                adminFacilityUrl.Append("<a href=\"../");
                adminFacilityUrl.Append(TORSATRA.Utils.Properties.Resources.ADMIN_FACILITY_EDIT_RELATIVE_PATH);
                adminFacilityUrl.Append("\">Admin</a>");

                StringBuilder facilityName = new StringBuilder();
                facilityName.Append(fac.Code);
                facilityName.Append(", ");
                facilityName.Append(fac.Address1 != null ? (!string.IsNullOrEmpty(fac.Address1.city) ? fac.Address1.city : string.Empty) : string.Empty);
                facilityName.Append(", ");
                facilityName.Append(fac.SiteNumber);

                // The message resource is formatted with the facility description first and the
                // admin link HTML second.
                throw new FaultException<GenericException>(new GenericException { FriendlyMessage = string.Format(TORSATRA.Utils.Properties.Resources.ERR_CONFIGURATION_FACILITY_TIMEZONE_NOT_EXISTS, facilityName.ToString(), adminFacilityUrl.ToString()) });
            }
        }

        /// <summary>
        /// The zone's daylight-saving rules for a custom zone. Rules without a daylight delta are
        /// left out, and so is a rule that starts on the day the one before it ends (Mono gives
        /// such rules), since a custom zone refuses touching rules.
        /// </summary>
        internal static TimeZoneInfo.AdjustmentRule[] DaylightRules(TimeZoneInfo zone)
        {
            var rules = new List<TimeZoneInfo.AdjustmentRule>();
            // Each rule is compared with the last rule kept, not the last rule seen. A rule whose
            // DateStart equals that rule's DateEnd is dropped, and only a strictly later start is
            // kept.
            foreach (var rule in zone.GetAdjustmentRules().Where(r => r.DaylightDelta != TimeSpan.Zero))
                if (rules.Count == 0 || rule.DateStart > rules[rules.Count - 1].DateEnd)
                    rules.Add(rule);
            return rules.ToArray();
        }

        /// <summary>
        /// Only zones are cleared. The per-type property path caches stay as they are.
        /// </summary>
        public static void ClearCache()
        {
            lock (_syncRoot) _timeZoneInfoCache.Clear();
        }

        private static IEnumerable<PropertyInfo> GetPropertiesToSearch(Type type)
        {
            // Only public instance properties are searched.
            PropertyInfo[] props = type.GetProperties(BindingFlags.Instance | BindingFlags.Public);
            // A NotConvertDateTime mark excludes a property at every nesting level, because nested
            // searches use this method too.
            return props.Where(p => !p.GetCustomAttributes(typeof(NotConvertDateTimeAttribute), false).Any());
        }

        private static void GetDateTimeAndSetsTimeZoneProperties(PropertyInfo propertyInfo, string path, IList<string> dateTimePropertyPaths, bool searchForSetsTimeZoneProperty, Type rootType)
        {
            if (!string.IsNullOrEmpty(path))
            {
                // Paths are dot-joined property names, for example "Outer.Inner.Start".
                path += ".";
            }

            path += propertyInfo.Name;

            // DateTime and DateTime? properties end the walk along their path. Any other property
            // is only descended into when it is marked ConvertDateTime, and the descent uses its
            // declared type.
            if ((propertyInfo.PropertyType == typeof(DateTime?)) || (propertyInfo.PropertyType == typeof(DateTime)))
            {
                dateTimePropertyPaths.Add(path);
                return;
            }

            if (propertyInfo.GetCustomAttributes(typeof(ConvertDateTimeAttribute), false).Any())
            {
                IEnumerable<PropertyInfo> propertiesToSearch = GetPropertiesToSearch(propertyInfo.PropertyType);
                foreach (PropertyInfo pi in propertiesToSearch)
                {
                    GetDateTimeAndSetsTimeZoneProperties(pi, path, dateTimePropertyPaths, searchForSetsTimeZoneProperty, rootType);
                }
            }
        }

        /// <summary>
        /// The walk follows the dotted path one segment at a time. A missing property or a null
        /// object along the way stops it without writing anything.
        /// </summary>
        private static void SetPropertyObject(object obj, object value, string propertyPath)
        {
            if (obj == null)
            {
                return;
            }

            Type currentType = obj.GetType();

            if (string.IsNullOrEmpty(propertyPath))
            {
                return;
            }

            int indexOfDot = propertyPath.IndexOf('.');
            string shallowPath;

            if (indexOfDot != -1)
            {
                shallowPath = propertyPath.Substring(0, (propertyPath.IndexOf('.')));
            }
            else
            {
                shallowPath = propertyPath;
            }

            // The lookup uses the runtime type of the current object, so the path must still
            // resolve against that type.
            PropertyInfo nextProperty = currentType.GetProperty(shallowPath);
            if (nextProperty != null)
            {
                if (indexOfDot == -1)
                {
                    nextProperty.SetValue(obj, value, null);
                }
                else
                {
                    // The intermediate object is read and the rest of the path after the first dot
                    // is passed on. For "Outer.Start", the value is written to Start on the object
                    // that Outer holds.
                    SetPropertyObject(nextProperty.GetValue(obj, null), value, propertyPath.Substring(indexOfDot + 1));
                }
            }
        }

        private static DateTime? GetDateTimePropertyValue(object o, string prop)
        {
            object propVal = GetPropertyObject(o, prop);

            // The cast unboxes to DateTime?, since the paths only come from DateTime and DateTime?
            // properties.
            return propVal != null ? (DateTime?)propVal : null;
        }

        private static II GetIdentifierPropertyValue(object o, string prop)
        {
            // The walk reads the object at the path, then that object's Id, cast to II. A null at
            // either step gives null.
            return (II)GetPropertyObject(GetPropertyObject(o, prop), "Id");
        }

        private static object GetPropertyObject(object sourceObject, string relativePath)
        {
            if (sourceObject == null || String.IsNullOrEmpty(relativePath))
                return null;

            string[] properties = relativePath.Split('.');
            // A first segment that does not exist gives null instead of throwing.
            PropertyInfo pi = sourceObject.GetType().GetProperty(properties[0]);
            if (pi == null)
                return null;
            object result = pi.GetValue(sourceObject, null);

            // The loop stops early when an intermediate value is null, so a null anywhere along
            // the path gives null.
            for (int i = 1; i < properties.Length && pi != null && result != null; i++)
            {
                pi = result.GetType().GetProperty(properties[i]);
                result = pi.GetValue(result, null);
            }

            return result == null ? null : result;
        }
    }
}
