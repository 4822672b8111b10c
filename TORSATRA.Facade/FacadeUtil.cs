/*
 * Static helpers for the facade that fetch the OrderableItems vocabulary from an EVS wrapper and
 * filter it by item type or by site code prefix, compute a bed occupancy percentage, and resolve a
 * facility's time zone for converting object dates to and from UTC. Time zone lookup checks the
 * cache first, then reads facility settings through FacadeManager.ConfigurationInterface, and
 * otherwise falls back to the server's local zone. Both date converters and
 * GetFacilityTimeZoneInfo reach that lookup through GetFacilityTimeZoneInfoByFacilityId. Every
 * time zone method records IWTrace entry and exit, with the exit in a finally block.
 */
using System;
using System.Collections.Generic;

using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using System.Web.UI;
using MinoTia.EVS.CTSMAPI;
using TORSATRA.ServicesWrapper.EVS;
using System.Security.Principal;
using TORSATRA.Facade;
using TORSATRA.Facade.Middle;
using MinoTia.Tracing;
using MinoTia.HL7.ITS;

namespace TORSATRA.Facade
{
    public class FacadeUtil
    {
        /// <summary>
        /// A null or empty type returns the full list. Otherwise an item is kept when any of its
        /// properties has a value whose BIN text equals type exactly (ordinal, case-sensitive). A
        /// non-null property value that is not a BIN throws InvalidCastException rather than being
        /// skipped.
        /// </summary>
        public static IList<CDWithProperties> GetOrderableItemByType(String type, IEVSWrapper EVS)
        {
            IList<CDWithProperties> result = GetOrderableItemsFromEVS(EVS);
            if (String.IsNullOrEmpty(type))
            {
                return result;
            }
            else
            {
                return result.Where(cd => cd.Properties != null && cd.Properties.Exists(property => property.PropertyValue != null && ((BIN)property.PropertyValue).text == type)).ToList();
            }
        }
        /// <summary>
        /// Keeps items whose code starts with the site code. A null site code throws at the Length
        /// call, and items with a null code are skipped.
        /// </summary>
        public static IList<CDWithProperties> GetOrderableItem(IEVSWrapper EVS, string vistASiteCode)
        {

            int vistaSiteCodeLength = vistASiteCode.Length;
            IList<CDWithProperties> result = GetOrderableItemsFromEVS(EVS);
            // Example: site code "500" keeps "500123" and "500" itself but drops "5500" and "50";
            // an empty site code keeps every item that has a code.
            IList<CDWithProperties> EVSOrderList = result.Where(item => item.code != null && item.code.Length >= vistaSiteCodeLength && item.code.StartsWith(vistASiteCode, StringComparison.Ordinal)).ToList();

            return EVSOrderList;

        }

        /// <summary>
        /// Requests every code in the OrderableItems domain together with its IEN and
        /// OrderableItemType properties, which GetOrderableItemByType later matches on; the list is
        /// returned as the wrapper gives it.
        /// </summary>
        private static IList<CDWithProperties> GetOrderableItemsFromEVS(IEVSWrapper EVS)
        {

            CodeFilterParametersWithProperty filter = new CodeFilterParametersWithProperty();

            filter.MaxSelectedCodes = int.MaxValue; // a very large number: to get all.
            filter.VocabularyDomain = Data.Util.Vocabulary.OrderableItems.ToString();
            filter.Properties = new List<string>();
            filter.Properties.Add("IEN");
            filter.Properties.Add("OrderableItemType");

            IList<CDWithProperties> codeList = EVS.GetCodesWithProperties(filter);
            return codeList;

        }

        /// <summary>
        /// calculate the occupancy percent (occupied beds/total beds) of the given beds info list
        /// </summary>
        /// <param name="bedsInfo">beds info list</param>
        /// <returns>occupancy percent (occupied beds/total beds)</returns>
        public static int GetOccupancyPercent(IList<Data.BedInfo> bedsInfo)
        {
            // oc counts in-service beds with no SSN and tb counts all in-service beds; beds with
            // either out-of-service code are left out of both counts.
            int oc = 0;
            int tb = 0;
            foreach (Data.BedInfo bi in bedsInfo)
            {
                if (bi.BedAvailabilityStatusCode != "BED_OOS_BEDBOARD"
                    && bi.BedAvailabilityStatusCode != "BED_OOS_VISTA")
                {
                    tb = tb + 1;
                    if (string.IsNullOrEmpty(bi.SSN))
                    {
                        oc = oc + 1;
                    }
                }
            }
            // An empty list, or one holding only out-of-service beds, returns 0 instead of
            // dividing by zero; a null list throws before this point.
            if (tb == 0)
            {
                return 0;
            }
            // Beds with an SSN over in-service beds, truncated toward zero. For example, 10
            // in-service beds with 3 lacking an SSN give (10-3)/10*100 = 70, and 3 beds with 1
            // lacking an SSN give 66.67, returned as 66.
            return (int)((double)(tb - oc) / (double)tb * 100);
        }

