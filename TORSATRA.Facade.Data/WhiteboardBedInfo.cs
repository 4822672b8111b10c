using System.Collections.Generic;
using System.Linq;

namespace TORSATRA.Facade.Data
{
    /// <summary>One row of a ward whiteboard report ("DataSet1" of WardWhiteboard.rdlc).</summary>
    public class WhiteboardBedInfo
    {
        public string WardName { get; set; }

        public string BedName { get; set; }

        public string PatientName { get; set; }

        public string GenderColor { get; set; }

        public string Staff { get; set; }

        public string Icons { get; set; }

        /// <summary>
        /// Builds the report rows from the bed board. nameMode "FirstAndLast4" shows the first
        /// name and the last four SSN digits (otherwise "Last, First"); colorMode "Blue/Pink"
        /// colors male and female patients; staffMode "Staff and Attending" adds the attending
        /// provider to the bed's staff; showIcons lists the names of the bed's and patient's icons.
        /// </summary>
        public static List<WhiteboardBedInfo> GetWhiteboardData(List<IconInfo> icons, string colorMode, string nameMode, string staffMode, IList<BedInfo> beds, bool showIcons)
        {
            var result = new List<WhiteboardBedInfo>();
            foreach (var bed in beds)
            {
                var row = new WhiteboardBedInfo { WardName = bed.WardName, BedName = bed.BedName, Staff = bed.StaffName };
                if (!string.IsNullOrEmpty(bed.PatientLastName) || !string.IsNullOrEmpty(bed.PatientFirstName))
                {
                    var ssn = bed.SSN ?? string.Empty;
                    row.PatientName = nameMode == "FirstAndLast4"
                        ? bed.PatientFirstName + " " + (ssn.Length > 4 ? ssn.Substring(ssn.Length - 4) : ssn)
                        : bed.PatientLastName + ", " + bed.PatientFirstName;
                    if (colorMode == "Blue/Pink")
                        row.GenderColor = bed.PatientGender == "Male" ? "Blue" : bed.PatientGender == "Female" ? "Pink" : null;
                }
                if (staffMode == "Staff and Attending" && !string.IsNullOrEmpty(bed.Provider))
                    row.Staff = string.IsNullOrEmpty(row.Staff) ? bed.Provider : row.Staff + " / " + bed.Provider;
                if (showIcons)
                {
                    var flagged = (bed.IconFlagIdsOfBedList ?? new List<int>()).Concat(bed.IconFlagIdsOfPatientList ?? new List<int>());
                    row.Icons = string.Join(", ", icons.Where(i => flagged.Contains(i.IconId)).Select(i => i.Name).ToArray());
                }
                result.Add(row);
            }
            return result;
        }
    }
}
