using System;
using System.Globalization;

namespace Mdws2ORM
{
    /// <summary>
    /// FileMan dates: YYYMMDD.HHMMSS, YYY being the year less 1700, trailing zeros of the time left
    /// out (3240115.093 is 15 January 2024 09:30, 3240115 its midnight), hour 24 the end of the day.
    /// </summary>
    public static class Converters
    {
        public static string ToInternalFormat(this DateTime dateTime)
        {
            var date = ((dateTime.Year - 1700) * 10000 + dateTime.Month * 100 + dateTime.Day).ToString(CultureInfo.InvariantCulture);
            var time = dateTime.ToString("HHmmss", CultureInfo.InvariantCulture).TrimEnd('0');
            return time.Length == 0 ? date : date + "." + time;
        }

        public static DateTime ToDateTime(string fmDate)
        {
            var parts = fmDate.Split('.');
            var date = int.Parse(parts[0], CultureInfo.InvariantCulture);
            var time = (parts.Length > 1 ? parts[1] : string.Empty).PadRight(6, '0');
            return new DateTime(date / 10000 + 1700, date / 100 % 100, date % 100)
                .AddHours(int.Parse(time.Substring(0, 2), CultureInfo.InvariantCulture))
                .AddMinutes(int.Parse(time.Substring(2, 2), CultureInfo.InvariantCulture))
                .AddSeconds(int.Parse(time.Substring(4, 2), CultureInfo.InvariantCulture));
        }
    }
}