        /// <summary>
        /// Adds a trace layer around GetFacilityTimeZoneInfoByFacilityId, so one call records two
        /// nested entry/exit pairs.
        /// </summary>
        public static TimeZoneInfo GetFacilityTimeZoneInfo(II facilityId)
        {
            DateTime beforeTime = DateTime.UtcNow;
            if (IWTrace.IsEntryEnabled)
            {
                IWTrace.Entry(System.Reflection.MethodBase.GetCurrentMethod(), beforeTime);
            }
            try
            {
                return GetFacilityTimeZoneInfoByFacilityId(facilityId);
            }
            finally
            {
                if (IWTrace.IsExitEnabled)
                {
                    IWTrace.Exit(System.Reflection.MethodBase.GetCurrentMethod(), DateTime.UtcNow, beforeTime);
                }
            }
        }
        public static TimeZoneInfo GetFacilityTimeZoneInfoByFacilityId(II facilityId)
        {
            DateTime beforeTime = DateTime.UtcNow;
            if (IWTrace.IsEntryEnabled)
            {
                IWTrace.Entry(System.Reflection.MethodBase.GetCurrentMethod(), beforeTime);
            }
            try
            {
                // A cached zone is returned as is, without reading the settings again.
                TimeZoneInfo timeZone = TimeZoneUtil.GetCachedTimeZone(facilityId);
                if (timeZone == null)
                {
                    Data.FacilitySettings siteInfoConf = FacadeManager.ConfigurationInterface.GetFacilitySettings(facilityId);
                    if (siteInfoConf != null)
                    {
                        if (siteInfoConf.FacilitySiteTimeZone != null)
                        {
                            // The configured display name is used as a system time zone id. A name
                            // that is not a system zone id makes FindSystemTimeZoneById throw, and
                            // nothing is cached.
                            timeZone = TimeZoneInfo.FindSystemTimeZoneById(siteInfoConf.FacilitySiteTimeZone.displayName);
                            if (siteInfoConf.LocalTimeAdjust == 0)
                            {
                                TimeZoneUtil.CacheTimeZoneForFacility(facilityId, timeZone);
                                return timeZone;
                            }
                            else
                            {
                                // The custom zone is the facility zone's base offset shifted by
                                // LocalTimeAdjust, keeping the facility zone's daylight rules.
                                // Example: a -5h offset with LocalTimeAdjust 1 gives -4h.
                                TimeSpan utcoffset = timeZone.BaseUtcOffset;
                                TimeZoneInfo customTimeZone = TimeZoneInfo.CreateCustomTimeZone("CTZ", utcoffset + TimeSpan.FromHours(siteInfoConf.LocalTimeAdjust), "Custom Time Zone", "CustomTimeZone", "CustomTimeZone", TimeZoneUtil.DaylightRules(timeZone));
                                // The shifted zone is what gets cached, so later calls for this
                                // facility return it straight from the cache.
                                TimeZoneUtil.CacheTimeZoneForFacility(facilityId, customTimeZone);
                                return customTimeZone;
                            }
                        }
                        else
                        {
                            // Settings without a time zone fall back to the server's local zone,
                            // and nothing is cached, so the settings are read again on the next
                            // call.
                            return TimeZoneInfo.Local;
                        }
                    }
                    else
                    {
                        // Missing settings also fall back to the local zone without caching.
                        return TimeZoneInfo.Local;
                    }
                }
                else
                {
                    return timeZone;
                }
            }
            finally
            {
                if (IWTrace.IsExitEnabled)
                {
                    IWTrace.Exit(System.Reflection.MethodBase.GetCurrentMethod(), DateTime.UtcNow, beforeTime);
                }
            }
        }

        /// <summary>
        /// Returns the same reference it was given, after TimeZoneUtil.ConvertObjectDates has
        /// processed it with the flag true and the facility's zone; ConvertDateToUTC does the same
        /// with the flag false.
        /// </summary>
        public static T ConvertDateFromUTC<T>(T obj,II facilityId) where T : class
        {
            DateTime beforeTime = DateTime.UtcNow;
            if (IWTrace.IsEntryEnabled)
            {
                IWTrace.Entry(System.Reflection.MethodBase.GetCurrentMethod(), beforeTime);
            }
            try
            {
                TimeZoneUtil.ConvertObjectDates(obj, true, GetFacilityTimeZoneInfoByFacilityId(facilityId));
                return obj;
            }
            finally
            {
                if (IWTrace.IsExitEnabled)
                {
                    IWTrace.Exit(System.Reflection.MethodBase.GetCurrentMethod(), DateTime.UtcNow, beforeTime);
                }
            }
        }

        public static T ConvertDateToUTC<T>(T obj, II facilityId) where T : class
        {
            DateTime beforeTime = DateTime.UtcNow;
            if (IWTrace.IsEntryEnabled)
            {
                IWTrace.Entry(System.Reflection.MethodBase.GetCurrentMethod(), beforeTime);
            }
            try
            {
                TimeZoneUtil.ConvertObjectDates(obj, false, GetFacilityTimeZoneInfoByFacilityId(facilityId));
                return obj;
            }
            finally
            {
                if (IWTrace.IsExitEnabled)
                {
                    IWTrace.Exit(System.Reflection.MethodBase.GetCurrentMethod(), DateTime.UtcNow, beforeTime);
                }
            }
        }
    }
}
