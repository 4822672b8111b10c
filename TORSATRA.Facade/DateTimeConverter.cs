using MinoTia.HL7.ITS;

namespace TORSATRA.Facade
{
    /// <summary>
    /// Converts the dates of an object between UTC and a facility's time, as FacadeUtil does; a
    /// null facility id means no facility zone, so the server's local zone is used.
    /// </summary>
    public static class DateTimeConverter
    {
        public static T ConvertDateFromUTC<T>(T obj, II facilityId) where T : class
        {
            if (facilityId == null)
            {
                TimeZoneUtil.ConvertObjectDates(obj, true, null);
                return obj;
            }
            return FacadeUtil.ConvertDateFromUTC(obj, facilityId);
        }

        public static T ConvertDateToUTC<T>(T obj, II facilityId) where T : class
        {
            if (facilityId == null)
            {
                TimeZoneUtil.ConvertObjectDates(obj, false, null);
                return obj;
            }
            return FacadeUtil.ConvertDateToUTC(obj, facilityId);
        }
    }
}
