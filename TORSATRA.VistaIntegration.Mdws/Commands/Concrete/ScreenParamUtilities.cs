using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Collections;
using Mdws2ORM;

namespace TORSATRA.VistaIntegration.Mdws.Commands.Concrete
{
    /// <summary>
    /// One screen chunk, with the first ien it covers and how many iens it holds.
    /// </summary>
    public struct ScreenPart
    {
        public readonly string Screen;
        public readonly string MinIen;
        public readonly int Count;

        public ScreenPart(string screen, string minIen, int count)
        {
            Screen = screen;
            MinIen = minIen;
            Count = count;
        }
    }

    public static class ParamUtilities
    {
        /// <summary>
        /// Upper bound on a screen's length; each chunk is kept below it.
        /// </summary>
        public const int MAX_SIZE = 400;

        /// <summary>
        /// Splits a list of iens into OR screens like "I (Y=1)!(Y=2)", starting a new chunk before
        /// MAX_SIZE would be reached.
        /// </summary>
        public static IEnumerable<ScreenPart> GetScreens(IEnumerable<string> iens, string init = "", string variable = "Y", bool isString = false)
        {
            string format = isString ? "({0}=\"{1}\")!" : "({0}={1})!";
            init += "I ";

            // An empty list throws, because a screen with no terms would be "I" alone.
            if (!iens.Any())
            {
                // Runs on first enumeration, not at call time, since this is an iterator.
                throw new ArgumentException();
            }

            var sb = new StringBuilder(init);
            int count = 0;
            string minIen = iens.First();
            foreach (var item in iens)
            {
                string screenPart = string.Format(format, variable, item);

                if(sb.Length + screenPart.Length >= MAX_SIZE)
                {
                    // Removes the trailing "!" before the chunk is returned.
                    sb.Remove(sb.Length - 1, 1);
                    yield return new ScreenPart(sb.ToString(), minIen, count);
                    count = 0;
                    minIen = item;
                    sb = new StringBuilder(init);
                }

                count++;
                sb.Append(screenPart);

            }
            
            //Remove last "!"
            sb.Remove(sb.Length - 1, 1);
            yield return new ScreenPart(sb.ToString(), minIen, count);
        }

        public static IEnumerable<string> GetPartMonthBetweenDates(DateTime startTime, DateTime endTime)
        {
            /* Creating dates with day = 1. Because these dates will be enough 
             * to get indexis of all needed months */
            var currentStartTime = new DateTime(startTime.Year, startTime.Month, 1);
            while (currentStartTime <= endTime)
            {
                yield return GetMonthPart(currentStartTime);
                currentStartTime = currentStartTime.AddMonths(1);
            }
        }

        /// <summary>
        /// Where an index walk over dates starts: one second before the start, the walk starting
        /// after it, so that an entry at the start is read; from the first entry without a start.
        /// </summary>
        public static string GetFromDate(DateTime? start)
        {
            return start.HasValue ? start.Value.AddSeconds(-1).ToInternalFormat() : string.Empty;
        }

        public static string GetMonthPart(DateTime time)
        {
            // The first five characters of the internal date identify year and month, used as a
            // partial index key.
            return Mdws2ORM.Converters.ToInternalFormat(time).Substring(0,5); 
        }
    }
}
