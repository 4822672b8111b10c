/*
 * Builds a date-range condition on one variable from an optional start and end, then places it
 * into a caller-supplied outer format. Set Format and Variable before calling Build.
 */
using System;
using Mdws2ORM;

namespace TORSATRA.VistaIntegration.Mdws
{
    public class ScreenPeriodBuilder
    {
        /// <summary>
        /// The lower bound is inclusive and the upper bound exclusive.
        /// </summary>
        private const string LeftFormat = "{0}>={1}";
        private const string RightFormat = "{0}<{1}";
        private const string LeftAndRightFormat = "{0}>={1},{0}<{2}";

        private string format;
        private string variable;
        
        public ScreenPeriodBuilder Format(string value)
        {
            format = value;
            return this;
        }

        public ScreenPeriodBuilder Variable(string value)
        {
            variable = value;
            return this;
        }

        public string Build(DateTime? startDateTime, DateTime? endDateTime)
        {
            // Example: with Variable "X" and Format "{0}", both dates give "X>=s,X<e", where s and
            // e are each date's ToInternalFormat text, and only a start gives "X>=s". With neither
            // date the empty string is returned and Format is not applied.
            if (startDateTime.HasValue && endDateTime.HasValue)
                return string.Format(format, string.Format(LeftAndRightFormat, variable, startDateTime.Value.ToInternalFormat(), endDateTime.Value.ToInternalFormat()));
            if (startDateTime.HasValue)
                return string.Format(format, string.Format(LeftFormat, variable, startDateTime.Value.ToInternalFormat()));
            if (endDateTime.HasValue)
                return string.Format(format, string.Format(RightFormat, variable, endDateTime.Value.ToInternalFormat()));
            return string.Empty;
        }
    }
}
